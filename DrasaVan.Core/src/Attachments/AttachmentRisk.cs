namespace DrasaVan.Core.Attachments;

/// <summary>
/// Judges an attachment by its file name alone: extensions that Windows runs, or that open in a
/// program able to run code, count as dangerous.
/// </summary>
public static class AttachmentRisk
{
    private static readonly HashSet<string> DangerousExtensions = new(StringComparer.OrdinalIgnoreCase)
    {
        ".exe", ".com", ".scr", ".pif", ".bat", ".cmd", ".msi", ".msp", ".cpl", ".dll", ".sys",
        ".js", ".jse", ".vbs", ".vbe", ".wsf", ".wsh", ".hta", ".ps1", ".psm1", ".jar", ".lnk",
        ".reg", ".scf", ".inf", ".application", ".appref-ms", ".iso", ".img", ".vhd", ".vhdx",
    };

    /// <summary>True when the last extension of <paramref name="fileName"/> is one Windows runs.</summary>
    public static bool IsDangerousExtension(string fileName)
    {
        if (string.IsNullOrWhiteSpace(fileName)) return false;
        // Trailing dots and spaces are dropped by Windows, so "a.exe." still runs as an .exe.
        var name = fileName.Trim().TrimEnd('.', ' ');
        return DangerousExtensions.Contains(Path.GetExtension(name));
    }
}
