namespace DrasaVan.Services;

/// <summary>
/// The program's saved preferences; the main window passes it on to the preferences and compose windows.
/// </summary>
public interface IAppSettingsStore
{
    AppSettings Load();
    void Update(Action<AppSettings> change);
}
