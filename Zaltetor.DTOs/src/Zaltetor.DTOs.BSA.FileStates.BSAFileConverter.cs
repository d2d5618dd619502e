/*
 * Turns BSAFile objects into JSON objects and back for System.Text.Json. Write emits a "$type"
 * marker, then FlipCompression, Index and Path in that order; Read takes the properties in any
 * order and builds the object at the closing brace.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.Paths;
using Zaltetor.DTOs.BSA.FileStates;

public class Zaltetor_DTOs_BSA_FileStates_BSAFileConverter : JsonConverter<BSAFile>
{
    public override BSAFile Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        
        // The reader must start on the object's opening brace; null or any other token throws
        // JsonException.
        if(reader.TokenType != JsonTokenType.StartObject)
            throw new JsonException();
            

            // Fields start at their type's default, so a property missing from the JSON yields
            // false, 0 or default RelativePath.
            bool FlipCompression_temp = default(bool);
        int Index_temp = default(int);
        RelativePath Path_temp = default(RelativePath);
        while(true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }
            // Names match exactly and case-sensitively; a repeated name overwrites the earlier
            // value.
            var property = reader.GetString()!;
            reader.Read();
            switch(property)
            {
        case "FlipCompression":
            FlipCompression_temp = JsonSerializer.Deserialize<bool>(ref reader, options);
            break;
        case "Index":
            Index_temp = JsonSerializer.Deserialize<int>(ref reader, options);
            break;
        case "Path":
            Path_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
            default:
                // Unknown names, including the "$type" that Write emits, are skipped together with
                // their whole value.
                reader.Skip();
                break;
        }
        }
        return new Zaltetor.DTOs.BSA.FileStates.BSAFile()
        {
            FlipCompression = FlipCompression_temp,
            Index = Index_temp,
            Path = Path_temp,
        };
    }

    public override void Write(
        Utf8JsonWriter writer,
        BSAFile value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "BSAFileState, Compression.BSA");
        writer.WritePropertyName(nameof(value.FlipCompression));
        JsonSerializer.Serialize(writer, value.FlipCompression, options);
        writer.WritePropertyName(nameof(value.Index));
        JsonSerializer.Serialize(writer, value.Index, options);
        writer.WritePropertyName(nameof(value.Path));
        JsonSerializer.Serialize(writer, value.Path, options);
        writer.WriteEndObject();
    }
}
