namespace Zaltetor.Models;

/// <summary>
/// The remote alert feed, read with the serializer's defaults.
/// </summary>
public class RemoteAlertsResponse
{
    public List<RemoteAlert>? Alerts { get; set; }
}

public class RemoteAlert
{
    public string? Id { get; set; }
    public string? Title { get; set; }
    public string? Description { get; set; }
    public string? ActionText { get; set; }
    public string? ActionUrl { get; set; }
    public bool Dismissible { get; set; }

    /// <summary>
    /// "Critical", "Warning" or "Info" in any casing; anything else counts as Info.
    /// </summary>
    public string? Severity { get; set; }

    /// <summary>
    /// No value means the alert never expires.
    /// </summary>
    public DateTimeOffset? ExpiresAt { get; set; }

    public bool IsExpired() => ExpiresAt <= DateTimeOffset.UtcNow;

    public AlertSeverity GetSeverity() =>
        Enum.TryParse<AlertSeverity>(Severity, true, out var severity) && Enum.IsDefined(severity) ? severity : AlertSeverity.Info;
}

public class DismissedAlertsSettings
{
    public List<string>? DismissedAlertIds { get; set; }
}
