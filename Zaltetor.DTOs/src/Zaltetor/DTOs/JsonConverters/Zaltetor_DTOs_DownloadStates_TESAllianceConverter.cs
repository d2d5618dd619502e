/*
 * Converts a TESAlliance download state to and from a flat JSON object of FileID, FileName,
 * FullURL and IsAttachment. Read collects each known property into a local, skips anything else,
 * and builds the state once the object ends. Write emits a $type tag followed by the four
 * properties in a fixed order, with each value serialized using the caller's options.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.DownloadStates;

namespace Zaltetor.DTOs.JsonConverters;

public class Zaltetor_DTOs_DownloadStates_TESAllianceConverter : JsonConverter<Zaltetor.DTOs.DownloadStates.TESAlliance>
{
    public override Zaltetor.DTOs.DownloadStates.TESAlliance Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        
        string __FileID = default;
        string __FileName = default;
        // FileID and FileName stay strings, and only FullURL is read as a Uri. Absent properties
        // are left null, and IsAttachment is left false.
        Uri __FullURL = default;
        bool __IsAttachment = default;
    
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }
    
            var propertyName = reader.GetString();
            // After the name, this step lands on the value token, so each Deserialize call reads
            // exactly that one value.
            reader.Read();
            switch (propertyName)
            {
                case "FileID":
                    __FileID = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "FileName":
                    __FileName = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "FullURL":
                    __FullURL = JsonSerializer.Deserialize<Uri>(ref reader, options);
                    break;
                case "IsAttachment":
                    __IsAttachment = JsonSerializer.Deserialize<bool>(ref reader, options);
                    break;
                // The $type tag written below also lands here and is skipped.
                default:
                    reader.Skip();
                    break;
            }
        }
    
        return new Zaltetor.DTOs.DownloadStates.TESAlliance
        {FileID = __FileID,FileName = __FileName,FullURL = __FullURL,IsAttachment = __IsAttachment};
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.DownloadStates.TESAlliance value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "TESAllianceDownloader, Zaltetor.Lib");
        writer.WritePropertyName("FileID");
        // A null FileID or FileName is written as JSON null, which Read turns back into null.
        JsonSerializer.Serialize(writer, value.FileID, options);
        writer.WritePropertyName("FileName");
        JsonSerializer.Serialize(writer, value.FileName, options);
        writer.WritePropertyName("FullURL");
        JsonSerializer.Serialize(writer, value.FullURL, options);
        writer.WritePropertyName("IsAttachment");
        JsonSerializer.Serialize(writer, value.IsAttachment, options);
        
        writer.WriteEndObject();
    }
}
