using System.Text.Json.Serialization;
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

/// <summary>
/// The converter writes "$type" as "GoogleDriveDownloader, Zaltetor.Lib", not this JsonName.
/// </summary>
[JsonName("GoogleDrive")]
public class GoogleDrive
{
    public string Id { get; set; } = default!;
}
