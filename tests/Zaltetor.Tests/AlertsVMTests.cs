/*
 * Tests the alerts list of the app's real service container against a small loopback HTTP server
 * that stands in for the version and alerts feeds. FeedServer rewrites the static feed addresses
 * in Consts, so each test class that uses it joins the "Consts" collection, which runs its members
 * one at a time. Each test builds its own container through Start, which waits until the new
 * AlertsVM has fetched the feed and then refreshes once more, so assertions see finished checks.
 * Settings live under a per-test temp folder, so a later Start in the same test reads what an
 * earlier one saved.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using Zaltetor.Models;
using Zaltetor.Paths;
using Zaltetor.Services.OSIntegrated;
using Xunit;

namespace Zaltetor.Tests;

/// <summary>
/// Serves the version text and the alerts feed on loopback, and points Consts at it.
/// </summary>
public sealed class FeedServer : IDisposable
{
    /// <summary>
    /// Serves every request that arrives under the root prefix chosen in the constructor.
    /// </summary>
    private readonly HttpListener _listener = new();
    public string Version { get; set; } = "3.6.21";
    public string Alerts { get; set; } = "{\"Alerts\":[]}";
    /// <summary>
    /// A public field rather than a property so that Interlocked can take it by ref; Start compares
    /// it before and after a container is built.
    /// </summary>
    public int AlertRequests;

    public FeedServer()
    {
        // Binding to port 0 lets the OS pick a free port; the probe is stopped again straight away
        // so HttpListener can take that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var root = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        _listener.Prefixes.Add(root);
        _listener.Start();
        // These statics are read by every container built afterwards, which is why tests that
        // create a FeedServer must not run in parallel.
        Consts.ZaltetorUnlockedVersionUri = new Uri(root + "VERSION");
        Consts.ZaltetorUnlockedAlertsUri = new Uri(root + "alerts.json");
        Consts.ZaltetorUnlockedReleasesUri = new Uri(root + "releases");
        // Serve is started without being awaited and loops until Dispose closes the listener.
        Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            var context = await _listener.GetContextAsync();
            // Any path ending in alerts.json gets Alerts; every other path, including VERSION and
            // releases, gets the Version text.
            var isAlerts = context.Request.Url!.AbsolutePath.EndsWith("alerts.json");
            var body = Encoding.UTF8.GetBytes(isAlerts ? Alerts : Version);
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
            // Counted only after the response is closed, so a rise seen by Start means the body
            // has already been sent.
            if (isAlerts) Interlocked.Increment(ref AlertRequests);
        }
    }

    public void Dispose() => _listener.Close();
}

/// <summary>
/// AlertsVMTests and StartTests both carry this collection name, so xUnit never runs them at the
/// same time.
/// </summary>
[CollectionDefinition("Consts", DisableParallelization = true)]
public class ConstsCollection;

[Collection("Consts")]
public sealed class AlertsVMTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test has its own server, temp root and
    /// list of containers.
    /// </summary>
    private readonly FeedServer _server = new();
    private readonly string _root = Directory.CreateTempSubdirectory().FullName;
    private readonly List<ServiceProvider> _providers = new();

    public void Dispose()
    {
        // Containers are disposed before the temp root they log and save settings into is deleted.
        _providers.ForEach(p => p.Dispose());
        _server.Dispose();
        Directory.Delete(_root, true);
    }

    /// <summary>
    /// Built anew on each use, but both locations sit under the same _root, so successive Start
    /// calls in one test share saved settings.
    /// </summary>
    private Configuration Configuration => new()
    {
        LogLocation = new AbsolutePath(_root).Combine("logs"),
        SavedSettingsLocation = new AbsolutePath(_root).Combine("saved_settings"),
    };

    /// <summary>
    /// AlertsVM as the program builds it, once its start-up checks have run.
    /// </summary>
    private async Task<(AlertsVM Alerts, ServiceProvider Services)> Start()
    {
        // A fresh container per call gives a fresh AlertsVM, as a new start of the program would.
        var services = AppServices.Build(Configuration).BuildServiceProvider();
        _providers.Add(services);
        // The count is taken before AlertsVM is resolved, so the wait below only ends on a request
        // made by this new instance.
        var requests = _server.AlertRequests;
        var vm = services.GetRequiredService<AlertsVM>();
        await Until(() => _server.AlertRequests > requests);
        // Runs both checks once more and waits for them to finish.
        await vm.RefreshAlertsAsync();
        return (vm, services);
    }

    private static async Task Until(Func<bool> condition)
    {
        // Polls up to 100 times at 100 ms, about ten seconds, then asserts, so a condition that
        // never holds fails the test instead of hanging it.
        for (var i = 0; i < 100 && !condition(); i++)
            await Task.Delay(100);
        Assert.True(condition());
    }

    private static AlertItem? Find(AlertsVM vm, string id) => vm.Alerts.FirstOrDefault(a => a.Id == id);

    [Theory]
    [InlineData("v3.7.0\n", true)]
    [InlineData("3.6.30", false)]
    public async Task OnlyANewerMajorOrMinorVersionAddsTheUpdateAlert(string version, bool expected)
    {
        // "v3.7.0\n" is 3.7.0 once the v and the newline are dropped, a newer minor than 3.6.21,
        // so the alert appears; 3.6.30 only raises the patch number and adds none.
        _server.Version = version;
        var (vm, _) = await Start();
        var update = vm.Alerts.FirstOrDefault(a => a.Id.StartsWith("update-available"));
        Assert.Equal(expected, update != null);
        if (expected)
        {
            // The Id carries the version without its leading v.
            Assert.Equal(("update-available-3.7.0", AlertSeverity.Info, true), (update!.Id, update.Severity, update.Dismissible));
            Assert.Contains("v3.7.0 is available. You are running v3.6.21", update.Description);
        }
    }

    [Fact]
    public async Task RemoteAlertsAreAddedUnlessIncompleteExpiredOrDismissed()
    {
        // Saved before the container is built, so the feed's "gone" entry counts as already
        // dismissed.
        await new SettingsManager(Configuration).Save("dismissed_alerts", new DismissedAlertsSettings { DismissedAlertIds = ["gone"] });
        // Only maint, local and later should survive: "No id" lacks an Id, "no-title" lacks a
        // Title, "old" has expired and "gone" is dismissed.
        _server.Alerts = """
            {"Alerts":[
              {"Id":"maint","Title":"Maintenance","Description":"Down tonight","Severity":"critical","ActionText":"Read","ActionUrl":"https://status.example/","Dismissible":true},
              {"Id":"local","Title":"Local","Severity":"warning","ActionText":"Open","ActionUrl":"file:///C:/Windows/notepad.exe"},
              {"Title":"No id"},
              {"Id":"no-title"},
              {"Id":"old","Title":"Old","ExpiresAt":"2020-01-01T00:00:00Z"},
              {"Id":"later","Title":"Later","Severity":"odd","ExpiresAt":"2999-01-01T00:00:00Z"},
              {"Id":"gone","Title":"Dismissed"}
            ]}
            """;
        var (vm, _) = await Start();

        // Login alerts are always present because nobody has signed in, so they are filtered out
        // before the sorted comparison.
        Assert.Equal(["later", "local", "maint"], vm.Alerts.Select(a => a.Id).Where(id => !id.Contains("login")).Order());
        var maint = Find(vm, "maint")!;
        Assert.Equal((AlertSeverity.Critical, "Read", true), (maint.Severity, maint.ActionText, maint.Dismissible));
        Assert.NotNull(maint.ActionCommand);
        Assert.NotNull(maint.DismissCommand);
        var local = Find(vm, "local")!;
        Assert.Equal(AlertSeverity.Warning, local.Severity);
        // The file URL leaves local with no action command, and with Dismissible unset it has no
        // dismiss command either.
        Assert.Null(local.ActionCommand);
        Assert.Null(local.DismissCommand);
        // The unknown severity "odd" falls back to Info.
        Assert.Equal(AlertSeverity.Info, Find(vm, "later")!.Severity);
    }

    [Fact]
    public async Task MalformedFeedAddsNothing()
    {
        // A truncated document: the assertion shows only the login alerts remain, so start-up
        // still completes.
        _server.Alerts = "{\"Alerts\":[{\"Id\":";
        var (vm, _) = await Start();
        Assert.All(vm.Alerts, a => Assert.Contains("login", a.Id));
    }

    [Fact]
    public async Task ADismissedAlertStaysDismissedForTheNextStartButALaterReleaseShowsAgain()
    {
        // A two-part version is accepted; the Id becomes update-available-4.0.
        _server.Version = "4.0";
        var (vm, _) = await Start();
        Find(vm, "update-available-4.0")!.DismissCommand!.Execute(null);
        Assert.Null(Find(vm, "update-available-4.0"));
        // The alert leaves the list at once, but the settings file is written later, so the test
        // waits for it before starting again.
        await Until(() => File.Exists(Path.Combine(_root, "saved_settings", "dismissed_alerts.json")));

        // A new container reads the same saved_settings folder and keeps the 4.0 alert hidden.
        var (again, _) = await Start();
        Assert.DoesNotContain(again.Alerts, a => a.Id.StartsWith("update-available"));

        _server.Version = "4.1";
        var (later, _) = await Start();
        // 4.1 yields a different Id, which is not in the dismissed list, so it shows again.
        Assert.NotNull(Find(later, "update-available-4.1"));
    }

    [Fact]
    public async Task LoginAlertsGoAfterLoggingIn()
    {
        var (vm, _) = await Start();
        Assert.Equal(AlertSeverity.Critical, Find(vm, "nexus-login-required")!.Severity);
        Assert.Equal(AlertSeverity.Warning, Find(vm, "mega-login-suggested")!.Severity);

        // Both action commands start the sign-in, which the stub SignInService always grants, and
        // the alerts are removed afterwards, hence the wait.
        Find(vm, "nexus-login-required")!.ActionCommand!.Execute(null);
        Find(vm, "mega-login-suggested")!.ActionCommand!.Execute(null);

        await Until(() => vm.Alerts.Count == 0);
    }

    [Fact]
    public async Task CountsAndHighestSeverityFollowTheListAndTheDropdownToggles()
    {
        _server.Version = "3.7";
        var (vm, services) = await Start();
        Assert.Equal((3, true, AlertSeverity.Critical), (vm.AlertCount, vm.HasAlerts, vm.HighestSeverity));
        // Login alerts come first, then the update alert; the highest of Critical, Warning and
        // Info is Critical.
        Assert.Equal(["nexus-login-required", "mega-login-suggested", "update-available-3.7"], vm.Alerts.Select(a => a.Id));

        // Signing in through the login manager itself, not through the alert, still removes the
        // Nexus alert, leaving Warning as the highest.
        services.GetServices<Zaltetor.LoginManagers.INeedsLogin>().First(m => m.SiteName == "Nexus Mods").TriggerLogin.Execute(null);
        await Until(() => vm.AlertCount == 2);
        Assert.Equal(AlertSeverity.Warning, vm.HighestSeverity);

        Find(vm, "update-available-3.7")!.DismissCommand!.Execute(null);
        services.GetServices<Zaltetor.LoginManagers.INeedsLogin>().First(m => m.SiteName == "MEGA").TriggerLogin.Execute(null);
        await Until(() => !vm.HasAlerts);
        // An empty list gives a count of zero and no highest severity at all.
        Assert.Equal((0, (AlertSeverity?)null), (vm.AlertCount, vm.HighestSeverity));

        vm.ToggleDropdownCommand.Execute(null);
        Assert.True(vm.IsDropdownOpen);
        vm.ToggleDropdownCommand.Execute(null);
        Assert.False(vm.IsDropdownOpen);
        vm.ToggleDropdownCommand.Execute(null);
        // Close leaves the dropdown shut even right after Toggle opened it.
        vm.CloseDropdownCommand.Execute(null);
        Assert.False(vm.IsDropdownOpen);
    }
}
