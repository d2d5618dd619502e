using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

/// <summary>
/// One step of an install: the file it writes to To, with that file's Hash and Size.
/// </summary>
public abstract class Directive
{
    public Hash Hash { get; set; }

    public long Size { get; set; }

    public RelativePath To { get; set; }
}
