/*
 * Shell state: the page on show and whether this run is an uninstall. WindowTitle is re-raised
 * when IsUninstall changes and on any change the localization provider reports, so the title
 * follows the selected language.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Installer.Localization;

namespace DrasaVan.Installer.ViewModels;

public sealed partial class InstallerShellViewModel : ObservableObject
{
    [ObservableProperty] private PageViewModelBase? _currentPage;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(WindowTitle))]
    private bool _isUninstall;

    public InstallerShellViewModel()
    {
        LocalizationProvider.Instance.PropertyChanged += (_, _) =>
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(WindowTitle)));
    }

    public string WindowTitle => Loc.S(IsUninstall ? "Shell_Title_Uninstall" : "Shell_Title_Setup");
}
