using System.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.Licensing.Updates;
using DrasaVan.Localization;
using DrasaVan.Services;

namespace DrasaVan.ViewModels;

/// <summary>
/// The main window's update notice: the outcome of the last update (the installer's
/// <see cref="UpdateResult"/>, read once on start), and a newer version found by the periodic check,
/// which Apply downloads and hands to the installer. A dismissed version is not offered again.
/// </summary>
public sealed partial class UpdateNoticeViewModel : ObservableObject
{
    /// <summary>How often the server is asked.</summary>
    public static TimeSpan Period { get; } = TimeSpan.FromHours(6);

    private readonly UpdateClient _client;
    private readonly IUserDialogService? _dialogs;
    private readonly string _statePath;
    private readonly string? _resultPath;
    private UpdateCheck? _available;
    private string? _dismissedVersion;

    public UpdateNoticeViewModel(UpdateClient client, IUserDialogService? dialogs, string? statePath = null, string? resultPath = null)
    {
        _client = client;
        _dialogs = dialogs;
        _statePath = statePath ?? Path.Combine(Paths.Root, "update-notice.json");
        _resultPath = resultPath;
    }

    [ObservableProperty] private string? _message;
    [ObservableProperty] private bool _isVisible;
    [ObservableProperty] private bool _isCritical;
    [ObservableProperty] private bool _canApply;

    /// <summary>Raised once the installer runs; the program should close so it can swap the files.</summary>
    public event EventHandler? ShutdownRequested;

    /// <summary>Reads the dismissed version and reports the last update's result, which is then removed.</summary>
    public void LoadState()
    {
        _dismissedVersion = JsonFile.Read<NoticeState>(_statePath)?.DismissedVersion;
        var result = UpdateResult.TryRead(_resultPath);
        if (result is null) return;
        UpdateResult.Clear(_resultPath);
        Show(result.Succeeded
            ? ZString.Format(Strings.Update_Applied, result.ToVersion)
            : ZString.Format(Strings.Update_Failed, DescribeExitCode(result.ExitCode)), critical: !result.Succeeded, canApply: false);
    }

    /// <summary>One check; a failed check changes nothing on screen.</summary>
    public async Task CheckAsync(CancellationToken ct)
    {
        UpdateCheck check;
        try
        {
            check = await _client.CheckAsync(ct);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            return;
        }
        if (check.Verdict is not (UpdateVerdict.UpdateAvailable or UpdateVerdict.CriticalUpdateAvailable)
            || check.InstallerUri is null)
        {
            return;
        }
        // A critical update is offered again even after it was dismissed.
        if (check.Verdict == UpdateVerdict.UpdateAvailable && check.LatestVersion == _dismissedVersion) return;
        _available = check;
        var critical = check.Verdict == UpdateVerdict.CriticalUpdateAvailable;
        Show(ZString.Format(critical ? Strings.Update_ReadyCritical : Strings.Update_Ready, check.LatestVersion), critical, canApply: true);
    }

    [RelayCommand]
    private async Task ApplyAsync()
    {
        if (_available is null) return;
        try
        {
            var setup = await _client.DownloadAsync(_available);
            _client.StartInstaller(setup);
        }
        catch (Exception ex)
        {
            _dialogs?.ShowError(ZString.Format(Strings.Update_CouldNotStart, ex.Message));
            return;
        }
        ShutdownRequested?.Invoke(this, EventArgs.Empty);
    }

    [RelayCommand]
    private void Dismiss()
    {
        if (_available?.LatestVersion is { } version)
        {
            _dismissedVersion = version;
            JsonFile.Write(_statePath, new NoticeState(version));
        }
        _available = null;
        IsVisible = false;
    }

    /// <summary>The installer's documented exit codes.</summary>
    public static string DescribeExitCode(int exitCode) => exitCode switch
    {
        2 => Strings.Update_Exit_BadArguments,
        3 => Strings.Update_Exit_License,
        4 => Strings.Update_Exit_NotWritable,
        5 => Strings.Update_Exit_StillRunning,
        6 => Strings.Update_Exit_BadPackage,
        _ => Strings.Update_Exit_Unknown,
    };

    private void Show(string message, bool critical, bool canApply)
    {
        Message = message;
        IsCritical = critical;
        CanApply = canApply;
        IsVisible = true;
    }

    private sealed record NoticeState(string? DismissedVersion);
}
