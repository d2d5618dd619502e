using System.Text.Json.Serialization;
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

/// <summary>
/// The converter writes "$type" as "HttpDownloader, Zaltetor.Lib", not this JsonName.
/// </summary>
[JsonName("Http")]
public class Http
{
    public string[]? Headers { get; set; } = default!;

    public Uri Url { get; set; } = default!;
}
