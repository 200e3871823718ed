using System.Runtime.InteropServices;

namespace DrasaVan.Installer.Cli;

/// <summary>
/// Output of a windowed executable run from a console: lines go to the parent's console, once
/// attached, and to the run log.
/// </summary>
internal static class ConsoleOutput
{
    private const int AttachParentProcess = -1;

    /// <summary>
    /// Must run before the first write; without a parent console (started from Explorer) the
    /// output goes nowhere.
    /// </summary>
    public static void AttachToParent() => NativeMethods.AttachConsole(AttachParentProcess);

    public static void Write(string message)
    {
        Console.Out.WriteLine(message);
        InstallerLog.Info(message);
    }

    public static void WriteError(string message)
    {
        Console.Error.WriteLine(message);
        InstallerLog.Error(message);
    }

    private static class NativeMethods
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool AttachConsole(int processId);
    }
}
