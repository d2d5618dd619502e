/*
 * Header values for one kind of archive; GNRL is the only entry type listed.
 */
namespace Zaltetor.DTOs.BSA.ArchiveStates;

public enum BA2EntryType
{
    GNRL
}

public class BA2State : IArchive
{
    public bool HasNameTable { get; set; }

    public string HeaderMagic { get; set; } = default!;

    public BA2EntryType Type { get; set; }

    public uint Version { get; set; }
}
