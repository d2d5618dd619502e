/*
 * Converts a TES3State to and from a flat JSON object of DataOffset, FileCount, HashOffset and
 * VersionNumber. Read loops over the object's properties, deserializes the four it knows with the
 * caller's options and skips the rest, then builds the state in one object initializer. Write
 * emits a $type tag and the same four properties in a fixed order.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.BSA.ArchiveStates;

namespace Zaltetor.DTOs.JsonConverters;

public class Zaltetor_DTOs_BSA_ArchiveStates_TES3StateConverter : JsonConverter<Zaltetor.DTOs.BSA.ArchiveStates.TES3State>
{
    public override Zaltetor.DTOs.BSA.ArchiveStates.TES3State Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        
        // DataOffset is held as a long while the other three are uint, so only DataOffset can take
        // a negative value. Absent properties stay at 0.
        long __DataOffset = default;
        uint __FileCount = default;
        uint __HashOffset = default;
        uint __VersionNumber = default;
    
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }
    
            var propertyName = reader.GetString();
            reader.Read();
            // Names are matched case-sensitively, so "fileCount" would be skipped and FileCount
            // left at 0.
            switch (propertyName)
            {
                case "DataOffset":
                    __DataOffset = JsonSerializer.Deserialize<long>(ref reader, options);
                    break;
                case "FileCount":
                    __FileCount = JsonSerializer.Deserialize<uint>(ref reader, options);
                    break;
                case "HashOffset":
                    __HashOffset = JsonSerializer.Deserialize<uint>(ref reader, options);
                    break;
                case "VersionNumber":
                    __VersionNumber = JsonSerializer.Deserialize<uint>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }
    
        return new Zaltetor.DTOs.BSA.ArchiveStates.TES3State
        {DataOffset = __DataOffset,FileCount = __FileCount,HashOffset = __HashOffset,VersionNumber = __VersionNumber};
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.BSA.ArchiveStates.TES3State value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // Unlike the BA2State and BSAState writers, this tag has no assembly suffix; the IArchive
        // converter accepts both forms for TES3State.
        writer.WriteString("$type", "TES3State");
        writer.WritePropertyName("DataOffset");
        JsonSerializer.Serialize(writer, value.DataOffset, options);
        writer.WritePropertyName("FileCount");
        JsonSerializer.Serialize(writer, value.FileCount, options);
        writer.WritePropertyName("HashOffset");
        JsonSerializer.Serialize(writer, value.HashOffset, options);
        writer.WritePropertyName("VersionNumber");
        JsonSerializer.Serialize(writer, value.VersionNumber, options);
        
        writer.WriteEndObject();
    }
}
