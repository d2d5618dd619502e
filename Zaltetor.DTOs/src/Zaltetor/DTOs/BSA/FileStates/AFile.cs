namespace Zaltetor.DTOs.BSA.FileStates;

/// <summary>
/// The state of one file inside an archive.
/// </summary>
public abstract class AFile;
