/*
 * Directive locating a file in an archive by hash and path, with an ImageState alongside.
 */
using Zaltetor.DTOs.Texture;
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

public class TransformedTexture : Directive
{
    public HashRelativePath ArchiveHashPath { get; set; }

    public ImageState ImageState { get; set; } = default!;
}
