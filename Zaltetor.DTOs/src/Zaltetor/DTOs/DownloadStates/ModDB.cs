/*
 * Download state of a single URL, tagged with its JsonName for stored JSON.
 */
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

[JsonName("ModDBDownloader, Zaltetor.Lib")]
public class ModDB
{
    public Uri Url { get; set; } = default!;
}
