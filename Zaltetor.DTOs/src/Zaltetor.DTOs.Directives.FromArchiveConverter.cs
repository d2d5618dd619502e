/*
 * Serializes FromArchive as a JSON object tagged "$type": "FromArchive" with ArchiveHashPath,
 * Hash, Size and To, and reads such an object back. Read accepts the properties in any order and
 * passes each value to JsonSerializer with the same options. HashRelativePath, Hash and
 * RelativePath therefore use whatever converters those options register.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

public class Zaltetor_DTOs_Directives_FromArchiveConverter : JsonConverter<FromArchive>
{
    public override FromArchive Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();

        HashRelativePath archiveHashPath = default;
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

        // GetString on a property-name token returns the name; the following Read lands on the
        // value.
        string propertyName = reader.GetString()!;
        reader.Read();
        switch (propertyName)
        {
            case "ArchiveHashPath":
                archiveHashPath = JsonSerializer.Deserialize<HashRelativePath>(ref reader, options);
                break;
            case "Hash":
                hash = JsonSerializer.Deserialize<Hash>(ref reader, options);
                break;
            case "Size":
                // Size is read as a 64-bit integer, so a fractional or out-of-range number makes
                // the deserializer throw.
                size = JsonSerializer.Deserialize<long>(ref reader, options);
                break;
            case "To":
                to = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            default:
                // Unknown names, the "$type" tag among them, are skipped whole, so extra fields do
                // not break reading.
                reader.Skip();
                break;
        }
    }

        // Missing properties keep defaults: an object holding only To gives Size 0 and a default
        // ArchiveHashPath and Hash.
        return new FromArchive() { ArchiveHashPath = archiveHashPath, Hash = hash, Size = size, To = to };
    }
    
    public override void Write(Utf8JsonWriter writer, FromArchive value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "FromArchive");
        writer.WritePropertyName("ArchiveHashPath");
        JsonSerializer.Serialize(writer, value.ArchiveHashPath, options);
        writer.WritePropertyName("Hash");
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName("Size");
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName("To");
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
