using System.IO;
using System.Text.Json;

namespace Zaltetor.Services.OSIntegrated;

/// <summary>
/// Keeps settings as one JSON file a key in the folder that Configuration names.
/// </summary>
public class SettingsManager
{
    private readonly Configuration _configuration;

    public SettingsManager(Configuration configuration)
    {
        _configuration = configuration;
    }

    private string PathFor(string key) => _configuration.SavedSettingsLocation.Combine(key + ".json").ToString();

    /// <summary>
    /// A key never saved loads as null.
    /// </summary>
    public Task<T?> Load<T>(string key)
    {
        var path = PathFor(key);
        return Task.FromResult(File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : default);
    }

    public Task Save<T>(string key, T value)
    {
        Directory.CreateDirectory(_configuration.SavedSettingsLocation.ToString());
        File.WriteAllText(PathFor(key), JsonSerializer.Serialize(value));
        return Task.CompletedTask;
    }
}
