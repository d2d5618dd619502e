using System.Windows.Input;

namespace Zaltetor.LoginManagers;

/// <summary>
/// A site that downloads need a login for.
/// </summary>
public interface INeedsLogin
{
    string SiteName { get; }

    bool LoggedIn { get; }

    ICommand TriggerLogin { get; }
}
