/*
 * Checks that the app's service container, built as the program builds it, resolves the main
 * window with its alerts and both intervention panels, and that back navigation between panes
 * works. A FeedServer points Consts at loopback before the container is built, which is why this
 * class joins the "Consts" collection with AlertsVMTests.
 */
using System.Reactive.Subjects;
using Microsoft.Extensions.DependencyInjection;
using Zaltetor.Paths;
using Zaltetor.Services.OSIntegrated;
using Xunit;

namespace Zaltetor.Tests;

[Collection("Consts")]
public sealed class StartTests : IDisposable
{
    private readonly FeedServer _server = new();
    private readonly string _root = Directory.CreateTempSubdirectory().FullName;
    private readonly ServiceProvider _services;

    public StartTests()
    {
        _services = AppServices.Build(new Configuration
        {
            LogLocation = new AbsolutePath(_root).Combine("logs"),
            SavedSettingsLocation = new AbsolutePath(_root).Combine("saved_settings"),
        }).BuildServiceProvider();
    }

    public void Dispose()
    {
        _services.Dispose();
        _server.Dispose();
        Directory.Delete(_root, true);
    }

    [Fact]
    public void TheContainerResolvesTheMainWindowWithItsAlertsAndBothPanels()
    {
        var main = _services.GetRequiredService<MainWindowVM>();
        // The container hands out a single AlertsVM, the same instance the main window holds.
        Assert.Same(_services.GetRequiredService<AlertsVM>(), main.AlertsVM);
        Assert.NotNull(_services.GetRequiredService<InstallationInterventionVM>());
        Assert.NotNull(_services.GetRequiredService<BatchedInterventionVM>());
    }

    [Fact]
    public void BackNeedsATargetAndBackEnabledAndMakesTheTargetActive()
    {
        var main = _services.GetRequiredService<MainWindowVM>();
        // Back starts disabled; the subject lets the test turn it on later.
        var enabled = new BehaviorSubject<bool>(false);
        var pane = new BackNavigatingVM(main, enabled);
        var target = _services.GetRequiredService<InstallationInterventionVM>();

        // Back needs both a target and a true value from the enabled stream; either one alone is
        // not enough.
        Assert.False(pane.BackCommand.CanExecute(null));
        pane.NavigateBackTarget = target;
        Assert.False(pane.BackCommand.CanExecute(null));
        enabled.OnNext(true);
        Assert.True(pane.BackCommand.CanExecute(null));

        Assert.False(pane.IsActive);
        // IsActive follows whichever pane MainWindowVM.ActivePane points at.
        main.ActivePane = pane;
        Assert.True(pane.IsActive);

        // Going back makes the target the active pane, so this pane reports itself inactive.
        pane.BackCommand.Execute(null);
        Assert.Same(target, main.ActivePane);
        Assert.False(pane.IsActive);

        pane.NavigateBackTarget = null;
        Assert.False(pane.BackCommand.CanExecute(null));
    }
}
