/*
 * Starts or resumes the trial through TrialBootstrap, then reads trial.dat back as TrialInfo JSON.
 * StartOrResume depends on the bootstrap having written the file first. TryReadExisting turns a
 * missing, unreadable or malformed file into null.
 */
using System.IO;
using System.Text.Json;
using DrasaVan.Installer.Models;
using DrasaVan.Licensing;
using DrasaVan.Platform;

namespace DrasaVan.Installer.Services;

/// <summary>
/// The trial is anchored by <see cref="TrialBootstrap"/> (registry and <c>trial.dat</c>); this reads
/// the file back.
/// </summary>
public sealed class TrialService : ITrialService
{
    private readonly IPathService _paths;

    public TrialService(IPathService paths) => _paths = paths;

    public TrialInfo StartOrResume()
    {
        TrialBootstrap.EnsureStarted(_paths.LicenseRoot);
        // A null read right after the bootstrap means the file is absent or unreadable, and this
        // is reported as an IOException.
        return TryReadExisting() ?? throw new IOException($"Could not write {_paths.TrialFilePath}");
    }

    public TrialInfo? TryReadExisting()
    {
        try
        {
            string path = _paths.TrialFilePath;
            return File.Exists(path) ? JsonSerializer.Deserialize<TrialInfo>(File.ReadAllText(path)) : null;
        }
        catch
        {
            return null;
        }
    }
}
