using System.Text.Json.Serialization;
using Zaltetor.DTOs.JsonConverters;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

namespace Zaltetor.DTOs.DownloadStates;

/// <summary>
/// The JsonName here differs from the "$type" the converter writes ("GameFileSourceDownloader,
/// Zaltetor.Lib").
/// </summary>
[JsonName("GameFileSource")]
public class GameFileSource
{
    public Game Game { get; set; } = Game.Morrowind;

    public RelativePath GameFile { get; set; } = default!;

    public string? GameVersion { get; set; } = default!;

    public Hash Hash { get; set; } = default!;
}
