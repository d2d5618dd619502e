/*
 * Download state of a single URL, tagged with its JsonName for stored JSON.
 */
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

[JsonName("MegaDownloader, Zaltetor.Lib")]
public class Mega
{
    public Uri Url { get; set; } = default!;
}
