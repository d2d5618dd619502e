/*
 * Converts a BA2State to and from a flat JSON object with the properties HasNameTable,
 * HeaderMagic, Type and Version. Read walks the object one property at a time and passes each
 * value to JsonSerializer with the caller's options, so converters registered there for string,
 * uint and the enum still apply. Write puts a $type tag first and then the four properties in a
 * fixed order.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.BSA.ArchiveStates;

namespace Zaltetor.DTOs.JsonConverters;

public class Zaltetor_DTOs_BSA_ArchiveStates_BA2StateConverter : JsonConverter<Zaltetor.DTOs.BSA.ArchiveStates.BA2State>
{
    public override Zaltetor.DTOs.BSA.ArchiveStates.BA2State Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        
        bool __HasNameTable = default;
        string __HeaderMagic = default;
        // Type starts at GNRL and the others at false, null and 0, so absent properties keep these
        // values: {"Version":1} reads as HasNameTable false, HeaderMagic null, Type GNRL, Version
        // 1.
        Zaltetor.DTOs.BSA.ArchiveStates.BA2EntryType __Type = BA2EntryType.GNRL;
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
            reader.Read();
            // Names must match exactly, including case. The $type tag and any unknown name go to
            // Skip, which also passes over a nested object or array value. A name seen twice keeps
            // its last value.
            switch (propertyName)
            {
                case "HasNameTable":
                    __HasNameTable = JsonSerializer.Deserialize<bool>(ref reader, options);
                    break;
                case "HeaderMagic":
                    __HeaderMagic = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "Type":
                    __Type = JsonSerializer.Deserialize<Zaltetor.DTOs.BSA.ArchiveStates.BA2EntryType>(ref reader, options);
                    break;
                case "Version":
                    __Version = JsonSerializer.Deserialize<uint>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }
    
        return new Zaltetor.DTOs.BSA.ArchiveStates.BA2State
        {HasNameTable = __HasNameTable,HeaderMagic = __HeaderMagic,Type = __Type,Version = __Version};
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.BSA.ArchiveStates.BA2State value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // Read in this converter ignores this tag; the IArchive converter reads it to choose
        // BA2State.
        writer.WriteString("$type", "BA2State, Compression.BSA");
        writer.WritePropertyName("HasNameTable");
        JsonSerializer.Serialize(writer, value.HasNameTable, options);
        writer.WritePropertyName("HeaderMagic");
        JsonSerializer.Serialize(writer, value.HeaderMagic, options);
        writer.WritePropertyName("Type");
        JsonSerializer.Serialize(writer, value.Type, options);
        writer.WritePropertyName("Version");
        JsonSerializer.Serialize(writer, value.Version, options);
        
        writer.WriteEndObject();
    }
}
