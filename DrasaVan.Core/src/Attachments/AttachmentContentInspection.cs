namespace DrasaVan.Core.Attachments;

/// <summary>
/// What the bytes of an attachment show that its name does not: a program under a harmless
/// name, or a ZIP archive whose entries are encrypted (a password hides them from scanners).
/// </summary>
public sealed record AttachmentContentInspection(bool ExecutableSpoofing, bool PasswordProtectedArchive)
{
    public static AttachmentContentInspection None { get; } = new(false, false);

    /// <summary>Inspects the content; missing content shows nothing.</summary>
    public static AttachmentContentInspection Inspect(string fileName, byte[]? content)
    {
        if (content is null || content.Length < 4) return None;
        // A Windows program (MZ header) whose name does not say so is disguised as something else.
        bool executable = content[0] == (byte)'M' && content[1] == (byte)'Z';
        bool spoofing = executable && !AttachmentRisk.IsDangerousExtension(fileName ?? string.Empty);
        return new AttachmentContentInspection(spoofing, HasEncryptedZipEntry(content));
    }

    /// <summary>
    /// Walks the ZIP local file headers ("PK\x03\x04"); bit 0 of the general purpose flags marks
    /// an encrypted entry.
    /// </summary>
    private static bool HasEncryptedZipEntry(byte[] content)
    {
        if (!IsLocalHeader(content, 0)) return false;
        int offset = 0;
        while (offset + 30 <= content.Length && IsLocalHeader(content, offset))
        {
            int flags = ReadUInt16(content, offset + 6);
            if ((flags & 0x1) != 0) return true;
            // With bit 3 set the sizes follow the data, so the next header cannot be found here.
            if ((flags & 0x8) != 0) return false;
            long compressedSize = (uint)(ReadUInt16(content, offset + 18) | ReadUInt16(content, offset + 20) << 16);
            int nameLength = ReadUInt16(content, offset + 26);
            int extraLength = ReadUInt16(content, offset + 28);
            long next = offset + 30L + nameLength + extraLength + compressedSize;
            if (next > content.Length) return false;
            offset = (int)next;
        }
        return false;
    }

    private static bool IsLocalHeader(byte[] b, int i) =>
        i + 4 <= b.Length && b[i] == 0x50 && b[i + 1] == 0x4B && b[i + 2] == 0x03 && b[i + 3] == 0x04;

    private static int ReadUInt16(byte[] b, int i) => b[i] | b[i + 1] << 8;
}
