using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Text.Json.Serialization;

namespace DrasaVan.Licensing.Updates;

/// <summary>What the update server says about the latest version.</summary>
public sealed record UpdateCheck(UpdateVerdict Verdict, string? LatestVersion, Uri? InstallerUri);

/// <summary>
/// Asks the update server (its address is a setting) for the latest version, downloads its
/// installer and starts it the way the installer's help text says:
/// <c>DrasaVanSetup.exe --silent --update --wait-for-pid &lt;pid&gt; --relaunch</c>. The installer writes
/// an <see cref="UpdateResult"/> that the program reads on its next start.
/// </summary>
public sealed class UpdateClient
{
    private readonly HttpClient _http;
    private readonly Uri _feed;

    public UpdateClient(Uri feed, string? currentVersion = null, HttpClient? http = null)
    {
        _feed = feed;
        _http = http ?? new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        CurrentVersion = currentVersion ?? typeof(UpdateClient).Assembly.GetName().Version?.ToString(3) ?? "0.0.0";
    }

    /// <summary>Null while no server address is set, which leaves the update check off.</summary>
    public static UpdateClient? FromFeedUrl(string? feedUrl) =>
        Uri.TryCreate(feedUrl, UriKind.Absolute, out var uri) ? new UpdateClient(uri) : null;

    public string CurrentVersion { get; }

    /// <summary>
    /// The server answers <c>{"version", "critical", "installerUrl"}</c>; 401/403 means it refuses
    /// this installation (Rejected).
    /// </summary>
    public async Task<UpdateCheck> CheckAsync(CancellationToken ct = default)
    {
        using var response = await _http.GetAsync(_feed, ct);
        if (response.StatusCode is HttpStatusCode.Unauthorized or HttpStatusCode.Forbidden)
        {
            return new UpdateCheck(UpdateVerdict.Rejected, null, null);
        }
        response.EnsureSuccessStatusCode();
        var latest = await response.Content.ReadFromJsonAsync<LatestVersion>(ct)
                     ?? throw new InvalidDataException("Empty update answer.");
        if (!Version.TryParse(latest.Version, out var version) || !Version.TryParse(CurrentVersion, out var current)
            || version <= current)
        {
            return new UpdateCheck(UpdateVerdict.UpToDate, latest.Version, null);
        }
        var installer = latest.InstallerUrl is null ? null : new Uri(_feed, latest.InstallerUrl);
        return new UpdateCheck(latest.Critical ? UpdateVerdict.CriticalUpdateAvailable : UpdateVerdict.UpdateAvailable,
            latest.Version, installer);
    }

    /// <summary>Downloads the installer into a fresh temporary folder and returns its path.</summary>
    public async Task<string> DownloadAsync(UpdateCheck check, CancellationToken ct = default)
    {
        if (check.InstallerUri is null) throw new InvalidOperationException("No installer to download.");
        var directory = Path.Combine(Path.GetTempPath(), "DrasaVanUpdate-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(directory);
        var path = Path.Combine(directory, "DrasaVanSetup.exe");
        await using (var source = await _http.GetStreamAsync(check.InstallerUri, ct))
        await using (var target = File.Create(path))
        {
            await source.CopyToAsync(target, ct);
        }
        return path;
    }

    /// <summary>The installer's update command line for this process.</summary>
    public static ProcessStartInfo InstallerStartInfo(string setupPath, int processId, string correlationId)
    {
        var start = new ProcessStartInfo(setupPath) { UseShellExecute = false };
        foreach (var arg in new[] { "--silent", "--update", "--wait-for-pid", processId.ToString(), "--relaunch", "--correlation-id", correlationId })
        {
            start.ArgumentList.Add(arg);
        }
        return start;
    }

    /// <summary>Starts the downloaded installer; it waits for this process to end before it swaps the files.</summary>
    public void StartInstaller(string setupPath)
    {
        Process.Start(InstallerStartInfo(setupPath, Environment.ProcessId, Guid.NewGuid().ToString("N")));
    }

    private sealed record LatestVersion(
        [property: JsonPropertyName("version")] string Version,
        [property: JsonPropertyName("critical")] bool Critical,
        [property: JsonPropertyName("installerUrl")] string? InstallerUrl);
}
