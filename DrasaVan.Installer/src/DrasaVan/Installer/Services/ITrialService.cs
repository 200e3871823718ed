using DrasaVan.Installer.Models;
using DrasaVan.Licensing;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Trial bookkeeping.
/// </summary>
public interface ITrialService
{
    /// <summary>
    /// Writes the trial file if none exists, otherwise reads the existing one.
    /// </summary>
    TrialInfo StartOrResume();

    /// <summary>
    /// Reads the existing trial file without creating one, or returns null when there is none.
    /// </summary>
    TrialInfo? TryReadExisting();
}
