/*
 * Directive whose file is located in an archive by archive hash and inner path.
 */
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

public class FromArchive : Directive
{
    public HashRelativePath ArchiveHashPath { get; set; }
}
