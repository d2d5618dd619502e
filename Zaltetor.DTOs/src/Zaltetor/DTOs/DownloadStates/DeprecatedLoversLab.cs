/*
 * Memberless type whose JSON form carries only a "$type" name.
 */
using System.Text.Json.Serialization;
using Zaltetor.DTOs.JsonConverters;

namespace Zaltetor.DTOs.DownloadStates;

[JsonName("LoversLabDownloader, Zaltetor.Lib")]
public class DeprecatedLoversLab;
