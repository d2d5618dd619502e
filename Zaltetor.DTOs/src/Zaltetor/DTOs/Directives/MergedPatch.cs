/*
 * Directive holding a PatchID and a list of source patches; SourcePatch declares no members.
 */
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

public class MergedPatch : Directive
{
    public RelativePath PatchID { get; set; }

    public SourcePatch[] Sources { get; set; } = default!;
}

public class SourcePatch;
