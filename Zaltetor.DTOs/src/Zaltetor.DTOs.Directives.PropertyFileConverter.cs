/*
 * Serializes PropertyFile directives to a JSON object and reads them back. Write emits "$type" set
 * to "PropertyFile" followed by Hash, Size, SourceDataID and To. Read loops over properties until
 * the closing brace, deserializing each known one with the caller's options and skipping the rest.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.Paths;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;

public class Zaltetor_DTOs_Directives_PropertyFileConverter : JsonConverter<PropertyFile>
{
    public override PropertyFile Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        
        // Read starts on the opening brace; any other token throws JsonException.
        if(reader.TokenType != JsonTokenType.StartObject)
            throw new JsonException();
            

            // Defaults cover absent keys: an object holding only "To" leaves Hash default, Size 0
            // and SourceDataID default.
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
            var property = reader.GetString()!;
            reader.Read();
            switch(property)
            {
        case "Hash":
            Hash_temp = JsonSerializer.Deserialize<Hash>(ref reader, options);
            break;
        case "Size":
            // Size is read as a long, so a fractional or out-of-range number makes Deserialize
            // throw.
            Size_temp = JsonSerializer.Deserialize<long>(ref reader, options);
            break;
        case "SourceDataID":
            SourceDataID_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
        case "To":
            To_temp = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
            break;
            default:
                // Skip passes over the whole value, nested objects included, so an unknown key
                // such as "$type" leaves the reader placed for the next name.
                reader.Skip();
                break;
        }
        }
        return new Zaltetor.DTOs.Directives.PropertyFile()
        {
            Hash = Hash_temp,
            Size = Size_temp,
            SourceDataID = SourceDataID_temp,
            To = To_temp,
        };
    }

    public override void Write(
        Utf8JsonWriter writer,
        PropertyFile value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "PropertyFile");
        writer.WritePropertyName(nameof(value.Hash));
        // Each value goes through JsonSerializer with the same options, so converters registered
        // there for Hash and RelativePath shape the output.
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
