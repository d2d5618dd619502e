/*
 * Header state for another kind of archive: two flag words, magic string and version.
 */
namespace Zaltetor.DTOs.BSA.ArchiveStates;

public class BSAState : IArchive
{
    public uint ArchiveFlags { get; set; }

    public uint FileFlags { get; set; }

    public string Magic { get; set; } = default!;

    public uint Version { get; set; }
}
