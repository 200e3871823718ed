using System.IO;

namespace DrasaVan.Installer.Cli;

/// <summary>
/// The run log of an unattended run: <c>--log</c>, or a new file under
/// <c>%LocalAppData%\DrasaVan\logs\</c>. A log that cannot be opened is skipped; the run goes on.
/// </summary>
internal static class InstallerLog
{
    private static readonly object Gate = new();
    private static StreamWriter? _writer;

    /// <summary>The file being written, or null when no log is open.</summary>
    public static string? Path { get; private set; }

    public static void Start(string? logPath, string? correlationId, string[] args)
    {
        lock (Gate)
        {
            try
            {
                string path = logPath ?? System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "DrasaVan", "logs", $"setup-{DateTime.Now:yyyyMMdd-HHmmss}.log");
                string? directory = System.IO.Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);
                _writer = new StreamWriter(path, append: true) { AutoFlush = true };
                Path = path;
            }
            catch
            {
                _writer = null;
                Path = null;
                return;
            }
        }

        Info($"DrasaVanSetup {InstallerVersion.Current} {string.Join(' ', args)}");
        if (correlationId is not null)
            Info($"correlation id {correlationId}");
    }

    public static void Info(string message) => Write("INFO", message);

    public static void Error(string message) => Write("ERROR", message);

    public static void Close()
    {
        lock (Gate)
        {
            _writer?.Dispose();
            _writer = null;
        }
    }

    private static void Write(string level, string message)
    {
        lock (Gate)
        {
            _writer?.WriteLine($"{DateTime.UtcNow:O} {level} {message}");
        }
    }
}
