/*
 * Reads and writes InlineFile as a JSON object holding Hash, Size, SourceDataID and To, preceded
 * on output by a "$type": "InlineFile" tag. Read loops over the properties, dispatches on each
 * name and hands the value to JsonSerializer with the same options. Unmatched names, the tag among
 * them, are skipped.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

public class Zaltetor_DTOs_Directives_InlineFileConverter : JsonConverter<InlineFile>
{
    public override InlineFile Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();

        Hash hash = default;
        long size = default;
        RelativePath sourceDataId = default;
        RelativePath to = default;

    while(reader.Read())
    {
        if (reader.TokenType == JsonTokenType.EndObject)
        {
            reader.Read();
            break;
        }

        string propertyName = reader.GetString()!;
        // This Read moves from the name to its value, which each case below must consume fully
        // before the loop reads again.
        reader.Read();
        switch (propertyName)
        {
            case "Hash":
                hash = JsonSerializer.Deserialize<Hash>(ref reader, options);
                break;
            case "Size":
                size = JsonSerializer.Deserialize<long>(ref reader, options);
                break;
            case "SourceDataID":
                // SourceDataID is parsed as a RelativePath through the same options-driven path as
                // To.
                sourceDataId = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            case "To":
                to = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            default:
                reader.Skip();
                break;
        }
    }

        return new InlineFile() { Hash = hash, Size = size, SourceDataID = sourceDataId, To = to };
    }
    
    public override void Write(Utf8JsonWriter writer, InlineFile value, JsonSerializerOptions options)
    {
        // Write always emits every field, default ones included, so Read sees each name once per
        // object.
        writer.WriteStartObject();
        writer.WriteString("$type", "InlineFile");
        writer.WritePropertyName("Hash");
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName("Size");
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName("SourceDataID");
        JsonSerializer.Serialize(writer, value.SourceDataID, options);
        writer.WritePropertyName("To");
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
