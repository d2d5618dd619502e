/*
 * Keeps the alert list shown in a dropdown, fed from three sources. It polls two login managers
 * every two seconds, runs a remote version check, and reads a remote JSON alert feed. `_alerts` is
 * the one store that gets changed; three subscriptions derive from it the sorted UI collection,
 * the count/`HasAlerts` pair and the smallest severity. The constructor starts a background
 * sequence: it loads the dismissed ids first, then builds login alerts on the main thread, then
 * runs the update check and the remote feed. Dismissing an alert records its id in a
 * copied-and-replaced set, which is saved through the settings manager one save at a time.
 */
using System.Net.Http;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Microsoft.Extensions.Logging;
using Zaltetor.LoginManagers;
using Zaltetor.Models;
using Zaltetor.Paths.IO;
using Zaltetor.Services.OSIntegrated;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Zaltetor.Paths;

namespace Zaltetor;

public class AlertsVM : ViewModel
{
    private readonly ILogger<AlertsVM> _logger;
    private readonly HttpClient _httpClient;
    private readonly IEnumerable<INeedsLogin> _loginManagers;
    private readonly SettingsManager _settingsManager;
    /// <summary>
    /// The one list that is changed; `Alerts` is only a sorted, main-thread projection of it.
    /// </summary>
    private readonly SourceList<AlertItem> _alerts = new();

    [Reactive] public bool IsDropdownOpen { get; set; }
    [Reactive] public int AlertCount { get; private set; }
    [Reactive] public bool HasAlerts { get; private set; }
    /// <summary>
    /// Null when there are no alerts; otherwise the smallest `Severity` value, the same one the
    /// ascending sort puts first.
    /// </summary>
    [Reactive] public AlertSeverity? HighestSeverity { get; private set; }
    public IObservableCollection<AlertItem> Alerts { get; }

    public ICommand ToggleDropdownCommand { get; }
    public ICommand CloseDropdownCommand { get; }

    /// <summary>
    /// Empty until a version check succeeds; any leading "v" or "V" is removed.
    /// </summary>
    [Reactive] public string LatestVersion { get; private set; } = "";
    /// <summary>
    /// Read once in the constructor and never changed.
    /// </summary>
    public string CurrentVersion { get; }

    private const string UpdateAvailableAlertId = "update-available";
    // The set is replaced, never changed, once loaded, so thread-pool readers always see a whole set.
    private HashSet<string> _dismissedAlertIds = new();
    /// <summary>
    /// Lets only one save run at a time.
    /// </summary>
    private readonly SemaphoreSlim _saveLock = new(1, 1);
    private const string DismissedAlertsSettingsKey = "dismissed_alerts";

    public AlertsVM(ILogger<AlertsVM> logger, HttpClient httpClient, IEnumerable<INeedsLogin> loginManagers, SettingsManager settingsManager)
    {
        _logger = logger;
        _httpClient = httpClient;
        _loginManagers = loginManagers;
        _settingsManager = settingsManager;

        // Get current version from the executing assembly
        string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
        // `Assembly.Location` is empty when the assembly is not loaded from a file on disk, as in
        // single-file apps, so the process main module path is used instead.
        if (string.IsNullOrWhiteSpace(exePath))
        {
            exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName ?? "";
        }
        var currentVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(exePath);
        CurrentVersion = currentVersionInfo.FileVersion ?? "0.0.0.0";

        Alerts = new ObservableCollectionExtended<AlertItem>();

        // Bind alerts sorted by severity
        _alerts.Connect()
            .Sort(SortExpressionComparer<AlertItem>.Ascending(a => a.Severity))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Bind(Alerts)
            .Subscribe()
            .DisposeWith(CompositeDisposable);

        // Update counts when alerts change
        _alerts.Connect()
            .ToCollection()
            .Select(items => items.Count)
            .Subscribe(count =>
            {
                // Runs on whichever thread changed `_alerts`, because this subscription has no
                // `ObserveOn`, unlike the binding above.
                AlertCount = count;
                HasAlerts = count > 0;
            })
            .DisposeWith(CompositeDisposable);

        // Update highest severity when alerts change
        _alerts.Connect()
            .ToCollection()
            .Select(items => items.Any() ? items.Min(a => a.Severity) : (AlertSeverity?)null)
            .Subscribe(severity =>
            {
                // Null when the list is empty, because `Min` on an empty sequence would throw.
                HighestSeverity = severity;
            })
            .DisposeWith(CompositeDisposable);

        ToggleDropdownCommand = ReactiveCommand.Create(() => IsDropdownOpen = !IsDropdownOpen);
        CloseDropdownCommand = ReactiveCommand.Create(() => IsDropdownOpen = false);

        // Initialize async operations in background
        Task.Run(InitializeAsync);
    }

