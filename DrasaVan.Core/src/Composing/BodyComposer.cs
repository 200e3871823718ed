namespace DrasaVan.Core.Composing;

/// <summary>
/// The compose toolbar's text edits on the body (Markdown marks): wrap the selection, make it a
/// link, prefix its lines. Each returns the new text and the selection to restore.
/// </summary>
public static class BodyComposer
{
    /// <summary>"**" around the selection; with nothing selected the caret lands between the marks.</summary>
    public static TextEditResult Wrap(string? text, int start, int length, string marker)
    {
        var (value, s, l) = Clamp(text, start, length);
        var selected = value.Substring(s, l);
        var result = value[..s] + marker + selected + marker + value[(s + l)..];
        return new TextEditResult(result, s + marker.Length, l);
    }

    /// <summary>"[selection](https://)" with the address part selected, ready to be typed over.</summary>
    public static TextEditResult InsertLink(string? text, int start, int length)
    {
        const string Scheme = "https://";
        var (value, s, l) = Clamp(text, start, length);
        var label = "[" + value.Substring(s, l) + "](";
        var result = value[..s] + label + Scheme + ")" + value[(s + l)..];
        return new TextEditResult(result, s + label.Length, Scheme.Length);
    }

    /// <summary>
    /// Puts <paramref name="prefix"/> before every line the selection touches; the edited lines
    /// come back selected.
    /// </summary>
    public static TextEditResult PrefixLines(string? text, int start, int length, string prefix)
    {
        var (value, s, l) = Clamp(text, start, length);
        int lineStart = s == 0 ? 0 : value.LastIndexOf('\n', s - 1) + 1;
        // A selection ending right after a line break does not take in the next line.
        int last = l > 0 && value[s + l - 1] == '\n' ? s + l - 1 : s + l;
        int lineEnd = value.IndexOf('\n', last);
        if (lineEnd < 0) lineEnd = value.Length;
        var block = value[lineStart..lineEnd];
        var prefixed = prefix + block.Replace("\n", "\n" + prefix, StringComparison.Ordinal);
        var result = value[..lineStart] + prefixed + value[lineEnd..];
        return new TextEditResult(result, lineStart, prefixed.Length);
    }

    private static (string Text, int Start, int Length) Clamp(string? text, int start, int length)
    {
        var value = text ?? string.Empty;
        int s = Math.Clamp(start, 0, value.Length);
        return (value, s, Math.Clamp(length, 0, value.Length - s));
    }
}
