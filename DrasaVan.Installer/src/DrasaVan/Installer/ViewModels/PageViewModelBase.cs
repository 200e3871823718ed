/*
 * Base for every page view model: each page subscribes to the shared localization provider when
 * constructed and, on any language change, raises PropertyChanged with a null name so bindings
 * re-read all its properties, including localized Title and Subtitle.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;

namespace DrasaVan.Installer.ViewModels;

public abstract class PageViewModelBase : ObservableObject, IDisposable
{
    protected PageViewModelBase()
    {
        LocalizationProvider.Instance.PropertyChanged += OnLanguageChanged;
    }

    public abstract string Title { get; }

    public virtual string? Subtitle => null;

    // 言語が切り替わったら、静的文字列を引いている箇所を全部読み直す。
    private void OnLanguageChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        => OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(null));

    /// <summary>
    /// Without this unsubscribe, the long-lived provider's event keeps a discarded page reachable
    /// and still raising notifications.
    /// </summary>
    public virtual void Dispose() => LocalizationProvider.Instance.PropertyChanged -= OnLanguageChanged;
}
