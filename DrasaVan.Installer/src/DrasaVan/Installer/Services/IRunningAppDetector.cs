namespace DrasaVan.Installer.Services;

/// <summary>
/// Tells whether the target install is currently running. Wrapped in an interface because the default
/// implementation enumerates processes and would not be deterministic in unit tests.
/// </summary>
public interface IRunningAppDetector
{
    /// <summary>
    /// Checks by install root, so another copy of the product in another folder does not count.
    /// </summary>
    bool IsRunning(string installRoot);

    /// <summary>
    /// Returns whether the app closed within the timeout.
    /// </summary>
    bool TryCloseGracefully(string installRoot, TimeSpan timeout);
}
