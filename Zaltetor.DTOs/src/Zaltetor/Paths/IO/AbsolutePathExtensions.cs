/*
 * Writes text to a path, creating or overwriting the file; its folder must exist.
 */
namespace Zaltetor.Paths.IO;

public static class AbsolutePathExtensions
{
    public static void WriteAllText(this AbsolutePath path, string text) => File.WriteAllText(path.Value, text);
}
