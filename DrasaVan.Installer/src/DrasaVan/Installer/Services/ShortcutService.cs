/*
 * Creates DrasaVan.lnk in the current user's Start menu programs folder and on the desktop, and
 * removes both again. Creation goes through the WScript.Shell COM object, called late-bound with
 * dynamic. Removal ignores a failure on either file, so one failure does not stop the other
 * deletion.
 */
using System.IO;

namespace DrasaVan.Installer.Services;

/// <summary>
/// <c>DrasaVan.lnk</c> in the user's Start menu and on the desktop, written through the shell's
/// <c>WScript.Shell</c> COM object.
/// </summary>
public sealed class ShortcutService : IShortcutService
{
    private const string ShortcutName = "DrasaVan.lnk";

    private static string StartMenuShortcut => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), ShortcutName);

    private static string DesktopShortcut => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), ShortcutName);

    public void CreateStartMenuShortcut(string targetExePath) => Create(StartMenuShortcut, targetExePath);

    public void CreateDesktopShortcut(string targetExePath) => Create(DesktopShortcut, targetExePath);

    public void RemoveAll()
    {
        foreach (string path in new[] { StartMenuShortcut, DesktopShortcut })
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch
            {
                // best-effort
            }
        }
    }

    private static void Create(string shortcutPath, string targetExePath)
    {
        // The target folder is created first so that the shortcut's Save has a place to write.
        Directory.CreateDirectory(Path.GetDirectoryName(shortcutPath)!);
        // With throwOnError, a missing WScript.Shell registration throws here instead of returning
        // null.
        Type shellType = Type.GetTypeFromProgID("WScript.Shell", throwOnError: true)!;
        dynamic shell = Activator.CreateInstance(shellType)!;
        dynamic shortcut = shell.CreateShortcut(shortcutPath);
        shortcut.TargetPath = targetExePath;
        shortcut.WorkingDirectory = Path.GetDirectoryName(targetExePath);
        // The "path,0" form selects icon index 0 from the target executable itself.
        shortcut.IconLocation = targetExePath + ",0";
        shortcut.Save();
    }
}
