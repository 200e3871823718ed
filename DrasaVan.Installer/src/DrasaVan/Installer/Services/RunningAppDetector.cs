/*
 * Finds processes whose executable is exactly this install's bin\DrasaVan.exe, and can ask them to
 * close. Find first narrows the candidates by process name and then compares the full module path.
 * IsRunning only counts the matches. TryCloseGracefully sends close requests, then polls IsRunning
 * until no match remains or the timeout passes.
 */
using System.Diagnostics;
using System.IO;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Looks for DrasaVan processes started from the install's own <c>bin\DrasaVan.exe</c>.
/// </summary>
public sealed class RunningAppDetector : IRunningAppDetector
{
    private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(200);

    private readonly IPathService _paths;

    public RunningAppDetector(IPathService paths) => _paths = paths;

    public bool IsRunning(string installRoot)
    {
        // Find hands over every Process it returns, so they are disposed here once they are
        // counted.
        List<Process> running = Find(installRoot);
        running.ForEach(p => p.Dispose());
        return running.Count > 0;
    }

    public bool TryCloseGracefully(string installRoot, TimeSpan timeout)
    {
        foreach (Process process in Find(installRoot))
        {
            using (process)
            {
                try
                {
                    // Asks the main window to close, as the user would; DrasaVan saves its state then.
                    process.CloseMainWindow();
                }
                catch
                {
                    // already gone
                }
            }
        }

        Stopwatch watch = Stopwatch.StartNew();
        // Each poll does a fresh search. With a 10 s timeout and 200 ms sleeps, that is about 50
        // checks before it returns false.
        while (IsRunning(installRoot))
        {
            if (watch.Elapsed >= timeout)
                return false;
            Thread.Sleep(PollInterval);
        }

        return true;
    }

    private List<Process> Find(string installRoot)
    {
        string exe = Path.GetFullPath(_paths.AppExePath(installRoot));
        List<Process> found = [];
        foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exe)))
        {
            string? path = null;
            try
            {
                path = process.MainModule?.FileName;
            }
            catch
            {
                // Another user's process, or one that exited meanwhile.
            }

            // A path left null by an unreadable module never matches the full exe path, so that
            // process is skipped and disposed.
            if (string.Equals(path, exe, StringComparison.OrdinalIgnoreCase))
                found.Add(process);
            else
                process.Dispose();
        }

        return found;
    }
}
