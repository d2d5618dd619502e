/*
 * Wraps a 64-bit hash value and stores it in JSON as a hex string.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zaltetor.Hashing.xxHash64;

/// <summary>
/// A 64-bit xxHash value; a string of 16 hex digits in JSON.
/// </summary>
[JsonConverter(typeof(HashConverter))]
public readonly record struct Hash(ulong Value)
{
    /// <summary>
    /// Lowercase and zero-padded to 16 digits, so Hash(255) prints as 00000000000000ff.
    /// </summary>
    public override string ToString() => Value.ToString("x16");
}

public class HashConverter : JsonConverter<Hash>
{
    /// <summary>
    /// Accepts either hex case but no 0x prefix; a JSON null or a value over 64 bits makes Parse
    /// throw.
    /// </summary>
    public override Hash Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => new(ulong.Parse(reader.GetString()!, NumberStyles.HexNumber));

    public override void Write(Utf8JsonWriter writer, Hash value, JsonSerializerOptions options)
        => writer.WriteStringValue(value.ToString());
}
