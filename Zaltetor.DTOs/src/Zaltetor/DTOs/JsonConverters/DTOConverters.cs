/*
 * Adds every JSON converter for the DTO types to a service collection, each as a singleton
 * JsonConverter, then a JsonSerializerOptions singleton that gathers them. Callers, such as the
 * example program, resolve the options and pass them to JsonSerializer; none of the converters act
 * until then. The options are built from whatever JsonConverter services the finished container
 * holds, so a converter added to the same collection after this call, but before the provider is
 * built, is picked up as well.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.DependencyInjection;

namespace Zaltetor.DTOs.JsonConverters;

/// <summary>
/// Registers every converter of this library as a JsonConverter service, and JsonSerializerOptions
/// that hold them all.
/// </summary>
public static class DTOConverters
{
    public static IServiceCollection AddDTOConverters(this IServiceCollection services)
    {
        // The archive-state converter is registered through its own ConfigureServices instead of a
        // single AddSingleton line like the others.
        Zaltetor_DTOs_BSA_ArchiveStates_IArchiveConverter.ConfigureServices(services);
        // Order matters: the options list converters in registration order, and the serializer
        // uses the first one that can convert a type. A JsonConverter<AFile> by default claims
        // only AFile itself, so when it deserializes a BSAFile, that value still reaches the
        // BSAFile converter registered next.
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_BSA_FileStates_AFileConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_BSA_FileStates_BSAFileConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_BethesdaConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_DeprecatedLoversLabConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_GameFileSourceConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_GoogleDriveConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_HttpConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_ManualConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_MediaFireConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_MegaConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_ModDBConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_TESAllianceConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_VectorPlexusConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_DownloadStates_ZaltetorCDNConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_ArchiveMetaConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_CreateBSAConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_FromArchiveConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_IgnoredDirectlyConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_InlineFileConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_MergedPatchConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_NoMatchConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_PatchedFromArchiveConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_PropertyFileConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_RemappedInlineFileConverter>();
        services.AddSingleton<JsonConverter, Zaltetor_DTOs_Directives_TransformedTextureConverter>();
        // Being a singleton, this factory runs once, on first resolve, and every consumer shares
        // the one options instance, which the serializer makes read-only after first use. Hash and
        // the path types need no entry here, because their [JsonConverter] attributes apply
        // regardless of the options.
        services.AddSingleton(s =>
        {
            var options = new JsonSerializerOptions();
            // GetServices yields every registered JsonConverter, in the order the lines above
            // added them.
            foreach (var converter in s.GetServices<JsonConverter>())
                options.Converters.Add(converter);
            return options;
        });
        return services;
    }
}
