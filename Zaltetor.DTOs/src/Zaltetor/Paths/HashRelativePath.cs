using Zaltetor.Hashing.xxHash64;

namespace Zaltetor.Paths;

/// <summary>
/// A file inside an archive: the archive's Hash and the path within it.
/// </summary>
public readonly record struct HashRelativePath(Hash Hash, RelativePath Path);
