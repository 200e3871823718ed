using System.Reflection;
using System.Runtime.InteropServices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Services;
using R3;

namespace DrasaVan.ViewModels;

/// <summary>
/// The About window: the program's version and folders, and the open-source components it is
/// built on (each opens its address). Copy puts the rows on the clipboard.
/// </summary>
public sealed partial class AboutViewModel : ObservableObject, IDisposable
{
    private readonly IExternalLauncher? _launcher;
    private readonly IClipboardService? _clipboard;
    /// <summary>
    /// A new timer assigned here disposes the previous one, so a second Copy within two seconds
    /// restarts the reset instead of letting the first timer clear the flag early.
    /// </summary>
    private readonly SerialDisposable _copiedReset = new();

    public AboutViewModel(IExternalLauncher? launcher, IClipboardService? clipboard)
    {
        _launcher = launcher;
        _clipboard = clipboard;
        var version = typeof(AboutViewModel).Assembly.GetName().Version?.ToString(3) ?? "0.0.0";
        Info =
        [
            new("Version", version),
            new(".NET", RuntimeInformation.FrameworkDescription),
            new("OS", RuntimeInformation.OSDescription),
            new("Data", Paths.Root),
        ];
        Components =
        [
            Component(typeof(ObservableObject), "CommunityToolkit.Mvvm", "MIT", "https://github.com/CommunityToolkit/dotnet"),
            Component(typeof(Observable), "R3", "MIT", "https://github.com/Cysharp/R3"),
            Component(typeof(Cysharp.Text.ZString), "ZString", "MIT", "https://github.com/Cysharp/ZString"),
            Component(typeof(ZLinq.ValueEnumerable), "ZLinq", "MIT", "https://github.com/Cysharp/ZLinq"),
            Component(typeof(Serilog.Log), "Serilog", "Apache-2.0", "https://serilog.net"),
            Component(typeof(Microsoft.Extensions.DependencyInjection.ServiceCollection), "Microsoft.Extensions.DependencyInjection", "MIT", "https://github.com/dotnet/runtime"),
            new("MailKit / MimeKit", "4.18.2", "MIT", "https://github.com/jstedfast/MailKit"),
            new("Microsoft.Data.Sqlite", "10.0", "MIT", "https://github.com/dotnet/efcore"),
            new("Markdig", "1.6.0", "BSD-2-Clause", "https://github.com/xoofx/markdig"),
        ];
    }

    public IReadOnlyList<AboutInfoRow> Info { get; }

    public IReadOnlyList<OssComponent> Components { get; }

    [ObservableProperty] private bool _isCopied;

    [RelayCommand]
    private void OpenComponent(OssComponent? component)
    {
        if (component is not null) _launcher?.Open(component.Url);
    }

    [RelayCommand]
    private void OpenDataFolder() => _launcher?.Open(Paths.Root);

    [RelayCommand]
    private void Copy()
    {
        // Without a clipboard service Copy does nothing and IsCopied stays false.
        if (_clipboard is null) return;
        _clipboard.SetText(string.Join(Environment.NewLine, Info.Select(r => $"{r.Label}: {r.Value}")));
        IsCopied = true;
        // The reset is observed on the context Copy ran on, so IsCopied is cleared there.
        _copiedReset.Disposable = Observable.Timer(TimeSpan.FromSeconds(2)).ObserveOnCurrentSynchronizationContext().Subscribe(_ => IsCopied = false);
    }

    public void Dispose() => _copiedReset.Dispose();

    /// <summary>
    /// The version comes from the assembly holding the given type; rows built with new(...) carry a
    /// fixed version string instead.
    /// </summary>
    private static OssComponent Component(Type type, string name, string license, string url) =>
        new(name, type.Assembly.GetName().Version?.ToString(3) ?? string.Empty, license, url);
}
