/*
 * Entry point that picks one of three modes from the parsed arguments. Help or a parse error
 * prints usage text to the parent console and returns 0 or 2 without touching the installation.
 * --silent attaches the console, opens the run log, blocks on the silent runner and turns any
 * escaping exception into exit code 1, closing the log on each way out of that branch. Otherwise
 * the WPF application starts with the options attached, and its Run result becomes the process
 * exit code.
 */
using System.Windows;
using DrasaVan.Installer.Cli;

namespace DrasaVan.Installer;

internal static class Program
{
    /// <summary>
    /// WPF needs the UI thread in a single-threaded apartment, so App.Run on the interactive path
    /// depends on this attribute.
    /// </summary>
    [STAThread]
    public static int Main(string[] args)
    {
        var options = InstallerOptions.Parse(args);

        if (options.Help || options.UsageError is not null)
        {
            // A windowed executable has no console of its own, so the text only appears if it is
            // attached to the launching shell's console first.
            ConsoleOutput.AttachToParent();
            if (options.UsageError is not null) ConsoleOutput.WriteError(options.UsageError);
            ConsoleOutput.Write(
                """
                DrasaVanSetup — installs DrasaVan for the current user.

                Interactive:
                  DrasaVanSetup.exe
                  DrasaVanSetup.exe --uninstall

                Unattended:
                  DrasaVanSetup.exe --silent [--license <token> | --license-file <path> | --trial]
                                      [--dir <path>] [--lang en|ja]
                  DrasaVanSetup.exe --silent --uninstall [--remove-data]

                Applying an update (DrasaVan itself runs this):
                  DrasaVanSetup.exe --silent --update --wait-for-pid <pid> --relaunch

                Options:
                  -s, --silent          Run without any window.
                      --license         Licence token issued with the purchase.
                      --license-file    File holding the licence token.
                      --trial           Install as a 14-day trial instead of using a licence.
                      --dir             Where to install. Defaults to %LocalAppData%\Programs\DrasaVan.
                      --lang            Display language for messages (en, ja).
                      --uninstall       Remove an existing installation.
                      --remove-data     With --uninstall, also delete cached mail and settings.
                      --update          Applying an update: reuse the licence on this machine and
                                        accept it even when it has expired.
                      --wait-for-pid    Wait for that process to exit before touching anything.
                      --relaunch        Start DrasaVan once the update is applied.
                      --log             Where to write the run log. A log is always written;
                                        by default to %LocalAppData%\DrasaVan\logs\.
                      --correlation-id  Ties this run to the app-side record of the same update.
                  -h, --help            Show this text.

                With --silent and no licence option, a licence already present on the machine is
                reused; if there is none, the install stops rather than silently starting a trial.
                --update goes further and accepts an expired licence, so that a fix still reaches
                someone whose subscription has lapsed.

                Exit codes: 0 success, 1 unexpected failure, 2 bad arguments, 3 licence rejected,
                4 install folder not writable, 5 DrasaVan still running, 6 package unreadable.

                This is a windowed executable, so a shell does not wait for it by default. To read
                the exit code, run it as:  start /wait DrasaVanSetup.exe --silent ...
                or, in PowerShell:  Start-Process DrasaVanSetup.exe -ArgumentList '--silent' -Wait
                """);
            // A parse error wins over --help: "--help --bogus" prints the text but still returns
            // 2.
            return options.UsageError is null ? ExitCode.Success : ExitCode.BadArguments;
        }

        if (options.Silent)
        {
            ConsoleOutput.AttachToParent();
            InstallerLog.Start(options.LogPath, options.CorrelationId, args);
            try
            {
                // GetAwaiter().GetResult() blocks this thread and rethrows the runner's own
                // exception rather than an AggregateException, so the catch below sees the real
                // type name.
                return SilentRunner.RunAsync(options).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                ConsoleOutput.WriteError(ex.GetType().Name + ": " + ex.Message);
                InstallerLog.Error(ex.ToString());
                // A result is written even when the runner threw, tagged with the Unexpected code
                // and the Extract step, with no further details.
                SilentRunner.WriteUpdateResult(options, ExitCode.Unexpected,
                    Licensing.Updates.UpdateStep.Extract, null, null);
                return ExitCode.Unexpected;
            }
            finally
            {
                // Runs whether the runner returned a code or threw, so the log opened above is
                // closed on both paths.
                InstallerLog.Close();
            }
        }

        // Options are set before InitializeComponent so startup code can read them; Run returns
        // the code passed to Shutdown, e.g. 1 from the error page's Close.
        var app = new App { StartupOptions = options };
        app.InitializeComponent();
        return app.Run();
    }
}
