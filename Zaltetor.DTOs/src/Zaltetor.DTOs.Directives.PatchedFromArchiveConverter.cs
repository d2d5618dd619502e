/*
 * Reads and writes PatchedFromArchive directives as JSON objects for System.Text.Json. Write puts
 * a "$type" of "PatchedFromArchive" first and then the six properties in a fixed order. Read walks
 * the object's properties in whatever order they arrive, hands each value to the serializer with
 * the same options, and assembles the directive only after the closing brace.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.Paths;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;

public class Zaltetor_DTOs_Directives_PatchedFromArchiveConverter : JsonConverter<PatchedFromArchive>
{
    public override PatchedFromArchive Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        
        // Anything other than an opening brace, a JSON null included, is rejected with
        // JsonException before any property is read.
        if(reader.TokenType != JsonTokenType.StartObject)
            throw new JsonException();
            

            // Missing properties stay at default, so an object with only "Size": 5 gives Size 5
            // and default hashes and paths.
            HashRelativePath ArchiveHashPath_temp = default(HashRelativePath);
        Hash FromHash_temp = default(Hash);
        Hash Hash_temp = default(Hash);
        RelativePath PatchID_temp = default(RelativePath);
        long Size_temp = default(long);
        RelativePath To_temp = default(RelativePath);
        while(true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }
            // The token here is taken to be a property name; the following Read moves onto its
            // value so Deserialize can consume it whole.
            var property = reader.GetString()!;
            reader.Read();
            switch(property)
            {
        case "ArchiveHashPath":
            ArchiveHashPath_temp = JsonSerializer.Deserialize<HashRelativePath>(ref reader, options);
            break;
        case "FromHash":
            FromHash_temp = JsonSerializer.Deserialize<Hash>(ref reader, options);
            break;
        case "Hash":
            Hash_temp = JsonSerializer.Deserialize<Hash>(ref reader, options);
            break;
        case "PatchID":
            PatchID_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
        case "Size":
            Size_temp = JsonSerializer.Deserialize<long>(ref reader, options);
            break;
        case "To":
            To_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
            default:
                // The "$type" marker from Write lands here and is ignored, so Read never checks
                // the discriminator.
                reader.Skip();
                break;
        }
        }
        return new Zaltetor.DTOs.Directives.PatchedFromArchive()
        {
            ArchiveHashPath = ArchiveHashPath_temp,
            FromHash = FromHash_temp,
            Hash = Hash_temp,
            PatchID = PatchID_temp,
            Size = Size_temp,
            To = To_temp,
        };
    }

    public override void Write(
        Utf8JsonWriter writer,
        PatchedFromArchive value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "PatchedFromArchive");
// Names come from nameof while Read matches string literals, so renaming a property changes the
// output key and Read no longer recognises it.
writer.WritePropertyName(nameof(value.ArchiveHashPath));
        JsonSerializer.Serialize(writer, value.ArchiveHashPath, options);
        writer.WritePropertyName(nameof(value.FromHash));
        JsonSerializer.Serialize(writer, value.FromHash, options);
        writer.WritePropertyName(nameof(value.Hash));
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName(nameof(value.PatchID));
        JsonSerializer.Serialize(writer, value.PatchID, options);
        writer.WritePropertyName(nameof(value.Size));
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName(nameof(value.To));
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
