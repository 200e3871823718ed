using System.Globalization;

namespace DrasaVan.Tests.Installer;

/// <summary>
/// Points %LocalAppData% (XDG_DATA_HOME on Linux) at a throw-away folder, so the installer's
/// default paths, licence files and update result stay inside it.
/// </summary>
internal sealed class InstallerTestEnvironment : IDisposable
{
    private const string Variable = "XDG_DATA_HOME";
    private readonly string? _previous = Environment.GetEnvironmentVariable(Variable);

    public TempDir Dir { get; } = new();

    public InstallerTestEnvironment() => Environment.SetEnvironmentVariable(Variable, Dir.Path);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(Variable, _previous);
        // The installer sets the process-wide default cultures along with its language.
        CultureInfo.DefaultThreadCurrentCulture = null;
        CultureInfo.DefaultThreadCurrentUICulture = null;
        Dir.Dispose();
    }
}
