/*
 * Turns NoMatch into a JSON object with a "$type" tag and Hash, Size and To, and parses such an
 * object back. Read dispatches on each property name and passes values to JsonSerializer with the
 * same options, so Hash and RelativePath use their registered converters.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

public class Zaltetor_DTOs_Directives_NoMatchConverter : JsonConverter<NoMatch>
{
    public override NoMatch Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();

        Hash hash = default;
        long size = default;
        RelativePath to = default;

    while(reader.Read())
    {
        if (reader.TokenType == JsonTokenType.EndObject)
        {
            reader.Read();
            break;
        }

        string propertyName = reader.GetString()!;
        reader.Read();
        switch (propertyName)
        {
            case "Hash":
                hash = JsonSerializer.Deserialize<Hash>(ref reader, options);
                break;
            case "Size":
                // Size is read as a long, so a fractional or out-of-range number makes
                // deserialization throw.
                size = JsonSerializer.Deserialize<long>(ref reader, options);
                break;
            case "To":
                to = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            default:
                reader.Skip();
                // Skip consumes the whole unmatched value, nested content included, so the next
                // pass starts on the following property name.
                break;
        }
    }

        // An object holding only "Hash" yields Size 0 and a default To.
        return new NoMatch() { Hash = hash, Size = size, To = to };
    }
    
    public override void Write(Utf8JsonWriter writer, NoMatch value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "NoMatch");
        writer.WritePropertyName("Hash");
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName("Size");
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName("To");
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
