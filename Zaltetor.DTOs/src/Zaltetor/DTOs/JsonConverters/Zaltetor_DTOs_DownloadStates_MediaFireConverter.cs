/*
 * Converts a MediaFire download state to and from a JSON object whose only data is Url. Read keeps
 * the Url property, skips every other one and leaves Url null when it is absent. Write emits a
 * fixed $type tag before Url.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.DownloadStates;

namespace Zaltetor.DTOs.JsonConverters;

public class Zaltetor_DTOs_DownloadStates_MediaFireConverter : JsonConverter<Zaltetor.DTOs.DownloadStates.MediaFire>
{
    public override Zaltetor.DTOs.DownloadStates.MediaFire Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        
        Uri __Url = default;
    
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
            switch (propertyName)
            {
                case "Url":
                    // The string is turned into a Uri through the options, and a JSON null gives a
                    // null Url.
                    __Url = JsonSerializer.Deserialize<Uri>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }
    
        return new Zaltetor.DTOs.DownloadStates.MediaFire
        {Url = __Url};
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.DownloadStates.MediaFire value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // Read does not check this tag; on reading, it goes to Skip like any unknown property.
        writer.WriteString("$type", "MediaFireDownloader+State, Zaltetor.Lib");
        writer.WritePropertyName("Url");
        JsonSerializer.Serialize(writer, value.Url, options);
        
        writer.WriteEndObject();
    }
}
