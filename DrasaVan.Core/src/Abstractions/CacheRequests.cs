/*
 * Sealed records with value equality, holding cached attachment metadata, folder UID counters and
 * message keys.
 */
namespace DrasaVan.Core.Abstractions;

public sealed record CachedAttachmentMeta(string FileName, string ContentType, long Size);
public sealed record FolderCacheState(uint UidValidity, uint HighestUid);
public sealed record CachedMessageKey(string FolderId, string Uid, long RowId);
