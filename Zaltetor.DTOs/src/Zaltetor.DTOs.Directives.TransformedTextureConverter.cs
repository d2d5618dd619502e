/*
 * Converts TransformedTexture directives between objects and JSON objects. Write leads with
 * "$type" set to "TransformedTexture" and then writes ArchiveHashPath, Hash, ImageState, Size and
 * To. Read gathers those five in any order, delegating each value, including the nested
 * ImageState, to JsonSerializer with the same options, and builds the directive once the object
 * closes.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.Paths;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.DTOs.Texture;

public class Zaltetor_DTOs_Directives_TransformedTextureConverter : JsonConverter<TransformedTexture>
{
    public override TransformedTexture Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        
        // A non-object token at entry, null included, throws JsonException.
        if(reader.TokenType != JsonTokenType.StartObject)
            throw new JsonException();
            

            // Unset fields fall back to defaults; ImageState keeps default(ImageState) when its
            // key is absent.
            HashRelativePath ArchiveHashPath_temp = default(HashRelativePath);
        Hash Hash_temp = default(Hash);
        ImageState ImageState_temp = default(ImageState);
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
            // The ! only silences the nullable warning; it adds no check on the token.
            var property = reader.GetString()!;
            reader.Read();
            switch(property)
            {
        case "ArchiveHashPath":
            ArchiveHashPath_temp = JsonSerializer.Deserialize<HashRelativePath>(ref reader, options);
            break;
        case "Hash":
            Hash_temp = JsonSerializer.Deserialize<Hash>(ref reader, options);
            break;
        case "ImageState":
            // ImageState is read through whatever handling the options supply for that type, so
            // its shape is decided there, not by this converter.
            ImageState_temp = JsonSerializer.Deserialize<ImageState>(ref reader, options);
            break;
        case "Size":
            Size_temp = JsonSerializer.Deserialize<long>(ref reader, options);
            break;
        case "To":
            To_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
            default:
                // Keys not listed, such as "$type", are skipped along with their value.
                reader.Skip();
                break;
        }
        }
        return new Zaltetor.DTOs.Directives.TransformedTexture()
        {
            ArchiveHashPath = ArchiveHashPath_temp,
            Hash = Hash_temp,
            ImageState = ImageState_temp,
            Size = Size_temp,
            To = To_temp,
        };
    }

    public override void Write(
        Utf8JsonWriter writer,
        TransformedTexture value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "TransformedTexture");
// Output keys come from nameof and must keep matching the literals in Read's switch for a round
// trip to restore every field.
writer.WritePropertyName(nameof(value.ArchiveHashPath));
        JsonSerializer.Serialize(writer, value.ArchiveHashPath, options);
        writer.WritePropertyName(nameof(value.Hash));
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName(nameof(value.ImageState));
        JsonSerializer.Serialize(writer, value.ImageState, options);
        writer.WritePropertyName(nameof(value.Size));
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName(nameof(value.To));
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
