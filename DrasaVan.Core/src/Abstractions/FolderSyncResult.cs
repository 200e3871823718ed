/*
 * Carries the outcome of one folder sync: validity value, highest UID, new messages and newly read
 * UIDs.
 */
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Abstractions;

public sealed class FolderSyncResult
{
    public uint UidValidity { get; init; }

    public uint HighestUid { get; init; }

    /// <summary>
    /// The collections default to empty lists, so an unset result still enumerates without null
    /// checks.
    /// </summary>
    public bool InvalidatePrevious { get; init; }

    public IReadOnlyList<MailMessage> NewMessages { get; init; } = [];

    public IReadOnlyList<string> NewlyReadUids { get; init; } = [];
}
