using System.Windows.Input;

namespace Zaltetor.Models;

/// <summary>
/// Lowest value is the highest severity; alerts are listed in this order.
/// </summary>
public enum AlertSeverity
{
    Critical,
    Warning,
    Info
}

/// <summary>
/// One alert in the alert centre.
/// </summary>
public class AlertItem
{
    public string Id { get; set; } = string.Empty;
    public AlertSeverity Severity { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string? ActionText { get; set; }
    public ICommand? ActionCommand { get; set; }
    public ICommand? DismissCommand { get; set; }
    public bool Dismissible { get; set; }
}
