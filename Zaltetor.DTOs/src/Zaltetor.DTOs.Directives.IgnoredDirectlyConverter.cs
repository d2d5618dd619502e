/*
 * Converts IgnoredDirectly, which carries Hash, Size and To, to and from a JSON object. Write tags
 * the object with "$type" and emits the three fields in fixed order. Read takes them in any order
 * and lets JsonSerializer, with the shared options, parse each value.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

public class Zaltetor_DTOs_Directives_IgnoredDirectlyConverter : JsonConverter<IgnoredDirectly>
{
    public override IgnoredDirectly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Any token other than an opening brace throws a bare JsonException.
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
        // Matching is exact and case-sensitive; when a name repeats, the last value read wins.
        switch (propertyName)
        {
            case "Hash":
                hash = JsonSerializer.Deserialize<Hash>(ref reader, options);
                break;
            case "Size":
                size = JsonSerializer.Deserialize<long>(ref reader, options);
                break;
            case "To":
                to = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            default:
                reader.Skip();
                break;
        }
    }

        // Fields never seen stay default, so an object holding only "To" gives Size 0 and a
        // default Hash.
        return new IgnoredDirectly() { Hash = hash, Size = size, To = to };
    }
    
    public override void Write(Utf8JsonWriter writer, IgnoredDirectly value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "IgnoredDirectly");
        writer.WritePropertyName("Hash");
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName("Size");
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName("To");
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