    private async Task InitializeAsync()
    {
        // Must finish before the update and feed checks read `_dismissedAlertIds`; otherwise an
        // alert dismissed earlier could be added again.
        await LoadDismissedAlertsAsync();

        // Login alerts change `_alerts` and add interval subscriptions, so they are set up on the
        // main thread.
        RxApp.MainThreadScheduler.Schedule(Unit.Default, (_, _) =>
        {
            SetupLoginAlerts();
            return Disposable.Empty;
        });

        // Each check catches and logs its own failures, so a failed update check still lets the
        // feed be fetched.
        await CheckForUpdatesAsync();
        await FetchRemoteAlertsAsync();
    }

    private async Task LoadDismissedAlertsAsync()
    {
        try
        {
            var settings = await _settingsManager.Load<DismissedAlertsSettings>(DismissedAlertsSettingsKey);
            // A missing setting or a null list leaves the empty set from the field initializer in
            // place.
            if (settings?.DismissedAlertIds != null)
            {
                _dismissedAlertIds = new HashSet<string>(settings.DismissedAlertIds);
            }
        }
        catch (Exception ex)
        {
            // After a failed load the set stays empty, so alerts dismissed earlier may show again.
            _logger.LogWarning("Failed to load dismissed alerts: {Error}", ex.Message);
        }
    }

    private async Task SaveDismissedAlertsAsync()
    {
        // Saves run one at a time, each reading the set when its turn comes, so an older set
        // cannot be written over a newer one.
        await _saveLock.WaitAsync();
        try
        {
            // The list is copied from the set while the lock is held, so the saved list is the
            // newest set at the time this save runs.
            var settings = new DismissedAlertsSettings
            {
                DismissedAlertIds = _dismissedAlertIds.ToList()
            };
            await _settingsManager.Save(DismissedAlertsSettingsKey, settings);
        }
        catch (Exception ex)
        {
            _logger.LogWarning("Failed to save dismissed alerts: {Error}", ex.Message);
        }
        finally
        {
            _saveLock.Release();
        }
    }

    private void DismissAlert(string alertId)
    {
        // Adding an id that is already present gives an equal set, and a save still follows.
        _dismissedAlertIds = new HashSet<string>(_dismissedAlertIds) { alertId };

        // If no alert has this id, only the id is recorded.
        var alert = _alerts.Items.FirstOrDefault(a => a.Id == alertId);
        if (alert != null)
        {
            _alerts.Remove(alert);
        }

        // Not awaited; `SaveDismissedAlertsAsync` logs its own failures.
        Task.Run(SaveDismissedAlertsAsync);
    }

    private void SetupLoginAlerts()
    {
        // Managers are matched by exact `SiteName`; if a manager is not found, it gets no alert
        // and no polling.
        var nexusManager = _loginManagers.FirstOrDefault(m => m.SiteName == "Nexus Mods");
        var megaManager = _loginManagers.FirstOrDefault(m => m.SiteName == "MEGA");

        if (nexusManager != null)
        {
            // Applied at once, because `Interval` first fires only after two seconds.
            UpdateNexusAlert(nexusManager.LoggedIn, nexusManager);

            // `DistinctUntilChanged` always passes the first tick, so the update runs once more
            // with the same state; this is harmless because `UpdateNexusAlert` only adds a missing
            // alert or removes one that exists.
            Observable.Interval(TimeSpan.FromSeconds(2))
                .Select(_ => nexusManager.LoggedIn)
                .DistinctUntilChanged()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(isLoggedIn => UpdateNexusAlert(isLoggedIn, nexusManager))
                .DisposeWith(CompositeDisposable);
        }

        if (megaManager != null)
        {
            UpdateMegaAlert(megaManager.LoggedIn, megaManager);

            Observable.Interval(TimeSpan.FromSeconds(2))
                .Select(_ => megaManager.LoggedIn)
                .DistinctUntilChanged()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(isLoggedIn => UpdateMegaAlert(isLoggedIn, megaManager))
                .DisposeWith(CompositeDisposable);
        }
    }

    private const string NexusLoginAlertId = "nexus-login-required";
    private const string MegaLoginAlertId = "mega-login-suggested";

