/*
 * Header state holding data and hash offsets, file count and version number.
 */
namespace Zaltetor.DTOs.BSA.ArchiveStates;

public class TES3State : IArchive
{
    public long DataOffset { get; set; }

    public uint FileCount { get; set; }

    public uint HashOffset { get; set; }

    public uint VersionNumber { get; set; }
}
