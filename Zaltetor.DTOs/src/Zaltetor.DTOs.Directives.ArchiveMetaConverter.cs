/*
 * Converts ArchiveMeta to and from a JSON object by hand. Write emits a "$type" tag and then Hash,
 * Size, SourceDataID and To in that order. Read walks the object's properties in any order and
 * hands each value to JsonSerializer with the same options, so the converters registered for Hash
 * and RelativePath do the nested work. It builds the result once the loop ends.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

public class Zaltetor_DTOs_Directives_ArchiveMetaConverter : JsonConverter<ArchiveMeta>
{
    public override ArchiveMeta Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Read must start on the object's opening brace; an array or scalar here throws at once.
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

        // Each loop pass starts on a property name; the next Read moves onto its value, which the
        // matching case must consume fully.
        string propertyName = reader.GetString()!;
        reader.Read();
        // Names match exactly and case-sensitively, so "size" falls to default, is skipped and
        // leaves Size at 0; a repeated name overwrites the earlier value.
        switch (propertyName)
        {
            case "Hash":
                hash = JsonSerializer.Deserialize<Hash>(ref reader, options);
                break;
            case "Size":
                size = JsonSerializer.Deserialize<long>(ref reader, options);
                break;
            case "SourceDataID":
                sourceDataId = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            case "To":
                to = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            default:
                // Skip steps over the whole value, nested objects included; this is how the
                // "$type" tag that Write emits is ignored on the way back in.
                reader.Skip();
                break;
        }
    }

        // Any property absent from the JSON keeps its default here, e.g. {} yields Size 0 and a
        // default Hash and paths.
        return new ArchiveMeta() { Hash = hash, Size = size, SourceDataID = sourceDataId, To = to };
    }
    
    public override void Write(Utf8JsonWriter writer, ArchiveMeta value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "ArchiveMeta");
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
