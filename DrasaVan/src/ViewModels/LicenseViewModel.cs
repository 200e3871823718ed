/*
 * Shows the licence gate's current state as a status text and a detail text, and opens the licence
 * folder through the external launcher.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.License;
using DrasaVan.Licensing;
using DrasaVan.Localization;
using DrasaVan.Services;

namespace DrasaVan.ViewModels;

/// <summary>The licence window: the licence or trial state the gate reports, and its folder.</summary>
public sealed partial class LicenseViewModel : ObservableObject
{
    private readonly ILicenseGate _gate;
    /// <summary>
    /// Optional; without a launcher, opening the folder does nothing.
    /// </summary>
    private readonly IExternalLauncher? _launcher;

    public LicenseViewModel(ILicenseGate gate, IExternalLauncher? launcher)
    {
        _gate = gate;
        _launcher = launcher;
        Refresh();
    }

    [ObservableProperty] private string _statusText = string.Empty;
    [ObservableProperty] private string _detailText = string.Empty;

    /// <summary>
    /// Runs from the constructor and as a command, reading the gate afresh each time. The arms are
    /// tried in order, so Licensed wins over a grace period and a grace period wins over an active
    /// trial; missing day counts show as 0, and any other state shows the no-licence texts.
    /// </summary>
    [RelayCommand]
    private void Refresh()
    {
        var state = _gate.TrialState;
        (StatusText, DetailText) = state switch
        {
            { Status: TrialStatus.Licensed } => (Strings.License_Status_Licensed, string.Empty),
            { Mode: OperationMode.GracePeriod } => (ZString.Format(Strings.License_Status_GraceLeft, state.GraceDaysRemaining ?? 0), string.Empty),
            { Status: TrialStatus.Active } => (ZString.Format(Strings.License_Status_Trial, state.DaysRemaining ?? 0), string.Empty),
            _ => (Strings.License_Status_None, Strings.License_Status_NoneDetail),
        };
    }

    /// <summary>Where license.dat goes (the installer puts it there).</summary>
    [RelayCommand]
    private void OpenLicenseFolder() => _launcher?.Open(LicensePaths.ResolveRoot());
}
