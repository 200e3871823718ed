/*
 * Holds the result of a text edit: the new text plus the start and length of the selection. It is
 * an immutable value with member-wise equality, hashing, text formatting and deconstruction. Two
 * results are equal only when all three members are equal, with Text compared ordinally and
 * case-sensitively.
 */
using System.Text;

namespace DrasaVan.Core.Composing;

public readonly struct TextEditResult : IEquatable<TextEditResult>
{
    /// <summary>
    /// The constructor assigns all three members. Because the properties are init-only, a with
    /// expression can produce a copy that changes just one of them.
    /// </summary>
    public TextEditResult(string Text, int SelectionStart, int SelectionLength)
    {
        this.Text = Text;
        this.SelectionStart = SelectionStart;
        this.SelectionLength = SelectionLength;
    }

    public string Text { get; init; }

    public int SelectionStart { get; init; }

    public int SelectionLength { get; init; }

    /// <summary>
    /// Appends each member's value after a decoded label, in the order Text, SelectionStart,
    /// SelectionLength. It returns true to report that something was written.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append(StringDecoder.Decode(new byte[]
        {
            38,
            89,
            59,
            140,
            226,
            155,
            203
        }, new byte[]
        {
            114,
            60,
            67,
            248,
            194,
            166,
            235,
            150,
            228,
            141,
            62,
            44,
            222,
            246,
            43,
            20
        }));
        builder.Append(Text);
        builder.Append(StringDecoder.Decode(new byte[]
        {
            42,
            127,
            10,
            129,
            190,
            80,
            23,
            154,
            5,
            252,
            143,
            90,
            171,
            222,
            107,
            69,
            38,
            98,
            121
        }, new byte[]
        {
            6,
            95,
            89,
            228,
            210,
            53,
            116,
            238,
            108,
            147,
            225,
            9,
            223,
            191,
            25,
            49
        }));
        builder.Append(SelectionStart.ToString());
        builder.Append(StringDecoder.Decode(new byte[]
        {
            15,
            55,
            35,
            71,
            201,
            71,
            86,
            226,
            169,
            110,
            165,
            125,
            56,
            19,
            38,
            78,
            75,
            55,
            77,
            2
        }, new byte[]
        {
            35,
            23,
            112,
            34,
            165,
            34,
            53,
            150,
            192,
            1,
            203,
            49,
            93,
            125,
            65,
            58
        }));
        builder.Append(SelectionLength.ToString());
        return true;
    }

    public static bool operator !=(TextEditResult left, TextEditResult right)
    {
        return !(left == right);
    }

    public static bool operator ==(TextEditResult left, TextEditResult right)
    {
        return left.Equals(right);
    }

    /// <summary>
    /// The three member hashes are combined in a fixed order, so equal results always hash equally.
    /// The default string comparer gives a null Text a hash of 0.
    /// </summary>
    public override int GetHashCode()
    {
        return (EqualityComparer<string>.Default.GetHashCode(Text) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(SelectionStart)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(SelectionLength);
    }

    /// <summary>
    /// Returns false for null or for any other type. Otherwise it unboxes the value and compares
    /// member by member.
    /// </summary>
    public override bool Equals(object? obj)
    {
        return obj is TextEditResult && Equals((TextEditResult)obj);
    }

    /// <summary>
    /// Text uses the default ordinal comparison, so "A" and "a" count as different results even
    /// when the selections match.
    /// </summary>
    public bool Equals(TextEditResult other)
    {
        return EqualityComparer<string>.Default.Equals(Text, other.Text) && EqualityComparer<int>.Default.Equals(SelectionStart, other.SelectionStart) && EqualityComparer<int>.Default.Equals(SelectionLength, other.SelectionLength);
    }

    /// <summary>
    /// Lets a caller write var (text, start, length) = result to read all three values in the same
    /// order as the constructor.
    /// </summary>
    public void Deconstruct(out string text, out int selectionStart, out int selectionLength)
    {
        text = Text;
        selectionStart = SelectionStart;
        selectionLength = SelectionLength;
    }
}
