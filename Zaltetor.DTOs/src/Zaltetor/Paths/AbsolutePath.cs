/*
 * Wraps a full path string, adds joining onto it, and stores it in JSON as a plain string.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zaltetor.Paths;

/// <summary>
/// A full path on this machine; a string in JSON.
/// </summary>
[JsonConverter(typeof(AbsolutePathConverter))]
public readonly record struct AbsolutePath(string Value)
{
    /// <summary>
    /// Joins with the platform separator, so root.Combine("logs") gives root\logs; a rooted
    /// argument replaces Value instead of being appended.
    /// </summary>
    public AbsolutePath Combine(string relative) => new(Path.Combine(Value, relative));

    public override string ToString() => Value;
}

public class AbsolutePathConverter : JsonConverter<AbsolutePath>
{
    /// <summary>
    /// A JSON null reads as a path whose Value is null.
    /// </summary>
    public override AbsolutePath Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => new(reader.GetString());

    public override void Write(Utf8JsonWriter writer, AbsolutePath value, JsonSerializerOptions options)
        => writer.WriteStringValue(value.Value);
}
