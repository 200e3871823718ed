/*
 * Collects a license token or lets the user choose a trial, and shows a notice about an installed
 * license or an existing trial. The constructor prefills the token from the context first and from
 * the installed token second, and works out how many days a stored trial has left. UseLicense
 * validates the token and, only on success, stores it with its payload in the context. StartTrial
 * clears both and marks the install as a trial. Both paths continue to the install path page.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class LicenseKeyPageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly ILicenseService _license;
    private readonly ITrialService _trial;
    private readonly InstallationContext _context;
    /// <summary>
    /// Null when no trial record exists, and 0 once the trial has expired.
    /// </summary>
    private readonly int? _trialDaysLeft;
    /// <summary>
    /// Set only when the prefilled token came from the installed license rather than from the
    /// context.
    /// </summary>
    private readonly bool _installedLicenseUsable;

    [ObservableProperty] private string _licenseToken = string.Empty;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ValidationMessage))]
    private string? _validationKey;

    public LicenseKeyPageViewModel(
        INavigationService nav,
        ILicenseService license,
        ITrialService trial,
        InstallationContext context)
    {
        _nav = nav;
        _license = license;
        _trial = trial;
        _context = context;

        var installedToken = _license.ReadInstalledToken();
        // A token already in the context, for example one entered before navigating back, takes
        // precedence over the installed one.
        if (!string.IsNullOrWhiteSpace(context.RawLicenseToken))
            LicenseToken = context.RawLicenseToken;
        else if (installedToken is not null)
        {
            LicenseToken = installedToken;
            _installedLicenseUsable = _license.Validate(installedToken).Success;
        }

        var existing = _trial.TryReadExisting();
        if (existing is not null)
        {
            var left = existing.ExpiresAtUtc - DateTime.UtcNow;
            // Rounded up so a partial day counts as a day: 1.2 days left shows 2, and a time
            // already past shows 0.
            _trialDaysLeft = left > TimeSpan.Zero ? (int)Math.Ceiling(left.TotalDays) : 0;
        }
    }

    public override string Title => Loc.S("License_Title");
    public override string Subtitle => Loc.S("License_Subtitle");

    /// <summary>
    /// A null key means no message. NotifyPropertyChangedFor refreshes this text whenever the key
    /// changes.
    /// </summary>
    public string? ValidationMessage => ValidationKey is null ? null : Loc.S(ValidationKey);

    /// <summary>
    /// A usable installed license takes precedence over the trial state. With neither a trial
    /// record nor a usable license, no notice is shown.
    /// </summary>
    public string? TrialNotice => _installedLicenseUsable
        ? Loc.S("License_Installed")
        : _trialDaysLeft is { } d
            ? d > 0 ? Loc.F("License_TrialRunning", _trialDaysLeft.Value) : Loc.S("License_TrialEnded")
            : null;

    [RelayCommand]
    private void UseLicense()
    {
        // The raw input is validated here, and only the copy stored in the context is trimmed.
        var result = _license.Validate(LicenseToken);
        if (!result.Success)
        {
            ValidationKey = result.MessageKey;
            return;
        }

        _context.RawLicenseToken = LicenseToken.Trim();
        _context.LicensePayload = result.Payload;
        _context.IsTrial = false;
        ValidationKey = null;
        _nav.NavigateTo<InstallPathPageViewModel>();
    }

    [RelayCommand]
    private void StartTrial()
    {
        // Clearing the token and payload keeps a license entered earlier from being carried into a
        // trial install.
        _context.IsTrial = true;
        _context.RawLicenseToken = null;
        _context.LicensePayload = null;
        ValidationKey = null;
        _nav.NavigateTo<InstallPathPageViewModel>();
    }

    [RelayCommand]
    private void Back() => _nav.GoBack();
}
