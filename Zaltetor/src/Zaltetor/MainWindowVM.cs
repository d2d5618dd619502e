using ReactiveUI.Fody.Helpers;

namespace Zaltetor;

/// <summary>
/// The main window: its alerts and the pane it shows.
/// </summary>
public class MainWindowVM : ViewModel
{
    [Reactive] public ViewModel? ActivePane { get; set; }

    public AlertsVM AlertsVM { get; }

    public MainWindowVM(AlertsVM alertsVM)
    {
        AlertsVM = alertsVM;
    }
}
