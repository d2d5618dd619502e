/*
 * Download state of a single URL, tagged with its JsonName for stored JSON.
 */
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

[JsonName("ZaltetorCDNDownloader+State, Zaltetor.Lib")]
public class ZaltetorCDN
{
    public Uri Url { get; set; } = default!;
}
