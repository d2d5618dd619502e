/*
 * Converts a BSAState to and from a flat JSON object holding ArchiveFlags, FileFlags, Magic and
 * Version. Read requires the reader to start on the object's opening brace, then loops over name
 * and value pairs and deserializes each value with the given options. Write emits a $type tag
 * followed by the four properties in one fixed order, so the IArchive converter can dispatch its
 * output back to this type.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.BSA.ArchiveStates;

namespace Zaltetor.DTOs.JsonConverters;

public class Zaltetor_DTOs_BSA_ArchiveStates_BSAStateConverter : JsonConverter<Zaltetor.DTOs.BSA.ArchiveStates.BSAState>
{
    public override Zaltetor.DTOs.BSA.ArchiveStates.BSAState Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        
        uint __ArchiveFlags = default;
        uint __FileFlags = default;
        string __Magic = default;
        // Every field starts at its default, so a missing ArchiveFlags, FileFlags or Version reads
        // as 0 and a missing Magic reads as null.
        uint __Version = default;
    
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }
    
            var propertyName = reader.GetString();
            // This Read moves from the name to its value token, which the Deserialize calls in the
            // switch then consume.
            reader.Read();
            switch (propertyName)
            {
                case "ArchiveFlags":
                    __ArchiveFlags = JsonSerializer.Deserialize<uint>(ref reader, options);
                    break;
                case "FileFlags":
                    __FileFlags = JsonSerializer.Deserialize<uint>(ref reader, options);
                    break;
                case "Magic":
                    __Magic = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "Version":
                    __Version = JsonSerializer.Deserialize<uint>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }
    
        return new Zaltetor.DTOs.BSA.ArchiveStates.BSAState
        {ArchiveFlags = __ArchiveFlags,FileFlags = __FileFlags,Magic = __Magic,Version = __Version};
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.BSA.ArchiveStates.BSAState value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "BSAState, Compression.BSA");
        // Property names are written literally, so a naming policy in options does not rename
        // them, and they keep matching the names Read looks for.
        writer.WritePropertyName("ArchiveFlags");
        JsonSerializer.Serialize(writer, value.ArchiveFlags, options);
        writer.WritePropertyName("FileFlags");
        JsonSerializer.Serialize(writer, value.FileFlags, options);
        writer.WritePropertyName("Magic");
        JsonSerializer.Serialize(writer, value.Magic, options);
        writer.WritePropertyName("Version");
        JsonSerializer.Serialize(writer, value.Version, options);
        
        writer.WriteEndObject();
    }
}
