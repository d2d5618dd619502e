using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.BSA.FileStates;

namespace Zaltetor.DTOs.JsonConverters;

/// <summary>
/// Reads a file state of any kind by its "$type" tag and writes it through the converter of its
/// concrete type.
/// </summary>
public class Zaltetor_DTOs_BSA_FileStates_AFileConverter : JsonConverter<AFile>
{
    public override AFile Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Peeks at the tag on a copy, so the concrete converter starts at the opening brace.
        var localReader = reader;
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        localReader.Read();
        if (localReader.GetString() != "$type")
            throw new JsonException();
        localReader.Read();
        var typeString = localReader.GetString();
        switch (typeString)
        {
            case "BSAFileState, Compression.BSA":
            case "BSAFileState":
                return JsonSerializer.Deserialize<BSAFile>(ref reader, options);
            default:
                throw new JsonException($"No Type dispatch for {typeString}");
        }
    }

    public override void Write(Utf8JsonWriter writer, AFile value, JsonSerializerOptions options)
    {
        switch (value)
        {
            case BSAFile v:
                JsonSerializer.Serialize(writer, v, options);
                break;
        }
    }
}
