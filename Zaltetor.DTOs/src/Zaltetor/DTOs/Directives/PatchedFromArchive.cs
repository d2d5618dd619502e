/*
 * Directive pairing a file located in an archive with a second hash, FromHash, and a PatchID.
 */
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

public class PatchedFromArchive : Directive
{
    public HashRelativePath ArchiveHashPath { get; set; }

    public Hash FromHash { get; set; }

    public RelativePath PatchID { get; set; }
}
