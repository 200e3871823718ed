/*
 * Edits compose-draft text and builds drafts from templates, normalizing line endings in any
 * inserted text. ReplaceRange and CreateDraftFromTemplate both use NormalizeLineEndings, so
 * inserted text follows the same line-ending rules as template bodies.
 */
namespace DrasaVan.Core.Composing;

public static class ComposeDraftTransforms
{
    /// <summary>
    /// A null text is treated as empty, and the range is clamped to the text. Example: for "hello",
    /// start 3, length 10 and replacement "X", the length clamps to 2, giving "helX" with the caret
    /// at 4. A negative start becomes 0.
    /// </summary>
    public static TextEditResult ReplaceRange(string? text, int start, int length, string? replacement)
    {
        if (text == null)
        {
            text = System.String.Empty;
        }
        // The replacement is normalized before it is measured, so the caret lands after the
        // normalized text and not after the raw input.
        string normalized = NormalizeLineEndings(replacement ?? System.String.Empty);
        int clampedStart = System.Math.Clamp(start, 0, text.Length);
        int clampedLength = System.Math.Clamp(length, 0, text.Length - clampedStart);
        string newText = text.Substring(0, clampedStart) + normalized + text.Substring(clampedStart + clampedLength);
        int caret = clampedStart + normalized.Length;
        return new TextEditResult(newText, caret, 0);
    }

    public static global::DrasaVan.Core.Models.MailDraft CreateDraftFromTemplate(global::DrasaVan.Core.Models.MailTemplate template)
    {
        global::DrasaVan.Core.Models.MailDraft draft = new global::DrasaVan.Core.Models.MailDraft { Subject = template.Subject };
        // Only the body is normalized; the subject is copied as is.
        draft.TextBody = NormalizeLineEndings(template.Body);
        draft.BodyFormat = template.BodyFormat;
        return draft;
    }

    /// <summary>
    /// The three ordinal replacements run in sequence, so each one works on the output of the
    /// previous one. The last replacement maps a decoded token to Environment.NewLine, which makes
    /// the result depend on the platform.
    /// </summary>
    private static string NormalizeLineEndings(string value)
        => value.Replace(StringDecoder.Decode(new byte[] { 12, 149 }, new byte[] { 1, 159, 142, 124, 199, 252, 209, 193, 234, 2, 45, 15, 108, 101, 5, 147 }), StringDecoder.Decode(new byte[] { 157 }, new byte[] { 151, 179, 231, 177, 136, 207, 142, 60, 216, 106, 191, 254, 210, 67, 138, 108 }), System.StringComparison.Ordinal).Replace(StringDecoder.Decode(new byte[] { 235 }, new byte[] { 230, 198, 62, 240, 127, 125, 211, 208, 213, 233, 237, 165, 31, 103, 154, 126 }), StringDecoder.Decode(new byte[] { 41 }, new byte[] { 35, 161, 235, 6, 200, 217, 41, 241, 117, 210, 103, 190, 78, 142, 17, 211 }), System.StringComparison.Ordinal).Replace(StringDecoder.Decode(new byte[] { 184 }, new byte[] { 178, 50, 250, 25, 214, 101, 228, 30, 116, 35, 138, 195, 152, 34, 251, 226 }), System.Environment.NewLine, System.StringComparison.Ordinal);

    public static System.Collections.Generic.IEnumerable<global::DrasaVan.Core.Models.MailTemplate> GetCompatibleTemplates(System.Collections.Generic.IEnumerable<global::DrasaVan.Core.Models.MailTemplate> templates, DrasaVan.Core.Models.MailBodyFormat bodyFormat)
    {
        // Plain-text templates always pass the filter, and any template passes when the draft
        // format is Markdown. Where is lazy, so the filter runs only when the result is
        // enumerated.
        return System.Linq.Enumerable.Where<DrasaVan.Core.Models.MailTemplate>(templates, template => template.BodyFormat == DrasaVan.Core.Models.MailBodyFormat.PlainText
            || bodyFormat == DrasaVan.Core.Models.MailBodyFormat.Markdown);
    }
}
