/*
 * Directive with a SourceDataID beside the target, hash and size every directive has.
 */
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

public class ArchiveMeta : Directive
{
    public RelativePath SourceDataID { get; set; }
}
