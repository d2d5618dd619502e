/*
 * Converts MergedPatch, carrying Hash, PatchID, Size, Sources and To, to and from a JSON object.
 * Read walks property names in any order, passes each value to JsonSerializer under the caller's
 * options and builds the result after the loop. Write emits a "$type" tag and then the five fields
 * in fixed order.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

public class Zaltetor_DTOs_Directives_MergedPatchConverter : JsonConverter<MergedPatch>
{
    public override MergedPatch Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();

        Hash hash = default;
        RelativePath patchId = default;
        long size = default;
        // Starts null and stays null if "Sources" is absent or JSON null; the null-forgiving
        // operator below does not change that.
        SourcePatch[]? sources = null;
        RelativePath to = default;

    while(reader.Read())
    {
        if (reader.TokenType == JsonTokenType.EndObject)
        {
            reader.Read();
            break;
        }

        string propertyName = reader.GetString()!;
        reader.Read();
        switch (propertyName)
        {
            case "Hash":
                hash = JsonSerializer.Deserialize<Hash>(ref reader, options);
                break;
            case "PatchID":
                patchId = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            case "Size":
                size = JsonSerializer.Deserialize<long>(ref reader, options);
                break;
            case "Sources":
                // Each element is read as SourcePatch through whatever converter the options hold
                // for it.
                sources = JsonSerializer.Deserialize<SourcePatch[]>(ref reader, options);
                break;
            case "To":
                to = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            default:
                reader.Skip();
                break;
        }
    }

        return new MergedPatch() { Hash = hash, PatchID = patchId, Size = size, Sources = sources!, To = to };
    }
    
    public override void Write(Utf8JsonWriter writer, MergedPatch value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // The tag written here carries a second comma-separated part, "Zaltetor.Lib", after the
        // type name; Read skips "$type" entirely, so the tag's text does not affect reading here.
        writer.WriteString("$type", "MergedPatch, Zaltetor.Lib");
        writer.WritePropertyName("Hash");
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName("PatchID");
        JsonSerializer.Serialize(writer, value.PatchID, options);
        writer.WritePropertyName("Size");
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName("Sources");
        JsonSerializer.Serialize(writer, value.Sources, options);
        writer.WritePropertyName("To");
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
