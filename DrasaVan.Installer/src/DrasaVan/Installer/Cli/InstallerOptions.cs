using System.Globalization;
using DrasaVan.Installer.Localization;

namespace DrasaVan.Installer.Cli;

/// <summary>
/// The command line as described by the help text in <see cref="Program"/>. Parsing never throws:
/// anything it cannot accept ends up in <see cref="UsageError"/>, which the caller reports with exit
/// code 2.
/// </summary>
internal sealed class InstallerOptions
{
    public bool Help { get; private set; }
    public bool Silent { get; private set; }
    public string? LicenseToken { get; private set; }
    public string? LicenseFile { get; private set; }
    public bool Trial { get; private set; }
    public string? InstallRoot { get; private set; }
    public string? Language { get; private set; }
    public bool Uninstall { get; private set; }
    public bool RemoveUserData { get; private set; }
    public bool Update { get; private set; }
    public int? WaitForProcessId { get; private set; }
    public bool Relaunch { get; private set; }
    public string? LogPath { get; private set; }
    public string? CorrelationId { get; private set; }

    /// <summary>The first problem found on the command line, or null when it is valid.</summary>
    public string? UsageError { get; private set; }

    public static InstallerOptions Parse(string[] args)
    {
        var options = new InstallerOptions();
        for (int i = 0; i < args.Length && options.UsageError is null; i++)
        {
            string arg = args[i];
            switch (arg)
            {
                case "-s" or "--silent": options.Silent = true; break;
                case "-h" or "--help": options.Help = true; break;
                case "--trial": options.Trial = true; break;
                case "--uninstall": options.Uninstall = true; break;
                case "--remove-data": options.RemoveUserData = true; break;
                case "--update": options.Update = true; break;
                case "--relaunch": options.Relaunch = true; break;
                case "--license": options.LicenseToken = options.ValueOf(args, ref i); break;
                case "--license-file": options.LicenseFile = options.ValueOf(args, ref i); break;
                case "--dir": options.InstallRoot = options.ValueOf(args, ref i); break;
                case "--lang": options.Language = options.ValueOf(args, ref i); break;
                case "--log": options.LogPath = options.ValueOf(args, ref i); break;
                case "--correlation-id": options.CorrelationId = options.ValueOf(args, ref i); break;
                case "--wait-for-pid":
                    string? pid = options.ValueOf(args, ref i);
                    if (pid is null)
                        break;
                    if (int.TryParse(pid, NumberStyles.None, CultureInfo.InvariantCulture, out int processId) && processId > 0)
                        options.WaitForProcessId = processId;
                    else
                        options.UsageError = $"--wait-for-pid needs a process id, not '{pid}'.";
                    break;
                default:
                    options.UsageError = arg.StartsWith('-') ? $"Unknown option: {arg}" : $"Unexpected argument: {arg}";
                    break;
            }
        }

        options.UsageError ??= options.CheckCombinations();
        return options;
    }

    /// <summary>
    /// Takes the value after an option; a missing value (the end of the line or the next option)
    /// is a usage error.
    /// </summary>
    private string? ValueOf(string[] args, ref int i)
    {
        if (i + 1 >= args.Length || args[i + 1].StartsWith("--", StringComparison.Ordinal) || args[i + 1].Length == 0)
        {
            UsageError = $"{args[i]} needs a value.";
            return null;
        }

        return args[++i];
    }

    /// <summary>Checks the options against each other and settles the language code.</summary>
    private string? CheckCombinations()
    {
        // The help text offers --license, --license-file and --trial as alternatives.
        int licenceSources = (LicenseToken is null ? 0 : 1) + (LicenseFile is null ? 0 : 1) + (Trial ? 1 : 0);
        if (licenceSources > 1)
            return "Use only one of --license, --license-file and --trial.";

        if (RemoveUserData && !Uninstall)
            return "--remove-data is only valid with --uninstall.";

        if (Language is not null)
        {
            LanguageInfo language = SupportedLanguages.Resolve(Language);
            if (!string.Equals(language.Code, Language, StringComparison.OrdinalIgnoreCase))
                return $"Unsupported language: {Language} (use {string.Join(" or ", SupportedLanguages.All.Select(l => l.Code))}).";
            Language = language.Code;
        }

        return null;
    }
}
