using System;

namespace DrasaVan.Licensing;

/// <summary>
/// The trial's fixed length: 14 days from its recorded start (the installer's help text).
/// </summary>
public static class TrialChecker
{
    public static readonly TimeSpan TrialDuration = TimeSpan.FromDays(14);
}
