/*
 * View model for the failure page: it turns the error recorded on the shared installation context
 * into a localized message, shows the raw message as detail, and offers a retry from the
 * install-path page or closing with a failure code.
 */
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class ErrorPageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly InstallationContext _context;

    public ErrorPageViewModel(INavigationService nav, InstallationContext context)
    {
        _nav = nav;
        _context = context;
    }

    public override string Title => Loc.S("Error_Title");

    /// <summary>
    /// Only five error kinds have their own text; any other value, including new ones added to the
    /// enum, falls back to the generic message.
    /// </summary>
    public string Body => _context.LastErrorKind switch
    {
        ErrorKind.FileInUse => Loc.S("Error_FileInUse"),
        ErrorKind.InstallPathNotWritable => Loc.S("Error_PathNotWritable"),
        ErrorKind.PackageExtractionFailed => Loc.S("Error_ExtractionFailed"),
        ErrorKind.InvalidLicenseSignature => Loc.S("License_Error_Signature"),
        ErrorKind.InvalidLicenseExpired => Loc.S("License_Error_Expired"),
        _ => Loc.S("Error_Generic"),
    };

    /// <summary>
    /// Raw, unlocalized text straight from the context; it may be null.
    /// </summary>
    public string? Detail => _context.LastErrorMessage;

    [RelayCommand]
    private void Retry() => _nav.NavigateTo<InstallPathPageViewModel>();

    [RelayCommand]
    private void Close() => Application.Current?.Shutdown(1);
}
