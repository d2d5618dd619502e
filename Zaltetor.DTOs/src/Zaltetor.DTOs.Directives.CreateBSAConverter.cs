/*
 * Reads and writes CreateBSA as a JSON object with a "$type" tag followed by FileStates, Hash,
 * Size, State, TempID and To. Read loops over property names and passes each value to
 * JsonSerializer with the caller's options, then assembles the object when the loop ends. Unlike
 * the scalar fields, FileStates and State start as null and stay null if their properties are
 * missing.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.BSA.ArchiveStates;
using Zaltetor.DTOs.BSA.FileStates;
using Zaltetor.DTOs.Directives;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

public class Zaltetor_DTOs_Directives_CreateBSAConverter : JsonConverter<CreateBSA>
{
    public override CreateBSA Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();

        AFile[]? fileStates = null;
        Hash hash = default;
        long size = default;
        IArchive? state = null;
        RelativePath tempId = default;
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
            case "FileStates":
                // Each element goes through whatever converter the options hold for AFile; a JSON
                // null here leaves fileStates null.
                fileStates = JsonSerializer.Deserialize<AFile[]>(ref reader, options);
                break;
            case "Hash":
                hash = JsonSerializer.Deserialize<Hash>(ref reader, options);
                break;
            case "Size":
                size = JsonSerializer.Deserialize<long>(ref reader, options);
                break;
            case "State":
                // IArchive is an interface, so the options must supply a converter or polymorphic
                // setup able to pick a concrete type, or the serializer cannot construct it.
                state = JsonSerializer.Deserialize<IArchive>(ref reader, options);
                break;
            case "TempID":
                tempId = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            case "To":
                to = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                break;
            default:
                reader.Skip();
                break;
        }
    }

        // The null-forgiving operators only silence the compiler: if FileStates or State never
        // appeared, the new CreateBSA carries null in them.
        return new CreateBSA() { FileStates = fileStates!, Hash = hash, Size = size, State = state!, TempID = tempId, To = to };
    }
    
    public override void Write(Utf8JsonWriter writer, CreateBSA value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // Property names are written literally, so a naming policy in options does not rename
        // them, and Read expects these same spellings.
        writer.WriteString("$type", "CreateBSA");
        writer.WritePropertyName("FileStates");
        JsonSerializer.Serialize(writer, value.FileStates, options);
        writer.WritePropertyName("Hash");
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WritePropertyName("Size");
        JsonSerializer.Serialize(writer, value.Size, options);
        writer.WritePropertyName("State");
        JsonSerializer.Serialize(writer, value.State, options);
        writer.WritePropertyName("TempID");
        JsonSerializer.Serialize(writer, value.TempID, options);
        writer.WritePropertyName("To");
        JsonSerializer.Serialize(writer, value.To, options);
        writer.WriteEndObject();
    }
}
