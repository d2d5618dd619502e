/*
 * Download state for one listed file: author, description, image URL, name and version, the IPS4
 * file, mod number and URL, plus attachment and NSFW flags. JsonName sets the type name it carries
 * in stored JSON.
 */
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

[JsonName("VectorPlexusOAuthDownloader+State, Zaltetor.Lib")]
public class VectorPlexus
{
    public string Author { get; set; } = default!;

    public string Description { get; set; } = default!;

    public Uri ImageURL { get; set; } = default!;

    public string IPS4File { get; set; } = default!;

    public long IPS4Mod { get; set; }

    public string IPS4Url { get; set; } = default!;

    public bool IsAttachment { get; set; }

    public bool IsNSFW { get; set; }

    public string Name { get; set; } = default!;

    public string Version { get; set; } = default!;
}
