namespace DrasaVan.Services;

/// <summary>Opens a file, folder or web address with the program the system has for it.</summary>
public interface IExternalLauncher
{
    void Open(string target);
}
