namespace DrasaVan.Core.Models;

/// <summary>Reads a folder's role from its name, for servers that mark no special-use folders.</summary>
public static class MailFolderNaming
{
    private static readonly (MailFolderKind Kind, string[] Names)[] KnownNames =
    [
        (MailFolderKind.Inbox, ["inbox", "受信トレイ"]),
        (MailFolderKind.Sent, ["sent", "sent items", "sent mail", "sent messages", "送信済み", "送信済みアイテム"]),
        (MailFolderKind.Drafts, ["drafts", "draft", "下書き"]),
        (MailFolderKind.Trash, ["trash", "deleted items", "deleted messages", "bin", "ゴミ箱", "削除済みアイテム"]),
        (MailFolderKind.Junk, ["junk", "spam", "junk e-mail", "junk email", "迷惑メール"]),
        (MailFolderKind.Archive, ["archive", "archives", "all mail", "アーカイブ"]),
    ];

    /// <summary>The kind of the folder's last path segment, or Other.</summary>
    public static MailFolderKind KindOf(string folderName)
    {
        var name = (folderName ?? string.Empty).Trim();
        var cut = name.LastIndexOfAny(['/', '.']);
        if (cut >= 0) name = name[(cut + 1)..];
        foreach (var (kind, names) in KnownNames)
            if (names.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase))) return kind;
        return MailFolderKind.Other;
    }
}
