using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zaltetor.Paths;

/// <summary>
/// A path relative to some root (a game folder, an archive, an install folder); a string in JSON.
/// </summary>
[JsonConverter(typeof(RelativePathConverter))]
public readonly record struct RelativePath(string Value)
{
    public override string ToString() => Value;
}

public class RelativePathConverter : JsonConverter<RelativePath>
{
    public override RelativePath Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => new(reader.GetString());

    public override void Write(Utf8JsonWriter writer, RelativePath value, JsonSerializerOptions options)
        => writer.WriteStringValue(value.Value);
}
