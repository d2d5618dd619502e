/*
 * Keeps one site's login in the settings. LoggedIn asks the settings manager whether a value was
 * saved under the site's key, and TriggerLogin runs the sign-in and saves its result under that
 * key.
 */
using System.Windows.Input;
using ReactiveUI;
using Zaltetor.Services.OSIntegrated;
using Zaltetor.Stubs;

namespace Zaltetor.LoginManagers;

/// <summary>
/// Signs in to one site through its sign-in service and keeps the login in the settings.
/// </summary>
public class LoginManager : INeedsLogin
{
    private readonly SettingsManager _settingsManager;
    private readonly string _settingsKey;

    public string SiteName { get; }

    /// <summary>
    /// Reads the settings file again on each access; Load returns an already completed task, so
    /// Result does not block, and a key never saved counts as logged out.
    /// </summary>
    public bool LoggedIn => _settingsManager.Load<string>(_settingsKey).Result != null;

    public ICommand TriggerLogin { get; }

    public LoginManager(string siteName, string settingsKey, SettingsManager settingsManager)
    {
        SiteName = siteName;
        _settingsKey = settingsKey;
        _settingsManager = settingsManager;
        // The sign-in completes before Save runs, so nothing is written if the sign-in throws.
        TriggerLogin = ReactiveCommand.CreateFromTask(async () =>
            await _settingsManager.Save(_settingsKey, await SignInService.SignIn(SiteName)));
    }

    /// <summary>
    /// The key becomes the settings file name, here nexus-login.json in the saved settings folder.
    /// </summary>
    public static LoginManager Nexus(SettingsManager settingsManager) => new("Nexus Mods", "nexus-login", settingsManager);

    public static LoginManager Mega(SettingsManager settingsManager) => new("MEGA", "mega-login", settingsManager);
}
