using System.Globalization;
using DrasaVan.Licensing;

namespace DrasaVan.Tests.Installer;

/// <summary>
/// Points %LocalAppData% (XDG_DATA_HOME on Linux) at a throw-away folder, so the installer's
/// default paths, licence files and update result stay inside it (the licence root override is
/// lifted meanwhile).
/// </summary>
internal sealed class InstallerTestEnvironment : IDisposable
{
    private const string Variable = "XDG_DATA_HOME";
    private readonly string? _previous = Environment.GetEnvironmentVariable(Variable);
    private readonly string? _previousRoot = Environment.GetEnvironmentVariable(LicensePaths.RootEnvVar);

    public TempDir Dir { get; } = new();

    public InstallerTestEnvironment()
    {
        Environment.SetEnvironmentVariable(Variable, Dir.Path);
        Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, null);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(Variable, _previous);
        Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, _previousRoot);
        // The installer sets the process-wide default cultures along with its language.
        CultureInfo.DefaultThreadCurrentCulture = null;
        CultureInfo.DefaultThreadCurrentUICulture = null;
        Dir.Dispose();
    }
}
