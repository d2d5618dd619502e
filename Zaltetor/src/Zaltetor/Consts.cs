namespace Zaltetor;

/// <summary>
/// Addresses the program reads, derived from its repository. They can be pointed elsewhere, as the
/// tests point them at a server on this machine.
/// </summary>
public static class Consts
{
    public static Uri ZaltetorUnlockedVersionUri { get; set; } = new($"{ThisAssembly.Git.RepositoryUrl}/raw/{ThisAssembly.Git.Branch}/VERSION");

    public static Uri ZaltetorUnlockedAlertsUri { get; set; } = new($"{ThisAssembly.Git.RepositoryUrl}/raw/{ThisAssembly.Git.Branch}/alerts.json");

    public static Uri ZaltetorUnlockedReleasesUri { get; set; } = new($"{ThisAssembly.Git.RepositoryUrl}/releases");
}
