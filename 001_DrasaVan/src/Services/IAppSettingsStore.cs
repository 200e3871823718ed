namespace DrasaVan.Services;

/// <summary>
/// The program's saved preferences; the main window only passes it on to the preferences window.
/// </summary>
public interface IAppSettingsStore
{
    AppSettings Load();
    void Update(Action<AppSettings> change);
}
