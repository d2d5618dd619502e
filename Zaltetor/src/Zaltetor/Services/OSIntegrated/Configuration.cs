using Zaltetor.Paths;

namespace Zaltetor.Services.OSIntegrated;

/// <summary>
/// Where the program keeps its files.
/// </summary>
public class Configuration
{
    public AbsolutePath LogLocation { get; set; }

    public AbsolutePath SavedSettingsLocation { get; set; }
}
