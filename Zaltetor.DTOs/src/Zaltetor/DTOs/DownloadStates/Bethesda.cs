/*
 * Data object with six settable properties that the Bethesda JSON converter reads and writes by
 * name; Game starts as Morrowind and the others start at their type defaults.
 */
using System.Text.Json.Serialization;
using Zaltetor.DTOs.JsonConverters;

// ReSharper disable InconsistentNaming

namespace Zaltetor.DTOs.DownloadStates;

[JsonName("Bethesda")]
public class Bethesda
{
    public long BranchId { get; set; } = default!;

    public string ContentId { get; set; } = default!;

    public Game Game { get; set; } = Game.Morrowind;

    public bool IsCCMod { get; set; } = default!;

    public string Name { get; set; } = default!;

    public long ProductId { get; set; } = default!;
}
