using DrasaVan.ViewModels;

namespace DrasaVan.Services;

/// <summary>Opens the program's windows for the view models (WindowService).</summary>
public interface IWindowService
{
    /// <summary>
    /// Graph, board, excluded rules, compose and help open modeless; preferences, about, license
    /// and accounts are modal.
    /// </summary>
    void ShowThreadGraph(ThreadGraphViewModel thread);
    void ShowBallBoard(BallBoardViewModel vm);
    void ShowExcludedRules(ExcludedRulesViewModel vm);
    void ShowPreferences(PreferencesViewModel viewModel);
    void ShowCompose(ComposeViewModel viewModel);
    void ShowAbout();
    void ShowHelp();
    void ShowLicense();
    void ShowAccounts();
}
