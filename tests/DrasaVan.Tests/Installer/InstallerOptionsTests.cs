/*
 * Feeds argument arrays to InstallerOptions.Parse and checks the parsed fields and UsageError. The
 * first test parses valid command lines, and the second lists lines that each must be refused.
 */
using DrasaVan.Installer.Cli;

namespace DrasaVan.Tests.Installer;

public class InstallerOptionsTests
{
    [Fact]
    public void Reads_the_command_lines_of_the_help_text()
    {
        // --lang is given as "JA" and read back as "ja", so the language value is lowercased.
        var update = InstallerOptions.Parse(["-s", "--update", "--wait-for-pid", "42", "--relaunch",
            "--log", "run.log", "--correlation-id", "c-1", "--dir", "D:/apps", "--lang", "JA"]);
        Assert.Null(update.UsageError);
        Assert.True(update.Silent && update.Update && update.Relaunch && !update.Help);
        Assert.Equal((42, "run.log", "c-1", "D:/apps", "ja"),
            (update.WaitForProcessId, update.LogPath, update.CorrelationId, update.InstallRoot, update.Language));

        var uninstall = InstallerOptions.Parse(["--silent", "--uninstall", "--remove-data"]);
        Assert.True(uninstall.Uninstall && uninstall.RemoveUserData && uninstall.UsageError is null);

        Assert.Equal("t", InstallerOptions.Parse(["--silent", "--license", "t"]).LicenseToken);
        Assert.Equal("f", InstallerOptions.Parse(["--silent", "--license-file", "f"]).LicenseFile);
        Assert.True(InstallerOptions.Parse(["--silent", "--trial"]).Trial);

        // -h on its own sets Help and gives no usage error.
        var help = InstallerOptions.Parse(["-h"]);
        Assert.True(help.Help);
        Assert.Null(help.UsageError);
    }

    /// <summary>
    /// The rows cover an unknown option, a stray word, a pid that is not a number, the unsupported
    /// language "fr", a licence token together with --trial, and --remove-data without --uninstall.
    /// </summary>
    [Theory]
    [InlineData("--bogus")]
    [InlineData("stray")]
    [InlineData("--license", "--trial")]
    [InlineData("--wait-for-pid", "abc")]
    [InlineData("--lang", "fr")]
    [InlineData("--license", "t", "--trial")]
    [InlineData("--silent", "--remove-data")]
    public void A_bad_command_line_is_a_usage_error(params string[] args)
        => Assert.NotNull(InstallerOptions.Parse(args).UsageError);
}
