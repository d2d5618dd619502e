/*
 * Registers the program's singletons in a service collection that App, or a test, turns into a
 * provider. Logging, configuration, settings, one HttpClient, two site logins and the view models
 * are registered.
 */
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using Zaltetor.LoginManagers;
using Zaltetor.Services.OSIntegrated;

namespace Zaltetor;

/// <summary>
/// The program's services, kept apart from App so that they can be built without WPF.
/// </summary>
public static class AppServices
{
    public static ServiceCollection Build(Configuration configuration)
    {
        var services = new ServiceCollection();
        services.AddLogging();
        // The one Configuration instance is shared by the settings manager and the view models.
        services.AddSingleton(configuration);
        services.AddSingleton<SettingsManager>();
        services.AddSingleton<HttpClient>();
        // Two INeedsLogin registrations: resolving IEnumerable<INeedsLogin> yields Nexus then
        // MEGA, while resolving a single INeedsLogin yields MEGA, the last one registered.
        services.AddSingleton<INeedsLogin>(s => LoginManager.Nexus(s.GetRequiredService<SettingsManager>()));
        services.AddSingleton<INeedsLogin>(s => LoginManager.Mega(s.GetRequiredService<SettingsManager>()));
        services.AddSingleton<AlertsVM>();
        services.AddSingleton<MainWindowVM>();
        services.AddSingleton<InstallationInterventionVM>();
        services.AddSingleton<BatchedInterventionVM>();
        return services;
    }
}