    /// <summary>
    /// Safe to call repeatedly: when logged out it adds the alert only if it is absent, and when
    /// logged in it removes it only if present. This alert is Critical and cannot be dismissed.
    /// </summary>
    private void UpdateNexusAlert(bool isLoggedIn, INeedsLogin nexusManager)
    {
        var existingAlert = _alerts.Items.FirstOrDefault(a => a.Id == NexusLoginAlertId);

        if (!isLoggedIn)
        {
            if (existingAlert == null)
            {
                _alerts.Add(new AlertItem
                {
                    Id = NexusLoginAlertId,
                    Severity = AlertSeverity.Critical,
                    Title = "Nexus Mods Login Required",
                    Description = "You must log in to Nexus Mods before installing modlists. Most downloads require authentication.",
                    ActionText = "Log In",
                    Dismissible = false,
                    ActionCommand = ReactiveCommand.Create(() =>
                    {
                        // Starts the manager's login and then closes the dropdown.
                        nexusManager.TriggerLogin.Execute(null);
                        IsDropdownOpen = false;
                    })
                });
            }
        }
        else
        {
            if (existingAlert != null)
            {
                _alerts.Remove(existingAlert);
            }
        }
    }

    /// <summary>
    /// Same add-or-remove logic as the Nexus alert, but at Warning severity.
    /// </summary>
    private void UpdateMegaAlert(bool isLoggedIn, INeedsLogin megaManager)
    {
        var existingAlert = _alerts.Items.FirstOrDefault(a => a.Id == MegaLoginAlertId);

        if (!isLoggedIn)
        {
            if (existingAlert == null)
            {
                _alerts.Add(new AlertItem
                {
                    Id = MegaLoginAlertId,
                    Severity = AlertSeverity.Warning,
                    Title = "MEGA Login Suggested",
                    Description = "Some modlists may include files hosted on MEGA. Logging in can help avoid download limits.",
                    ActionText = "Log In",
                    Dismissible = false,
                    ActionCommand = ReactiveCommand.Create(() =>
                    {
                        megaManager.TriggerLogin.Execute(null);
                        IsDropdownOpen = false;
                    })
                });
            }
        }
        else
        {
            if (existingAlert != null)
            {
                _alerts.Remove(existingAlert);
            }
        }
    }

    private async Task CheckForUpdatesAsync()
    {
        try
        {
            var remoteVersionString = await _httpClient.GetStringAsync(Consts.ZaltetorUnlockedVersionUri);
            // For example, " v7.2.1\n" becomes "7.2.1".
            LatestVersion = remoteVersionString.Trim().TrimStart('v', 'V');

            var currentParts = CurrentVersion.Split('.');
            var latestParts = LatestVersion.Split('.');

            string currentMajorMinor = $"{currentParts.ElementAtOrDefault(0) ?? "0"}.{currentParts.ElementAtOrDefault(1) ?? "0"}";
            string latestMajorMinor = $"{latestParts.ElementAtOrDefault(0) ?? "0"}.{latestParts.ElementAtOrDefault(1) ?? "0"}";

            if (Version.TryParse(currentMajorMinor, out var current) &&
                Version.TryParse(latestMajorMinor, out var latest))
            {
                // The dismissed check only prevents the alert from being added; the id carries the
                // release, so dismissing one update does not hide a later one.
                if (latest > current && !_dismissedAlertIds.Contains($"{UpdateAvailableAlertId}-{LatestVersion}"))
                {
                    // Changes to `_alerts` are sent to the main thread, since this method runs on
                    // a background thread.
                    RxApp.MainThreadScheduler.Schedule(Unit.Default, (_, _) =>
                    {
                        AddUpdateAlert();
                        return Disposable.Empty;
                    });
                }
            }
        }
        catch (Exception ex)
        {
            // Network, HTTP and other failures all end here as a warning, and the alert list is
            // left as it was.
            _logger.LogWarning("Failed to check for updates: {Error}", ex.Message);
        }
    }

