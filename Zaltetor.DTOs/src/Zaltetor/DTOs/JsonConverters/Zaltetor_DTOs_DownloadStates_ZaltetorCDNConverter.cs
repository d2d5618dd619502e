/*
 * Reads and writes a ZaltetorCDN state as a JSON object whose only property is Url. Read takes
 * each property in turn, keeps Url and skips every other value, so the $type tag that Write adds
 * is ignored when reading back. Write emits that tag and then Url, serialized with the caller's
 * options.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.DownloadStates;

namespace Zaltetor.DTOs.JsonConverters;

/// <summary>
/// Converter for a Zaltetor CDN download state, tagged with the nested type name older versions
/// expect.
/// </summary>
public class Zaltetor_DTOs_DownloadStates_ZaltetorCDNConverter : JsonConverter<Zaltetor.DTOs.DownloadStates.ZaltetorCDN>
{
    public override Zaltetor.DTOs.DownloadStates.ZaltetorCDN Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        
        // With no Url property, the state is built with a null Url rather than failing.
        Uri __Url = default;
    
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }
    
            // GetString yields the property name here because the preceding Read stopped on a name
            // token, not on a value.
            var propertyName = reader.GetString();
            reader.Read();
            switch (propertyName)
            {
                case "Url":
                    __Url = JsonSerializer.Deserialize<Uri>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }
    
        return new Zaltetor.DTOs.DownloadStates.ZaltetorCDN
        {Url = __Url};
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.DownloadStates.ZaltetorCDN value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "ZaltetorCDNDownloader+State, Zaltetor.Lib");
        writer.WritePropertyName("Url");
        JsonSerializer.Serialize(writer, value.Url, options);
        
        writer.WriteEndObject();
    }
}
