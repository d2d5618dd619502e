/*
 * Download state naming a file by ID, file name and full URL, with an attachment flag; JsonName
 * sets its stored type name.
 */
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

[JsonName("TESAllianceDownloader, Zaltetor.Lib")]
public class TESAlliance
{
    public string FileID { get; set; } = default!;

    public string FileName { get; set; } = default!;

    public Uri FullURL { get; set; } = default!;

    public bool IsAttachment { get; set; }
}