    private void AddUpdateAlert()
    {
        // Matching by prefix keeps at most one update alert; if a later refresh finds a newer
        // version, the alert already shown stays.
        if (_alerts.Items.Any(a => a.Id.StartsWith(UpdateAvailableAlertId)))
            return;

        var alert = new AlertItem
        {
            Id = $"{UpdateAvailableAlertId}-{LatestVersion}",
            Severity = AlertSeverity.Info,
            Title = "Update Available",
            Description = $"Zaltetor Unlocked v{LatestVersion} is available. You are running v{CurrentVersion}.",
            ActionText = "Download",
            Dismissible = true,
            ActionCommand = ReactiveCommand.Create(() =>
            {
                // Opens the releases address through the shell, which usually means the default
                // browser.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = Consts.ZaltetorUnlockedReleasesUri.ToString(),
                    UseShellExecute = true
                });
                IsDropdownOpen = false;
            })
        };
        // Set after the object is created because the lambda needs the `alert` reference.
        alert.DismissCommand = ReactiveCommand.Create(() => DismissAlert(alert.Id));

        _alerts.Add(alert);
    }

    private async Task FetchRemoteAlertsAsync()
    {
        try
        {
            var response = await _httpClient.GetStringAsync(Consts.ZaltetorUnlockedAlertsUri);

            // An empty or whitespace body is treated as "no alerts" rather than as a parse error.
            if (string.IsNullOrWhiteSpace(response))
            {
                _logger.LogDebug("Remote alerts response was empty");
                return;
            }

            RemoteAlertsResponse? alertsResponse;
            try
            {
                alertsResponse = System.Text.Json.JsonSerializer.Deserialize<RemoteAlertsResponse>(response);
            }
            catch (System.Text.Json.JsonException ex)
            {
                _logger.LogWarning("Failed to parse remote alerts JSON: {Error}", ex.Message);
                return;
            }

            // A JSON "null" body or a missing alerts array gives null here, and nothing is added.
            if (alertsResponse?.Alerts == null)
                return;

            foreach (var remoteAlert in alertsResponse.Alerts)
            {
                try
                {
                    // Entries without an id or title are skipped, so the other entries are still
                    // processed.
                    if (string.IsNullOrEmpty(remoteAlert.Id) || string.IsNullOrEmpty(remoteAlert.Title))
                    {
                        _logger.LogDebug("Skipping remote alert with missing id or title");
                        continue;
                    }

                    // Skips entries that `IsExpired` reports as expired.
                    if (remoteAlert.IsExpired())
                        continue;

                    // Remote alerts are stored in the dismissed set by their own id, with no
                    // version suffix as the update alert has.
                    if (_dismissedAlertIds.Contains(remoteAlert.Id))
                        continue;

                    // This check runs on a background thread before the add is queued;
                    // AddRemoteAlert checks again on the UI thread, so two quick refreshes or a
                    // repeated id add one alert.
                    if (_alerts.Items.Any(a => a.Id == remoteAlert.Id))
                        continue;

                    // Each scheduled action captures the loop variable of its own iteration, so it
                    // adds that iteration's alert.
                    RxApp.MainThreadScheduler.Schedule(Unit.Default, (_, _) =>
                    {
                        try
                        {
                            AddRemoteAlert(remoteAlert);
                        }
                        catch (Exception scheduleEx)
                        {
                            _logger.LogWarning("Failed to add remote alert '{AlertId}': {Error}", remoteAlert.Id, scheduleEx.Message);
                        }
                        return Disposable.Empty;
                    });
                }
                catch (Exception alertEx)
                {
                    _logger.LogWarning("Failed to process remote alert: {Error}", alertEx.Message);
                }
            }
        }
        catch (HttpRequestException ex)
        {
            _logger.LogDebug("Could not fetch remote alerts (network issue): {Error}", ex.Message);
        }
        catch (TaskCanceledException)
        {
            // An `HttpClient` timeout surfaces as `TaskCanceledException`, which is logged at
            // debug level like a network error.
            _logger.LogDebug("Remote alerts fetch was cancelled (timeout)");
        }
        catch (Exception ex)
        {
            _logger.LogWarning("Failed to fetch remote alerts: {Error}", ex.Message);
        }
    }

    private void AddRemoteAlert(RemoteAlert remoteAlert)
    {
        // Repeated on the main thread, where `_alerts` is changed, so the alert is added only
        // once.
        if (_alerts.Items.Any(a => a.Id == remoteAlert.Id))
            return;

        ICommand? actionCommand = null;
        if (!string.IsNullOrEmpty(remoteAlert.ActionUrl))
        {
            if (Uri.TryCreate(remoteAlert.ActionUrl, UriKind.Absolute, out var actionUri) &&
                (actionUri.Scheme == Uri.UriSchemeHttps || actionUri.Scheme == Uri.UriSchemeHttp))
            {
                actionCommand = ReactiveCommand.Create(() =>
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = actionUri.AbsoluteUri,
                        UseShellExecute = true
                    });
                    IsDropdownOpen = false;
                });
            }
            else
            {
                _logger.LogWarning("Ignoring action URL of remote alert '{AlertId}': not a web address", remoteAlert.Id);
            }
        }

        // `ActionText` is copied even when no command was built.
        var alert = new AlertItem
        {
            Id = remoteAlert.Id,
            Severity = remoteAlert.GetSeverity(),
            Title = remoteAlert.Title,
            Description = remoteAlert.Description,
            ActionText = remoteAlert.ActionText,
            ActionCommand = actionCommand,
            Dismissible = remoteAlert.Dismissible
        };
        // A dismiss command exists only for alerts the feed marks as dismissible.
        if (remoteAlert.Dismissible)
        {
            alert.DismissCommand = ReactiveCommand.Create(() => DismissAlert(alert.Id));
        }

        _alerts.Add(alert);
    }

    /// <summary>
    /// Re-runs only the two network checks: it neither reloads login or dismissed state nor removes
    /// alerts that have left the feed.
    /// </summary>
    public async Task RefreshAlertsAsync()
    {
        await CheckForUpdatesAsync();
        await FetchRemoteAlertsAsync();
    }
}
