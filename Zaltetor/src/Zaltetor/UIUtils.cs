/*
 * Opens a folder through the operating system's shell, which picks the program that shows it.
 */
using System.Diagnostics;
using Zaltetor.Paths;

namespace Zaltetor;

public static class UIUtils
{
    public static void OpenFolder(AbsolutePath folder) =>
        Process.Start(new ProcessStartInfo { FileName = folder.ToString(), UseShellExecute = true });
}
