/*
 * Records the product in the current user's Add/Remove Programs list under one fixed Uninstall
 * subkey, and removes that record again. Register fills the display, version, location and
 * uninstall values from the manifest and the caller's executable path, and Unregister deletes the
 * whole subkey.
 */
using Microsoft.Win32;
using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Writes and deletes the HKCU uninstall registry entry. The
/// UninstallString points at the uninstaller path passed in by the caller.
/// </summary>
public sealed class ArpService : IArpService
{
    private const string SubKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\DrasaVan";

    public void Register(InstallationManifest manifest, string uninstallerExePath)
    {
        // CreateSubKey opens the key if it already exists, so a repeat install overwrites the
        // values in place; a null key makes Register return without writing anything.
        using var key = Registry.CurrentUser.CreateSubKey(SubKey);
        if (key is null)
            return;

        key.SetValue("DisplayName", "DrasaVan");
        key.SetValue("DisplayVersion", manifest.Version);
        key.SetValue("Publisher", "dorvoza");
        key.SetValue("InstallLocation", manifest.InstallRoot);
        // The path is quoted so that spaces in it survive, and the flag tells the started
        // executable to uninstall.
        key.SetValue("UninstallString", $"\"{uninstallerExePath}\" --uninstall");
        // ",0" selects the first icon resource inside the executable.
        key.SetValue("DisplayIcon", $"{uninstallerExePath},0");
        key.SetValue("NoModify", 1, RegistryValueKind.DWord);
        key.SetValue("NoRepair", 1, RegistryValueKind.DWord);
        key.SetValue("URLInfoAbout", "https://drasavan.example");
        key.SetValue("HelpLink", "https://drasavan.example/contact");
    }

    public void Unregister()
    {
        try
        {
            // A missing key is not an error here, and every other failure is swallowed, so
            // Unregister never throws.
            Registry.CurrentUser.DeleteSubKeyTree(SubKey, throwOnMissingSubKey: false);
        }
        catch
        {
            // ignore
        }
    }
}
