namespace Zaltetor.DTOs;

/// <summary>
/// An archive that a modlist needs downloaded.
/// </summary>
public class Archive;
