/*
 * Maps RemappedInlineFile directives to and from JSON objects with the same keys as PropertyFile.
 * Write emits "$type" set to "RemappedInlineFile", then Hash, Size, SourceDataID and To. Read
 * collects those four in any order and ignores "$type", so the type produced depends only on which
 * converter is invoked.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.Paths;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;

public class Zaltetor_DTOs_Directives_RemappedInlineFileConverter : JsonConverter<RemappedInlineFile>
{
    public override RemappedInlineFile Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        
        // Input must begin at an opening brace or JsonException is thrown.
        if(reader.TokenType != JsonTokenType.StartObject)
            throw new JsonException();
            

            // Absent keys keep these defaults; for duplicates the last occurrence wins, e.g. Size
            // 3 then Size 9 yields 9.
            Hash Hash_temp = default(Hash);
        long Size_temp = default(long);
        RelativePath SourceDataID_temp = default(RelativePath);
        RelativePath To_temp = default(RelativePath);
        while(true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }
            // GetString gives the property name; the next Read advances to the value token that
            // Deserialize then consumes.
            var property = reader.GetString()!;
            reader.Read();
            switch(property)
            {
        case "Hash":
            Hash_temp = JsonSerializer.Deserialize<Hash>(ref reader, options);
            break;
        case "Size":
            Size_temp = JsonSerializer.Deserialize<long>(ref reader, options);
            break;
        case "SourceDataID":
            SourceDataID_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
        case "To":
            To_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
            default:
                // Skipped values include "$type" and any nested object or array under an unknown
                // key.
                reader.Skip();
                break;
        }
        }
        return new Zaltetor.DTOs.Directives.RemappedInlineFile()
        {
            Hash = Hash_temp,
            Size = Size_temp,
            SourceDataID = SourceDataID_temp,
            To = To_temp,
        };
    }

    public override void Write(
        Utf8JsonWriter writer,
        RemappedInlineFile value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // The marker is written first and is the only part of the output that differs from
        // PropertyFile's.
        writer.WriteString("$type", "RemappedInlineFile");
        writer.WritePropertyName(nameof(value.Hash));
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName(nameof(value.Size));
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName(nameof(value.SourceDataID));
        JsonSerializer.Serialize(writer, value.SourceDataID, options);
        writer.WritePropertyName(nameof(value.To));
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
