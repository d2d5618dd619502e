/*
 * Round-trips every download state and directive type through the JSON options built by
 * AddDTOConverters, checking each type's "$type" tag. Reading must skip unknown properties,
 * however deeply nested, and writing the result again must give the same text. CreateBSA is also
 * read from hand-written JSON to check that its nested archive state and file states are chosen by
 * their own tags, in either short form or with an assembly suffix, and that unknown or misplaced
 * tags are refused.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Zaltetor.DTOs;
using Zaltetor.DTOs.BSA.ArchiveStates;
using Zaltetor.DTOs.BSA.FileStates;
using Zaltetor.DTOs.Directives;
using Zaltetor.DTOs.DownloadStates;
using Zaltetor.DTOs.JsonConverters;
using Zaltetor.DTOs.Texture;
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;
using Xunit;

namespace Zaltetor.Tests;

public class JsonConverterTests
{
    /// <summary>
    /// The options are taken from the container that AddDTOConverters fills, so the tests use the
    /// same converters the app registers.
    /// </summary>
    private static readonly JsonSerializerOptions Options =
        new ServiceCollection().AddDTOConverters().BuildServiceProvider().GetRequiredService<JsonSerializerOptions>();

    private static readonly Uri Url = new("https://files.example/a.7z");
    private static readonly Hash H = new(0x0123456789abcdef);
    private static readonly HashRelativePath InArchive = new(new Hash(42), new RelativePath(@"textures\a.dds"));

    /// <summary>
    /// Each value is paired with the exact tag it must be written with; some tags carry ",
    /// Zaltetor.Lib" and a "+State" nested type name, while Bethesda has neither.
    /// </summary>
    public static TheoryData<object, string> DownloadStates => new()
    {
        { new Bethesda { BranchId = 1, ContentId = "c", IsCCMod = true, Name = "n", ProductId = 2 }, "Bethesda" },
        { new DeprecatedLoversLab(), "LoversLabDownloader, Zaltetor.Lib" },
        { new GameFileSource { GameFile = new RelativePath("Data/Morrowind.esm"), GameVersion = "1.6", Hash = H }, "GameFileSourceDownloader, Zaltetor.Lib" },
        { new GoogleDrive { Id = "abc" }, "GoogleDriveDownloader, Zaltetor.Lib" },
        { new Http { Headers = ["A: b"], Url = Url }, "HttpDownloader, Zaltetor.Lib" },
        { new Manual { Prompt = "click", Url = Url }, "ManualDownloader, Zaltetor.Lib" },
        { new MediaFire { Url = Url }, "MediaFireDownloader+State, Zaltetor.Lib" },
        { new Mega { Url = Url }, "MegaDownloader, Zaltetor.Lib" },
        { new ModDB { Url = Url }, "ModDBDownloader, Zaltetor.Lib" },
        { new TESAlliance { FileID = "1", FileName = "f.7z", FullURL = Url, IsAttachment = true }, "TESAllianceDownloader, Zaltetor.Lib" },
        { new VectorPlexus { Author = "a", Description = "d", ImageURL = Url, IPS4File = "f", IPS4Mod = 7, IPS4Url = "u", IsAttachment = true, IsNSFW = true, Name = "n", Version = "1" }, "VectorPlexusOAuthDownloader+State, Zaltetor.Lib" },
        { new ZaltetorCDN { Url = Url }, "ZaltetorCDNDownloader+State, Zaltetor.Lib" },
    };

    /// <summary>
    /// Among the directives only MergedPatch is tagged with the ", Zaltetor.Lib" suffix.
    /// </summary>
    public static TheoryData<object, string> Directives => new()
    {
        { new ArchiveMeta { Hash = H, Size = 3, SourceDataID = new RelativePath("meta"), To = new RelativePath("a.meta") }, "ArchiveMeta" },
        { new CreateBSA { Hash = H, Size = 9, TempID = new RelativePath("tmp"), To = new RelativePath("a.bsa"),
            State = new BSAState { ArchiveFlags = 1, FileFlags = 2, Magic = "BSA", Version = 105 },
            FileStates = [new BSAFile { FlipCompression = true, Index = 1, Path = new RelativePath("x.nif") }] }, "CreateBSA" },
        { new FromArchive { ArchiveHashPath = InArchive, Hash = H, Size = 1, To = new RelativePath("a.dds") }, "FromArchive" },
        { new IgnoredDirectly { Hash = H, Size = 1, To = new RelativePath("i") }, "IgnoredDirectly" },
        { new InlineFile { Hash = H, Size = 1, SourceDataID = new RelativePath("s"), To = new RelativePath("t") }, "InlineFile" },
        { new MergedPatch { Hash = H, PatchID = new RelativePath("p"), Size = 1, Sources = [new SourcePatch()], To = new RelativePath("m.esp") }, "MergedPatch, Zaltetor.Lib" },
        { new NoMatch { Hash = H, Size = 1, To = new RelativePath("n") }, "NoMatch" },
        { new PatchedFromArchive { ArchiveHashPath = InArchive, FromHash = new Hash(5), Hash = H, PatchID = new RelativePath("p"), Size = 1, To = new RelativePath("t") }, "PatchedFromArchive" },
        { new PropertyFile { Hash = H, Size = 1, SourceDataID = new RelativePath("s"), To = new RelativePath("t") }, "PropertyFile" },
        { new RemappedInlineFile { Hash = H, Size = 1, SourceDataID = new RelativePath("s"), To = new RelativePath("t") }, "RemappedInlineFile" },
        { new TransformedTexture { ArchiveHashPath = InArchive, Hash = H, ImageState = new ImageState(), Size = 1, To = new RelativePath("t") }, "TransformedTexture" },
    };

    [Theory]
    [MemberData(nameof(DownloadStates))]
    [MemberData(nameof(Directives))]
    public void EachTypeIsWrittenWithItsTagAndReadBackEqualSkippingUnknownProperties(object value, string tag)
    {
        // Serialised by runtime type so the converter for that exact type is used.
        var json = JsonSerializer.Serialize(value, value.GetType(), Options);
        Assert.Equal(tag, JsonNode.Parse(json)!["$type"]!.GetValue<string>());

        // json[1..] drops the opening brace, so an unknown "Extra" property holding objects and
        // arrays is put first, ahead of $type; for example {"$type":"NoMatch",...} becomes
        // {"Extra":{...},"$type":"NoMatch",...}.
        var withExtra = "{\"Extra\":{\"a\":[1,{\"b\":2}]}," + json[1..];
        var read = JsonSerializer.Deserialize(withExtra, value.GetType(), Options);

        Assert.Equivalent(value, read, strict: true);
        // Writing the read value again must give identical text, so the Extra property is not
        // carried through.
        Assert.Equal(json, JsonSerializer.Serialize(read, value.GetType(), Options));
    }

    [Theory]
    [MemberData(nameof(DownloadStates))]
    public void ANonObjectValueIsRefused(object value, string _)
    {
        // Every download state refuses JSON that is not an object.
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize("[1]", value.GetType(), Options));
    }

    /// <summary>
    /// The nested tag may be short or carry ", Compression.BSA", and properties left out of the
    /// JSON do not stop the read.
    /// </summary>
    [Theory]
    [InlineData("{\"$type\":\"BA2State\",\"HasNameTable\":true,\"HeaderMagic\":\"BTDX\",\"Type\":0,\"Version\":1}", typeof(BA2State))]
    [InlineData("{\"$type\":\"BA2State, Compression.BSA\",\"Version\":1}", typeof(BA2State))]
    [InlineData("{\"$type\":\"TES3State\",\"FileCount\":4}", typeof(TES3State))]
    [InlineData("{\"$type\":\"BSAState, Compression.BSA\",\"Magic\":\"BSA\"}", typeof(BSAState))]
    public void CreateBSAPicksTheNestedArchiveStateByItsTag(string state, Type expected)
    {
        // State comes before Size and To here, so CreateBSA's own properties are not read in a
        // fixed order; the file state tagged BSAFileState is read as a BSAFile.
        var json = "{\"$type\":\"CreateBSA\",\"State\":" + state + ",\"Size\":5,"
                   + "\"FileStates\":[{\"$type\":\"BSAFileState\",\"Index\":3,\"Path\":\"a.nif\"}],\"To\":\"a.bsa\"}";

        var read = JsonSerializer.Deserialize<CreateBSA>(json, Options)!;

        Assert.IsType(expected, read.State);
        Assert.Equal(5, read.Size);
        Assert.Equal(new RelativePath("a.bsa"), read.To);
        var file = Assert.IsType<BSAFile>(Assert.Single(read.FileStates));
        Assert.Equal((3, "a.nif"), (file.Index, file.Path.Value));
    }

    /// <summary>
    /// ZipState and ZipFile are unknown tags; the middle case puts $type after Version inside
    /// State, and that is refused as well.
    /// </summary>
    [Theory]
    [InlineData("{\"$type\":\"CreateBSA\",\"State\":{\"$type\":\"ZipState\"}}")]
    [InlineData("{\"$type\":\"CreateBSA\",\"State\":{\"Version\":1,\"$type\":\"BSAState\"}}")]
    [InlineData("{\"$type\":\"CreateBSA\",\"FileStates\":[{\"$type\":\"ZipFile\"}]}")]
    public void AnUnknownOrMisplacedTagIsRefused(string json)
    {
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<CreateBSA>(json, Options));
    }
}
