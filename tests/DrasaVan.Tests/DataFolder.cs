using System.Runtime.CompilerServices;

namespace DrasaVan.Tests;

/// <summary>
/// Points %LocalAppData% (XDG_DATA_HOME on Linux) at a throw-away folder before any test runs, so the
/// client's data folder (Paths.Root) never is the user's own.
/// </summary>
internal static class DataFolder
{
    [ModuleInitializer]
    internal static void Initialize()
    {
        var dir = new TempDir();
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir.Path);
        AppDomain.CurrentDomain.ProcessExit += (_, _) => dir.Dispose();
    }
}
