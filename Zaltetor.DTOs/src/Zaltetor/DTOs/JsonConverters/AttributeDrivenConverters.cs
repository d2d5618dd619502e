/*
 * Converts each download-state class to and from a flat JSON object, with one JsonConverter per
 * class. Each Read expects the reader on a StartObject token. It walks the property/value pairs
 * into locals seeded with defaults, skips names it does not recognise, and builds the object once
 * it reaches the closing brace. Each Write emits a "$type" discriminator first, then every
 * property in the order Read matches them, passing values to JsonSerializer with the same options.
 * Read never looks at "$type", so whatever string Write put there is skipped on the way back in.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltetor.DTOs.DownloadStates;
using Zaltetor.Paths;

namespace Zaltetor.DTOs.JsonConverters;

/// <summary>
/// Converter for Bethesda; its "$type" string is the same as the class's JsonName.
/// </summary>
public class Zaltetor_DTOs_DownloadStates_BethesdaConverter : JsonConverter<Bethesda>
{
    public override Bethesda Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // The caller must position the reader on the object's opening brace; any other token,
        // including a JSON null, throws JsonException.
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();
        var _BranchId = default(long);
        var _ContentId = default(string);
        // Seeded with Morrowind, matching the class initializer, so a document without "Game"
        // yields the same value as a freshly constructed Bethesda.
        var _Game = Game.Morrowind;
        var _IsCCMod = default(bool);
        var _Name = default(string);
        var _ProductId = default(long);
        while (true)
        {
            // Each pass advances to the next token, which is either a property name or this
            // object's closing brace.
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                // Reads once more past the closing brace before leaving, so the reader ends on the
                // token after this object rather than on EndObject.
                reader.Read();
                break;
            }

            // The current token is a property name; the following Read moves onto its value, which
            // the matching case then consumes.
            var propName = reader.GetString();
            reader.Read();
            switch (propName)
            {
                // Names match case-sensitively, and a repeated name overwrites the earlier value,
                // so the last occurrence wins.
                case "BranchId":
                    _BranchId = JsonSerializer.Deserialize<long>(ref reader, options);
                    break;
                case "ContentId":
                    _ContentId = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "Game":
                    _Game = JsonSerializer.Deserialize<Game>(ref reader, options);
                    break;
                case "IsCCMod":
                    _IsCCMod = JsonSerializer.Deserialize<bool>(ref reader, options);
                    break;
                case "Name":
                    _Name = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "ProductId":
                    _ProductId = JsonSerializer.Deserialize<long>(ref reader, options);
                    break;
                // Any unmatched name, including the "$type" that Write emits, has its whole value
                // skipped, nested objects or arrays included.
                default:
                    reader.Skip();
                    break;
            }
        }

        // Properties absent from the JSON keep their seeds: {"$type":"Bethesda","BranchId":5}
        // gives BranchId 5, ProductId 0, IsCCMod false, null ContentId and Name, and Game
        // Morrowind.
        return new DownloadStates.Bethesda
        {
            BranchId = _BranchId,
            ContentId = _ContentId,
            Game = _Game,
            IsCCMod = _IsCCMod,
            Name = _Name,
            ProductId = _ProductId,
        };
    }

    public override void Write(Utf8JsonWriter writer, Bethesda value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // The discriminator goes first; all six properties follow even when a string is null, so
        // Read meets every name.
        writer.WriteString("$type", "Bethesda");
        writer.WritePropertyName("BranchId");
        // Each value goes through JsonSerializer with the caller's options, so converters
        // registered there for types such as Game apply.
        JsonSerializer.Serialize(writer, value.BranchId, options);
        writer.WritePropertyName("ContentId");
        JsonSerializer.Serialize(writer, value.ContentId, options);
        writer.WritePropertyName("Game");
        JsonSerializer.Serialize(writer, value.Game, options);
        writer.WritePropertyName("IsCCMod");
        JsonSerializer.Serialize(writer, value.IsCCMod, options);
        writer.WritePropertyName("Name");
        JsonSerializer.Serialize(writer, value.Name, options);
        writer.WritePropertyName("ProductId");
        JsonSerializer.Serialize(writer, value.ProductId, options);
        writer.WriteEndObject();
    }
}
/// <summary>
/// Converter for the memberless DeprecatedLoversLab; reading accepts any object, and writing
/// produces one holding only "$type".
/// </summary>
public class Zaltetor_DTOs_DownloadStates_DeprecatedLoversLabConverter : JsonConverter<DeprecatedLoversLab>
{
    public override DeprecatedLoversLab Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();

        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }

            var propName = reader.GetString();
            reader.Read();
            // The switch has only a default branch, so every property's value is skipped and none
            // of them affects the result.
            switch (propName)
            {
                default:
                    reader.Skip();
                    break;
            }
        }

        return new DeprecatedLoversLab();
    }

    public override void Write(Utf8JsonWriter writer, DeprecatedLoversLab value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // Writes the same string that the class's JsonName carries.
        writer.WriteString("$type", "LoversLabDownloader, Zaltetor.Lib");
        writer.WriteEndObject();
    }
}
/// <summary>
/// Converter for GameFileSource; Read matches the same four property names that Write emits.
/// </summary>
public class Zaltetor_DTOs_DownloadStates_GameFileSourceConverter : JsonConverter<GameFileSource>
{
    public override GameFileSource Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();
        var _Game = Game.Morrowind;
        var _GameFile = default(RelativePath);
        var _GameVersion = default(string);
        // Hash is seeded with its type's default, so an object lacking "Hash" produces that
        // default instead of throwing.
        var _Hash = default(Zaltetor.Hashing.xxHash64.Hash);
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }

            var propName = reader.GetString();
            reader.Read();
            switch (propName)
            {
                case "Game":
                    _Game = JsonSerializer.Deserialize<Game>(ref reader, options);
                    break;
                case "GameFile":
                    _GameFile = JsonSerializer.Deserialize<RelativePath>(ref reader, options);
                    break;
                // GameVersion may be JSON null; it then deserializes to a null string and is
                // written back as null.
                case "GameVersion":
                    _GameVersion = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "Hash":
                    _Hash = JsonSerializer.Deserialize<Zaltetor.Hashing.xxHash64.Hash>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }

        return new DownloadStates.GameFileSource
        {
            Game = _Game,
            GameFile = _GameFile,
            GameVersion = _GameVersion,
            Hash = _Hash,
        };
    }

    public override void Write(Utf8JsonWriter writer, GameFileSource value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "GameFileSourceDownloader, Zaltetor.Lib");
        writer.WritePropertyName("Game");
        JsonSerializer.Serialize(writer, value.Game, options);
        writer.WritePropertyName("GameFile");
        JsonSerializer.Serialize(writer, value.GameFile, options);
        writer.WritePropertyName("GameVersion");
        JsonSerializer.Serialize(writer, value.GameVersion, options);
        writer.WritePropertyName("Hash");
        JsonSerializer.Serialize(writer, value.Hash, options);
        writer.WriteEndObject();
    }
}
/// <summary>
/// Converter for GoogleDrive: a single Id string, which is null when absent from the JSON.
/// </summary>
public class Zaltetor_DTOs_DownloadStates_GoogleDriveConverter : JsonConverter<GoogleDrive>
{
    public override GoogleDrive Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();
        var _Id = default(string);
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }

            var propName = reader.GetString();
            reader.Read();
            switch (propName)
            {
                case "Id":
                    _Id = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }

        return new DownloadStates.GoogleDrive
        {
            Id = _Id,
        };
    }

    public override void Write(Utf8JsonWriter writer, GoogleDrive value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString("$type", "GoogleDriveDownloader, Zaltetor.Lib");
        writer.WritePropertyName("Id");
        JsonSerializer.Serialize(writer, value.Id, options);
        writer.WriteEndObject();
    }
}
/// <summary>
/// Converter for Http; Headers is nullable, and Url stays null when the property is missing.
/// </summary>
public class Zaltetor_DTOs_DownloadStates_HttpConverter : JsonConverter<Http>
{
    public override Http Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();
        var _Headers = default(string[]?);
        var _Url = default(Uri);
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }

            var propName = reader.GetString();
            reader.Read();
            switch (propName)
            {
                case "Headers":
                    // Deserialized as a string array, so the JSON value must be an array of
                    // strings or null.
                    _Headers = JsonSerializer.Deserialize<string[]?>(ref reader, options);
                    break;
                case "Url":
                    _Url = JsonSerializer.Deserialize<Uri>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }

        return new DownloadStates.Http
        {
            Headers = _Headers,
            Url = _Url,
        };
    }

    public override void Write(Utf8JsonWriter writer, Http value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // Headers is always written, as null when the array is null, and Url follows it.
        writer.WriteString("$type", "HttpDownloader, Zaltetor.Lib");
        writer.WritePropertyName("Headers");
        JsonSerializer.Serialize(writer, value.Headers, options);
        writer.WritePropertyName("Url");
        JsonSerializer.Serialize(writer, value.Url, options);
        writer.WriteEndObject();
    }
}
/// <summary>
/// Converter for Manual: Prompt and Url, each left null when absent.
/// </summary>
public class Zaltetor_DTOs_DownloadStates_ManualConverter : JsonConverter<Manual>
{
    public override Manual Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject) throw new JsonException();
        var _Prompt = default(string);
        var _Url = default(Uri);
        while (true)
        {
            reader.Read();
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                reader.Read();
                break;
            }

            var propName = reader.GetString();
            reader.Read();
            switch (propName)
            {
                case "Prompt":
                    _Prompt = JsonSerializer.Deserialize<string>(ref reader, options);
                    break;
                case "Url":
                    _Url = JsonSerializer.Deserialize<Uri>(ref reader, options);
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }

        return new DownloadStates.Manual
        {
            Prompt = _Prompt,
            Url = _Url,
        };
    }

    public override void Write(Utf8JsonWriter writer, Manual value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        // Read skips this value, so reading a Manual back does not depend on the discriminator
        // string.
        writer.WriteString("$type", "ManualDownloader, Zaltetor.Lib");
        writer.WritePropertyName("Prompt");
        JsonSerializer.Serialize(writer, value.Prompt, options);
        writer.WritePropertyName("Url");
        JsonSerializer.Serialize(writer, value.Url, options);
        writer.WriteEndObject();
    }
}
