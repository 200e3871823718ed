using DrasaVan.Tests.Imap;
using System.Text.Json;
using DrasaVan.Licensing;
using DrasaVan.Licensing.Updates;
using DrasaVan.Platform;

namespace DrasaVan.Tests.Licensing;

[Collection(MailServerCollection.Name)]
public class LicensingTests
{
    [Fact]
    public void UpdateResult_is_handed_over_through_its_file_and_cleared()
    {
        using var dir = new TempDir();
        var path = dir.File("sub/update-result.json");
        var result = new UpdateResult("c-1", "1.0.0", "1.1.0", 0, UpdateStep.Done, DateTime.UtcNow, "log.txt");

        Assert.True(result.TryWrite(path));
        var read = UpdateResult.TryRead(path);
        Assert.Equal(result, read);
        Assert.True(read!.Succeeded);
        Assert.False((read with { Step = UpdateStep.Swap }).Succeeded);
        Assert.False((read with { ExitCode = 3 }).Succeeded);

        UpdateResult.Clear(path);
        Assert.Null(UpdateResult.TryRead(path));
    }

    [Fact]
    public void Trial_start_writes_trial_dat_once_and_keeps_its_start()
    {
        using var dir = new TempDir();
        var previous = Environment.GetEnvironmentVariable(LicensePaths.RootEnvVar);
        Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, dir.Path);
        try
        {
            Assert.True(TrialBootstrap.EnsureStarted());
            var path = dir.File(LicensePaths.TrialFileName);
            var first = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
            var started = first.GetProperty("StartedAtUtc").GetDateTime();
            Assert.Equal(MachineFingerprint.Compute(), first.GetProperty("MachineHash").GetString());
            Assert.Equal(TimeSpan.FromDays(14), first.GetProperty("ExpiresAtUtc").GetDateTime() - started);

            TrialBootstrap.EnsureStarted();
            var second = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
            Assert.Equal(started, second.GetProperty("StartedAtUtc").GetDateTime());
        }
        finally
        {
            Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, previous);
        }
    }
}
