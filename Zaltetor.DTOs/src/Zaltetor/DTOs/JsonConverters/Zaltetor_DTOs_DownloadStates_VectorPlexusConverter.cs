/*
 * Converts a VectorPlexus download state to and from a flat JSON object of ten properties that
 * describe the download and its listing. Read walks the object pair by pair, deserializes each
 * recognized value into a local with the caller's options, and skips the rest. Once the closing
 * brace is reached, it builds the state in a single object initializer. Write mirrors this,
 * emitting a $type tag and then the ten properties in the same fixed order.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.DownloadStates;

namespace Zaltetor.DTOs.JsonConverters;

public class Zaltetor_DTOs_DownloadStates_VectorPlexusConverter : JsonConverter<Zaltetor.DTOs.DownloadStates.VectorPlexus>
{
    public override Zaltetor.DTOs.DownloadStates.VectorPlexus Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        
        // Each local starts at its type's default, so absent strings and ImageURL end up null,
        // IPS4Mod ends up 0 and both flags end up false.
        string __Author = default;
        string __Description = default;
        Uri __ImageURL = default;
        string __IPS4File = default;
        // IPS4Mod is the only numeric field and is held as a long. IPS4File and IPS4Url stay plain
        // strings, while ImageURL is parsed as a Uri.
        long __IPS4Mod = default;
        string __IPS4Url = default;
        bool __IsAttachment = default;
        bool __IsNSFW = default;
        string __Name = default;
        string __Version = default;
    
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
            // Worked through: {"Name":"A","IPS4Mod":42,"Extra":[1,2]} sets Name to "A" and IPS4Mod
            // to 42, Skip passes over the whole Extra array, and the other eight fields keep their
            // defaults.
            switch (propertyName)
            {
                case "Author":
                    __Author = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "Description":
                    __Description = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "ImageURL":
                    __ImageURL = JsonSerializer.Deserialize<Uri>(ref reader, options);
                    break;
                case "IPS4File":
                    __IPS4File = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "IPS4Mod":
                    __IPS4Mod = JsonSerializer.Deserialize<long>(ref reader, options);
                    break;
                case "IPS4Url":
                    __IPS4Url = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                // IsAttachment and IsNSFW must be JSON true or false; a quoted "true" does not
                // read as a bool.
                case "IsAttachment":
                    __IsAttachment = JsonSerializer.Deserialize<bool>(ref reader, options);
                    break;
                case "IsNSFW":
                    __IsNSFW = JsonSerializer.Deserialize<bool>(ref reader, options);
                    break;
                case "Name":
                    __Name = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "Version":
                    __Version = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }
    
        // Every field comes from the loop's locals, so a property given twice in the JSON
        // contributes only its last value.
        return new Zaltetor.DTOs.DownloadStates.VectorPlexus
        {Author = __Author,Description = __Description,ImageURL = __ImageURL,IPS4File = __IPS4File,IPS4Mod = __IPS4Mod,IPS4Url = __IPS4Url,IsAttachment = __IsAttachment,IsNSFW = __IsNSFW,Name = __Name,Version = __Version};
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.DownloadStates.VectorPlexus value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // The tag is written first, but Read skips it. Each following name is written literally,
        // so a naming policy in options cannot rename it away from what Read matches.
        writer.WriteString("$type", "VectorPlexusOAuthDownloader+State, Zaltetor.Lib");
        writer.WritePropertyName("Author");
        JsonSerializer.Serialize(writer, value.Author, options);
        writer.WritePropertyName("Description");
        JsonSerializer.Serialize(writer, value.Description, options);
        writer.WritePropertyName("ImageURL");
        JsonSerializer.Serialize(writer, value.ImageURL, options);
        writer.WritePropertyName("IPS4File");
        JsonSerializer.Serialize(writer, value.IPS4File, options);
        writer.WritePropertyName("IPS4Mod");
        JsonSerializer.Serialize(writer, value.IPS4Mod, options);
        writer.WritePropertyName("IPS4Url");
        JsonSerializer.Serialize(writer, value.IPS4Url, options);
        writer.WritePropertyName("IsAttachment");
        JsonSerializer.Serialize(writer, value.IsAttachment, options);
        writer.WritePropertyName("IsNSFW");
        JsonSerializer.Serialize(writer, value.IsNSFW, options);
        writer.WritePropertyName("Name");
        JsonSerializer.Serialize(writer, value.Name, options);
        writer.WritePropertyName("Version");
        JsonSerializer.Serialize(writer, value.Version, options);
        
        writer.WriteEndObject();
    }
}
