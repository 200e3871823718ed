/*
 * Tests the preferences window, the update notice and the licence banner against real stores, a
 * loopback HTTP server and a temporary licence root. Preference tests save through one view model
 * and read back through a fresh store on the same file. Update tests drive UpdateNoticeViewModel
 * either from a live feed or from a result file left on disk. Licence tests point the licence root
 * environment variable at a temp directory, write trial or licence files there, and read the
 * banner from a freshly built main window view model.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Cysharp.Text;
using DrasaVan.Core.Cache;
using DrasaVan.License;
using DrasaVan.Licensing;
using DrasaVan.Platform;
using DrasaVan.Licensing.Updates;
using DrasaVan.Localization;
using DrasaVan.Providers.Mail.Imap;
using DrasaVan.Services;
using DrasaVan.Tests.Imap;
using DrasaVan.ViewModels;

namespace DrasaVan.Tests.Client.More;

public sealed class PreferencesAndUpdateTests : IDisposable
{
    private readonly TempDir _dir = new();

    public void Dispose() => _dir.Dispose();

    [Fact]
    public void A_saved_preference_is_read_back_by_the_next_preferences_window()
    {
        var settings = new AppSettingsStore(_dir.File("settings.json"));
        // The view model and its ThemeService share one store, so the chosen theme and the feed
        // URL are saved into settings.json.
        var preferences = new PreferencesViewModel(settings, new ThemeService(settings), null, [], null);
        preferences.SelectedTheme = preferences.ThemeOptions.Single(o => o.Value == AppTheme.Dark);
        // The padded URL checks that saving stores it without the surrounding spaces, as the
        // assertion below expects.
        preferences.UpdateFeedUrl = " http://127.0.0.1:9/latest.json ";
        preferences.SaveCommand.Execute(null);

        // A new store on the same file shows that the values reached disk and did not just live in
        // the first instance.
        var store = new AppSettingsStore(_dir.File("settings.json"));
        var next = new PreferencesViewModel(store, new ThemeService(store), null, [], null);
        Assert.Equal((AppTheme.Dark, "http://127.0.0.1:9/latest.json"), (next.SelectedTheme.Value, next.UpdateFeedUrl));
    }

    /// <summary>Serves the update answer and the installer on 127.0.0.1 for <paramref name="requests"/> requests.</summary>
    private static (string Prefix, Task Serving) Serve(int requests)
    {
        // Port 0 lets the OS pick a free port; the probe is stopped straight away so HttpListener
        // can bind that port through its prefix.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var prefix = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var server = new HttpListener();
        server.Prefixes.Add(prefix);
        server.Start();
        return (prefix, Task.Run(async () =>
        {
            // Each pass handles one request: /latest.json gets the feed JSON with version 9.1.0
            // and a relative installer path, and any other path gets a four-byte body starting
            // with MZ.
            for (int i = 0; i < requests; i++)
            {
                var context = await server.GetContextAsync();
                var body = context.Request.Url!.AbsolutePath == "/latest.json"
                    ? Encoding.UTF8.GetBytes("""{"version":"9.1.0","critical":false,"installerUrl":"/setup.exe"}""")
                    : [(byte)'M', (byte)'Z', 1, 2];
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
            // The listener closes only after the given count, so the serving task completes only
            // once that many requests have arrived.
            server.Close();
        }));
    }

    [Fact]
    public async Task An_update_found_on_the_server_is_offered_and_applying_it_downloads_the_installer()
    {
        // Two requests are expected: the feed check and then the installer download.
        var (prefix, serving) = Serve(2);
        var notice = new UpdateNoticeViewModel(UpdateClient.FromFeedUrl(prefix + "latest.json")!, null, _dir.File("state.json"), _dir.File("result.json"));

        await notice.CheckAsync(default);

        // Version 9.1.0 with critical false must give a visible, applicable, non-critical notice.
        Assert.True(notice.IsVisible && notice.CanApply && !notice.IsCritical);
        Assert.Equal(ZString.Format(Strings.Update_Ready, "9.1.0"), notice.Message);
        // The installer is fetched; it cannot be started here.
        await notice.ApplyCommand.ExecuteAsync(null);
        // If the installer was never requested, the serving task stays open and this 30-second
        // wait throws, failing the test.
        await serving.WaitAsync(TimeSpan.FromSeconds(30));
    }

    [Fact]
    public void The_update_result_left_by_the_installer_is_reported_once_then_cleared()
    {
        var resultPath = _dir.File("update-result.json");
        // Exit code 5 at step WaitForExit records a failed run left behind by the installer.
        new UpdateResult("c1", "1.0.0", "1.1.0", 5, UpdateStep.WaitForExit, DateTime.UtcNow).TryWrite(resultPath);
        // Each Start builds a new view model over the same state and result paths, like separate
        // program launches.
        UpdateNoticeViewModel Start() => new(new UpdateClient(new Uri("http://127.0.0.1:1/")), null, _dir.File("state.json"), resultPath);

        var notice = Start();
        notice.LoadState();
        // A failed result is shown as critical and offers nothing to apply.
        Assert.True(notice.IsVisible && notice.IsCritical && !notice.CanApply);
        Assert.Equal(ZString.Format(Strings.Update_Failed, UpdateNoticeViewModel.DescribeExitCode(5)), notice.Message);

        // The second load finds nothing to show, so the first LoadState consumed the result file.
        var next = Start();
        next.LoadState();
        Assert.False(next.IsVisible);

        // A Done result with exit code 0 is reported as applied for version 1.1.0 and is not
        // critical.
        new UpdateResult("c2", "1.0.0", "1.1.0", 0, UpdateStep.Done, DateTime.UtcNow).TryWrite(resultPath);
        var updated = Start();
        updated.LoadState();
        Assert.Equal((ZString.Format(Strings.Update_Applied, "1.1.0"), false), (updated.Message, updated.IsCritical));
    }
}

/// <summary>The main window's licence banner from the real gate over a temp licence root.</summary>
[Collection(MailServerCollection.Name)]
public sealed class LicenceBannerTests : IDisposable
{
    private readonly TempDir _dir = new();
    /// <summary>
    /// Field initializers run before the constructor body overwrites the variable, so this holds
    /// the earlier value for Dispose to restore.
    /// </summary>
    private readonly string? _previousRoot = Environment.GetEnvironmentVariable(LicensePaths.RootEnvVar);

    /// <summary>
    /// The variable is process-wide; membership in MailServerCollection keeps these tests from
    /// running in parallel with others in that collection.
    /// </summary>
    public LicenceBannerTests() => Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, _dir.Path);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, _previousRoot);
        _dir.Dispose();
    }

    /// <summary>
    /// Builds a real main window view model over temp files with a default LicenseGate, which reads
    /// the licence root set in the constructor.
    /// </summary>
    private async Task<string?> BannerAsync()
    {
        await using var cache = new SqliteMailCache(_dir.File("cache.db"));
        await cache.InitializeAsync();
        using var main = new MainWindowViewModel(new JsonAccountStore(_dir.File("accounts.json")),
            new ImapMailProviderFactory(new SecretProtector(_dir.File("secret.key"))), cache, licenseGate: new LicenseGate());
        // The banner is read only after the accounts have finished loading.
        await main.AccountsLoaded;
        return main.LicenseBanner;
    }

    /// <summary>
    /// Writes a 14-day trial bound to this machine's fingerprint that ends daysLeft days from now;
    /// for example, 9.5 starts it 4.5 days ago.
    /// </summary>
    private static void Trial(double daysLeft) =>
        TrialFileWriter.Write(LicensePaths.TrialFile(), MachineFingerprint.Compute(), DateTime.UtcNow.AddDays(daysLeft - 14), DateTime.UtcNow.AddDays(daysLeft), "trial-1");

    [Fact]
    public async Task A_running_trial_shows_its_days_left()
    {
        Trial(9.5);
        // 9.5 days left is shown as 10, so the banner rounds partial days up.
        Assert.Equal(ZString.Format(Strings.License_Banner_Trial, 10), await BannerAsync());
    }

    [Fact]
    public async Task An_ended_trial_leaves_the_program_read_only()
    {
        // The trial ended one day ago.
        Trial(-1);
        Assert.Equal(Strings.License_Banner_Expired, await BannerAsync());
    }

    [Fact]
    public async Task A_licence_is_refused_so_without_a_trial_the_program_is_blocked()
    {
        // The gate refuses this token file, and the temp root holds no trial file.
        File.WriteAllText(LicensePaths.LicenseFile(), "some.token.value");
        Assert.Equal(Strings.License_Banner_Invalid, await BannerAsync());
        // For a refused token the licence view model reports no licence at all.
        Assert.Equal(Strings.License_Status_None, new LicenseViewModel(new LicenseGate(), null).StatusText);
    }
}
