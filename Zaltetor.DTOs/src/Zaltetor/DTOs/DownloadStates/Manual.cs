using System.Text.Json.Serialization;
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

/// <summary>
/// The converter writes "$type" as "ManualDownloader, Zaltetor.Lib", not this JsonName.
/// </summary>
[JsonName("Manual")]
public class Manual
{
    public string Prompt { get; set; } = default!;

    public Uri Url { get; set; } = default!;
}
