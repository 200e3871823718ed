/*
 * Runs SilentRunner.RunAsync on parsed options inside an InstallerTestEnvironment, then checks the
 * exit code, the install folder and the update result it may write. Exit code 3 comes back when no
 * usable licence is found, and 1 when uninstalling with nothing installed.
 */
using DrasaVan.Tests.Imap;
using DrasaVan.Installer.Cli;
using DrasaVan.Licensing;
using DrasaVan.Licensing.Updates;

namespace DrasaVan.Tests.Installer;

/// <summary>
/// xUnit runs the tests of one collection one after another, so these changes to process-wide
/// environment variables do not overlap with other tests in the collection.
/// </summary>
[Collection(MailServerCollection.Name)]
public class SilentRunnerTests
{
    private static Task<int> Run(params string[] args) => SilentRunner.RunAsync(InstallerOptions.Parse(args));

    [Fact]
    public async Task Install_is_refused_without_a_licence()
    {
        using var env = new InstallerTestEnvironment();
        string dir = env.Dir.File("app");

        Assert.Equal(3, await Run("--silent", "--dir", dir));
        Assert.False(Directory.Exists(dir));
        // Outside --update no update result is written.
        Assert.Null(UpdateResult.TryRead());
    }

    [Fact]
    public async Task Update_with_the_machines_bad_licence_records_the_licence_step()
    {
        using var env = new InstallerTestEnvironment();
        string licence = LicensePaths.LicenseFile();
        Directory.CreateDirectory(Path.GetDirectoryName(licence)!);
        // The machine's licence file holds a token that cannot be a valid licence.
        File.WriteAllText(licence, "bad-token\n");

        int exit = await Run("--silent", "--update", "--wait-for-pid", int.MaxValue.ToString(), "--relaunch",
            "--correlation-id", "c-7");

        Assert.Equal(3, exit);
        UpdateResult? result = UpdateResult.TryRead();
        Assert.NotNull(result);
        Assert.Equal(("c-7", 3, UpdateStep.License), (result.CorrelationId, result.ExitCode, result.Step));
    }

    [Fact]
    public async Task Uninstall_with_nothing_installed_exits_1()
    {
        using var env = new InstallerTestEnvironment();
        Assert.Equal(1, await Run("--silent", "--uninstall"));
    }
}
