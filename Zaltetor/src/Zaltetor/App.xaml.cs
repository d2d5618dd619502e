/*
 * Starts the WPF program. Startup builds the data folder paths, creates the log folder, sets up
 * ReactiveUI's scheduler and view lookup, then builds the services and shows the main window; exit
 * disposes the services.
 */
using System.Reactive.Concurrency;
using System.IO;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using Splat;
using Zaltetor.Paths;
using Zaltetor.Services.OSIntegrated;

namespace Zaltetor;

public partial class App : Application
{
    private ServiceProvider? _services;

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        // For example, the local application data folder joined with Zaltetor gives the root, and
        // its logs subfolder receives the exports.
        var root = new AbsolutePath(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).Combine("Zaltetor");
        var configuration = new Configuration
        {
            LogLocation = root.Combine("logs"),
            SavedSettingsLocation = root.Combine("saved_settings"),
        };
        // The error export writes files into this folder, and it does not create it.
        Directory.CreateDirectory(configuration.LogLocation.ToString());

        // OnStartup runs on the UI thread, so ReactiveUI's main scheduler posts work back to this
        // dispatcher.
        RxApp.MainThreadScheduler = new SynchronizationContextScheduler(SynchronizationContext.Current!);
        Locator.CurrentMutable.Register(() => new InstallationInterventionView(), typeof(IViewFor<InstallationInterventionVM>));
        Locator.CurrentMutable.Register(() => new BatchedInterventionView(), typeof(IViewFor<BatchedInterventionVM>));

        // The provider is kept so that OnExit can dispose it, along with the singletons it
        // created.
        _services = AppServices.Build(configuration).BuildServiceProvider();
        MainWindow = new MainWindow(_services.GetRequiredService<MainWindowVM>());
        MainWindow.Show();
    }

    protected override void OnExit(ExitEventArgs e)
    {
        _services?.Dispose();
        base.OnExit(e);
    }
}
