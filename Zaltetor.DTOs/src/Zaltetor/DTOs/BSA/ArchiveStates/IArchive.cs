namespace Zaltetor.DTOs.BSA.ArchiveStates;

/// <summary>
/// The header state of a Bethesda archive, enough to build it again.
/// </summary>
public interface IArchive;
