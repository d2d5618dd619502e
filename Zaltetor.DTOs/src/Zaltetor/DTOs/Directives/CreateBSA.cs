/*
 * Directive for building an archive from header State and per-file FileStates, both read through
 * the polymorphic converters that DTOConverters registers.
 */
using Zaltetor.DTOs.BSA.ArchiveStates;
using Zaltetor.DTOs.BSA.FileStates;
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

public class CreateBSA : Directive
{
    public AFile[] FileStates { get; set; } = default!;

    public IArchive State { get; set; } = default!;

    public RelativePath TempID { get; set; }
}
