using DrasaVan.Installer.ViewModels;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Page switching and back-navigation, behind an interface so a view model can request "next page" without
/// knowing that a <c>ContentControl</c> exists (and, just as importantly, so tests can run without one).
/// </summary>
public interface INavigationService
{
    /// <summary>
    /// False on the first page, where there is no earlier page.
    /// </summary>
    bool CanGoBack { get; }

    /// <summary>
    /// Selects the page by its view-model type, not by a view.
    /// </summary>
    void NavigateTo<TViewModel>() where TViewModel : PageViewModelBase;

    void GoBack();
}
