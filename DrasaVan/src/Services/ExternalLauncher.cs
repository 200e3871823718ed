using System.Diagnostics;

namespace DrasaVan.Services;

/// <summary>Hands a file, folder or address to the shell.</summary>
public sealed class ExternalLauncher : IExternalLauncher
{
    public void Open(string target)
    {
        Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
    }
}
