/*
 * Unit checks for the attachment risk rules and the compose toolbar's text edits, with no server
 * involved. The zip test builds a small archive in memory and sets one header bit to make an entry
 * look encrypted. The toolbar test checks both the edited text and where the selection lands.
 */
using System.IO.Compression;
using DrasaVan.Core.Attachments;
using DrasaVan.Core.Composing;

namespace DrasaVan.Tests.Client.More;

public class ComposeAndAttachmentRulesTests
{
    /// <summary>
    /// Only the last extension counts, and a trailing dot and space do not hide ".exe". So
    /// "Invoice.PDF.js" and "run.exe. " are dangerous, while an empty name is not.
    /// </summary>
    [Theory]
    [InlineData("Invoice.PDF.js", true)]
    [InlineData("run.exe. ", true)]
    [InlineData("report.pdf", false)]
    [InlineData("", false)]
    public void Dangerous_extension_is_judged_by_the_last_extension(string name, bool dangerous) =>
        Assert.Equal(dangerous, AttachmentRisk.IsDangerousExtension(name));

    [Fact]
    public void Program_under_a_harmless_name_is_spoofing_but_not_under_its_own()
    {
        // Starts with the "MZ" signature of a Windows executable, so the content is judged apart
        // from the file name.
        byte[] pe = [(byte)'M', (byte)'Z', 0x90, 0, 3, 0];
        Assert.True(AttachmentContentInspection.Inspect("invoice.pdf", pe).ExecutableSpoofing);
        Assert.False(AttachmentContentInspection.Inspect("tool.exe", pe).ExecutableSpoofing);
        Assert.Equal(AttachmentContentInspection.None, AttachmentContentInspection.Inspect("x.pdf", null));
    }

    [Fact]
    public void Zip_with_an_encrypted_entry_is_a_password_protected_archive()
    {
        var plain = Zip();
        Assert.False(AttachmentContentInspection.Inspect("a.zip", plain).PasswordProtectedArchive);
        // The second entry's general purpose flags (offset 6 of its local header) get bit 0.
        var encrypted = (byte[])plain.Clone();
        int second = IndexOfHeader(encrypted, 1);
        encrypted[second + 6] |= 1;
        Assert.True(AttachmentContentInspection.Inspect("a.zip", encrypted).PasswordProtectedArchive);
    }

    [Fact]
    public void Toolbar_edits_wrap_link_and_prefix_the_selection()
    {
        // The selection stays on the wrapped word, moving from 4 to 6 past the two-character
        // marker. With nothing selected, the caret ends between the two markers.
        Assert.Equal(new TextEditResult("say **hi** now", 6, 2), BodyComposer.Wrap("say hi now", 4, 2, "**"));
        Assert.Equal(new TextEditResult("a**", 2, 0), BodyComposer.Wrap("a", 1, 0, "*"));
        var link = BodyComposer.InsertLink("see docs", 4, 4);
        Assert.Equal("see [docs](https://)", link.Text);
        // The selection ends on the URL placeholder, so typing replaces it.
        Assert.Equal("https://", link.Text.Substring(link.SelectionStart, link.SelectionLength));
        // Every line the selection touches gets the prefix, the untouched last line does not.
        var quoted = BodyComposer.PrefixLines("one\ntwo\nthree", 2, 3, "> ");
        Assert.Equal("> one\n> two\nthree", quoted.Text);
        // The selection from 2 with length 3 spans "e\nt", so lines one and two get "> ". The new
        // selection covers both lines: 5 + 1 + 5 = 11 characters.
        Assert.Equal((0, 11), (quoted.SelectionStart, quoted.SelectionLength));
    }

    private static byte[] Zip()
    {
        using var stream = new MemoryStream();
        // leaveOpen keeps the stream usable after the archive is disposed. Disposal writes the
        // central directory, so ToArray must come after this block. NoCompression keeps the
        // entries as stored.
        using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
        {
            foreach (var name in new[] { "a.txt", "b.txt" })
            {
                using var writer = new StreamWriter(zip.CreateEntry(name, CompressionLevel.NoCompression).Open());
                writer.Write("content of " + name);
            }
        }
        return stream.ToArray();
    }

    private static int IndexOfHeader(byte[] b, int nth)
    {
        // Looks for the local file header signature 50 4B 03 04 and returns the zero-based nth
        // match, or -1. seen is compared before it is incremented, so nth 1 finds the second
        // header.
        for (int i = 0, seen = 0; i + 4 <= b.Length; i++)
            if (b[i] == 0x50 && b[i + 1] == 0x4B && b[i + 2] == 3 && b[i + 3] == 4 && seen++ == nth) return i;
        return -1;
    }
}
