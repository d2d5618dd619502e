/*
 * Reads and writes the IArchive interface by handing off to the concrete archive state types. Read
 * peeks at the object's first property, which must be $type, to pick BA2State, BSAState or
 * TES3State, and then deserializes the whole object as that type. Write dispatches on the value's
 * runtime type. ConfigureServices registers this converter alongside the three concrete ones.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Zaltetor.DTOs.BSA.ArchiveStates;

namespace Zaltetor.DTOs.JsonConverters;

public class Zaltetor_DTOs_BSA_ArchiveStates_IArchiveConverter : JsonConverter<Zaltetor.DTOs.BSA.ArchiveStates.IArchive>
{
    /// <summary>
    /// All four share the JsonConverter service type, so resolving IEnumerable&lt;JsonConverter&gt;
    /// returns all of them, while resolving a single JsonConverter returns the last one registered,
    /// this converter.
    /// </summary>
    public static void ConfigureServices(IServiceCollection services)
    {
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_BSA_ArchiveStates_BA2StateConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_BSA_ArchiveStates_BSAStateConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_BSA_ArchiveStates_TES3StateConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_BSA_ArchiveStates_IArchiveConverter>();
    }
    
    
    public override Zaltetor.DTOs.BSA.ArchiveStates.IArchive Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Utf8JsonReader is a struct, so this copy can advance to the tag while reader stays on
        // the opening brace for the concrete deserializer.
        var localReader = reader;
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }
        localReader.Read();
        var propertyName = localReader.GetString();
        // The tag must come first: {"Version":1,"$type":"BA2State"} is rejected even though its
        // tag is valid.
        if (propertyName != "$type")
            throw new JsonException();
        localReader.Read();
        var typeString = localReader.GetString();
        // Each name is accepted with or without the ", Compression.BSA" suffix. This covers the
        // suffixed tags that the BA2State and BSAState writers emit and the bare tag from
        // TES3State.
        switch (typeString)
        {
            case "BA2State, Compression.BSA":
                return JsonSerializer.Deserialize<Zaltetor.DTOs.BSA.ArchiveStates.BA2State>(ref reader, options);
            case "BA2State":
                return JsonSerializer.Deserialize<Zaltetor.DTOs.BSA.ArchiveStates.BA2State>(ref reader, options);
            case "BSAState, Compression.BSA":
                return JsonSerializer.Deserialize<Zaltetor.DTOs.BSA.ArchiveStates.BSAState>(ref reader, options);
            case "BSAState":
                return JsonSerializer.Deserialize<Zaltetor.DTOs.BSA.ArchiveStates.BSAState>(ref reader, options);
            case "TES3State":
                return JsonSerializer.Deserialize<Zaltetor.DTOs.BSA.ArchiveStates.TES3State>(ref reader, options);
            case "TES3State, Compression.BSA":
                return JsonSerializer.Deserialize<Zaltetor.DTOs.BSA.ArchiveStates.TES3State>(ref reader, options);
            default:
                throw new JsonException($"No Type dispatch for {typeString}");
        }
    }

    public override void Write(Utf8JsonWriter writer, Zaltetor.DTOs.BSA.ArchiveStates.IArchive value, JsonSerializerOptions options)
    {
        switch (value)
        {
            case Zaltetor.DTOs.BSA.ArchiveStates.BA2State v:
                JsonSerializer.Serialize(writer, v, options);
                break;
            case Zaltetor.DTOs.BSA.ArchiveStates.BSAState v:
                JsonSerializer.Serialize(writer, v, options);
                break;
            case Zaltetor.DTOs.BSA.ArchiveStates.TES3State v:
                JsonSerializer.Serialize(writer, v, options);
                break;
        }
    }
}
