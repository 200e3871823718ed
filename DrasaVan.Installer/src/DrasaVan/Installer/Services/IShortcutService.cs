namespace DrasaVan.Installer.Services;

/// <summary>
/// Start-menu and desktop shortcuts.
/// </summary>
public interface IShortcutService
{
    /// <summary>
    /// Each shortcut is created separately, so a caller can create one without the other.
    /// </summary>
    void CreateStartMenuShortcut(string targetExePath);

    void CreateDesktopShortcut(string targetExePath);

    /// <summary>Removes both shortcuts, tolerating each being missing.</summary>
    void RemoveAll();
}
