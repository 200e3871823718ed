/*
 * Builds the subject, quoted body and threading headers for a reply or forward from an existing
 * MailMessage. Each static method works on its own and keeps no shared state. Every fixed piece of
 * text (prefixes, labels, separators, the attribution format) comes from StringDecoder.Decode at
 * the moment of the call. Both quote builders take the body from MailTextNormalizer.NormalizeToLf
 * and write into a pooled ZString builder that is released when its using block ends. The
 * threading method returns an In-Reply-To value and a fresh references list for the new message.
 */
using System.Buffers;
using Cysharp.Text;
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Composing;

public static class MailReplyComposeService
{
    /// <summary>
    /// Adds a decoded prefix to the subject unless the subject already starts with a decoded
    /// marker. The marker check ignores case and is ordinal, so it does not depend on culture. The
    /// text that is checked and the text that is prepended are decoded separately from different
    /// byte arrays. A null subject throws a NullReferenceException at StartsWith.
    /// </summary>
    public static string EnsureSubjectPrefix(string subject)
    {
        // The match is only at the start of the string, so a marker that appears later in the
        // subject still gets a prefix.
        if (!subject.StartsWith(StringDecoder.Decode(new byte[]
        {
            151,
            31,
            102
        }, new byte[]
        {
            197,
            122,
            92,
            64,
            31,
            0,
            123,
            215,
            11,
            174,
            253,
            239,
            89,
            113,
            28,
            40
        }), StringComparison.OrdinalIgnoreCase))
        {
            // ZString.Concat joins the prefix and the subject through a pooled buffer rather than
            // through string concatenation.
            return ZString.Concat<string, string>(StringDecoder.Decode(new byte[]
            {
                185,
                31,
                163,
                140
            }, new byte[]
            {
                235,
                122,
                153,
                172,
                59,
                242,
                80,
                249,
                138,
                141,
                242,
                233,
                211,
                162,
                35,
                179
            }), subject);
        }
        // If the marker is present, the same string instance is returned unchanged.
        return subject;
    }

    /// <summary>
    /// The forward version accepts either of two decoded markers as proof that the subject already
    /// has a prefix. It prepends its own decoded text only when both StartsWith checks fail. Both
    /// checks ignore case and are ordinal.
    /// </summary>
    public static string EnsureForwardSubjectPrefix(string subject)
    {
        if (!subject.StartsWith(StringDecoder.Decode(new byte[]
        {
            92,
            202,
            236,
            27
        }, new byte[]
        {
            26,
            189,
            136,
            33,
            194,
            199,
            128,
            62,
            97,
            2,
            34,
            87,
            62,
            75,
            145,
            250
        }), StringComparison.OrdinalIgnoreCase) && !subject.StartsWith(StringDecoder.Decode(new byte[]
        {
            108,
            203,
            155
        }, new byte[]
        {
            42,
            188,
            161,
            255,
            1,
            220,
            95,
            114,
            156,
            12,
            125,
            124,
            199,
            196,
            229,
            36
        }), StringComparison.OrdinalIgnoreCase))
        {
            // This runs only when neither marker was found at the start of the subject.
            return ZString.Concat<string, string>(StringDecoder.Decode(new byte[]
            {
                51,
                6,
                153,
                157,
                13
            }, new byte[]
            {
                117,
                113,
                253,
                167,
                45,
                134,
                18,
                78,
                221,
                154,
                107,
                130,
                193,
                166,
                47,
                209
            }), subject);
        }
        return subject;
    }

    /// <summary>
    /// Produces reply text in this order: two empty lines, one attribution line built from the
    /// sender and the local send time, then each line of the original body with a decoded quote
    /// marker in front. Because the builder comes from a pool, ToString must be called before the
    /// using block disposes it.
    /// </summary>
    public static string ComposeReplyQuote(MailMessage original)
    {
        // Disposing the builder returns its rented buffer to the pool, so the builder must not
        // escape this block.
        using (Utf16ValueStringBuilder builder = ZString.CreateStringBuilder())
        {
            builder.AppendLine();
            builder.AppendLine();
            // The message date is converted to the local time zone of the machine before
            // formatting, so the same message can show different times on different machines.
            builder.AppendFormat<DateTime, MailAddress>(StringDecoder.Decode(new byte[]
            {
                166,
                121,
                41,
                188,
                172,
                184,
                163,
                182,
                83,
                122,
                253,
                209,
                39,
                250,
                79,
                123,
                201,
                95,
                65,
                253,
                241,
                239,
                167,
                227,
                10,
                120,
                227,
                225,
                74,
                162,
                89,
                112,
                157,
                114,
                51
            }, new byte[]
            {
                233,
                23,
                9,
                199,
                156,
                130,
                218,
                207,
                42,
                3,
                210,
                156,
                106,
                213,
                43,
                31
            }), original.Date.LocalDateTime, original.From);
            // The format string is followed by a separate line break, so the quoted body starts on
            // a new line.
            builder.AppendLine();
            // Splitting on '\n' with StringSplitOptions.None keeps empty entries. Blank lines are
            // therefore quoted too, and a trailing newline produces one last empty quoted line.
            // For example, "a\n\nb\n" splits into ["a", "", "b", ""], which gives four quoted
            // lines.
            string[] lines = MailTextNormalizer.NormalizeToLf(original).Split('\n', StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // The quote marker is decoded again on every loop pass and is written before the
                // line text.
                builder.Append(StringDecoder.Decode(new byte[]
                {
                    228,
                    138
                }, new byte[]
                {
                    218,
                    170,
                    43,
                    145,
                    83,
                    28,
                    39,
                    59,
                    135,
                    67,
                    143,
                    134,
                    189,
                    1,
                    136,
                    67
                }));
                // TrimEnd('\r') removes any carriage return left after the split, so a CRLF line
                // does not carry a stray '\r' into the quote.
                builder.AppendLine(line.TrimEnd('\r'));
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// Produces a forwarded header block followed by the original body, which is appended without
    /// quoting. The block has two empty lines, a decoded separator line, then labelled From, date
    /// and Subject lines. To and Cc lines are added only when those lists are non-empty. An empty
    /// line separates the block from the body.
    /// </summary>
    public static string ComposeForwardQuote(MailMessage original)
    {
        using (Utf16ValueStringBuilder builder = ZString.CreateStringBuilder())
        {
            builder.AppendLine();
            builder.AppendLine();
            builder.AppendLine(StringDecoder.Decode(new byte[]
            {
                63,
                183,
                28,
                146,
                0,
                77,
                67,
                142,
                63,
                127,
                136,
                205,
                218,
                102,
                255,
                1,
                96,
                254,
                84,
                219,
                13,
                13,
                11,
                208,
                97,
                51,
                207,
                238,
                149,
                57,
                165,
                77,
                63,
                183,
                28,
                146,
                0,
                77,
                67
            }, new byte[]
            {
                18,
                154,
                49,
                191,
                45,
                96,
                110,
                163,
                18,
                82,
                168,
                139,
                181,
                20,
                136,
                96
            }));
            // Each AppendFormat here writes no line end of its own, so an explicit AppendLine
            // follows every header line.
            builder.AppendFormat<MailAddress>(StringDecoder.Decode(new byte[]
            {
                7,
                92,
                151,
                4,
                5,
                224,
                8,
                236,
                196
            }, new byte[]
            {
                65,
                46,
                248,
                105,
                63,
                192,
                115,
                220,
                185,
                173,
                193,
                108,
                157,
                168,
                113,
                79
            }), original.From);
            builder.AppendLine();
            // As in the reply quote, the date is shown in the machine's local time zone.
            builder.AppendFormat<DateTime>(StringDecoder.Decode(new byte[]
            {
                85,
                219,
                224,
                187,
                137,
                253,
                39,
                48,
                31,
                241,
                128,
                141,
                234,
                196,
                0,
                229,
                62,
                222,
                240,
                254,
                251,
                149,
                102,
                109,
                72,
                245
            }, new byte[]
            {
                17,
                186,
                148,
                222,
                179,
                221,
                92,
                0,
                37,
                136,
                249,
                244,
                147,
                235,
                77,
                168
            }), original.Date.LocalDateTime);
            builder.AppendLine();
            builder.AppendFormat<string>(StringDecoder.Decode(new byte[]
            {
                199,
                93,
                99,
                125,
                85,
                199,
                89,
                249,
                176,
                237,
                80,
                175
            }, new byte[]
            {
                148,
                40,
                1,
                23,
                48,
                164,
                45,
                195,
                144,
                150,
                96,
                210,
                171,
                143,
                106,
                56
            }), original.Subject);
            builder.AppendLine();
            // If there are no recipients, the whole To line is left out instead of being written
            // with an empty value.
            if (original.To.Count > 0)
            {
                builder.Append(StringDecoder.Decode(new byte[]
                {
                    41,
                    12,
                    79,
                    105
                }, new byte[]
                {
                    125,
                    99,
                    117,
                    73,
                    54,
                    150,
                    7,
                    250,
                    11,
                    90,
                    191,
                    186,
                    222,
                    40,
                    154,
                    182
                }));
                // The addresses are rendered with MailAddress.ToString and joined with a decoded
                // separator placed only between them. One address therefore produces no separator.
                builder.AppendJoin<string>(StringDecoder.Decode(new byte[]
                {
                    75,
                    44
                }, new byte[]
                {
                    103,
                    12,
                    202,
                    11,
                    180,
                    57,
                    229,
                    33,
                    164,
                    214,
                    52,
                    182,
                    4,
                    10,
                    214,
                    42
                }), Enumerable.Select<MailAddress, string>(original.To, (MailAddress address) => address.ToString()));
                builder.AppendLine();
            }
            // The Cc line follows the same rules as the To line and is skipped when the list is
            // empty.
            if (original.Cc.Count > 0)
            {
                builder.Append(StringDecoder.Decode(new byte[]
                {
                    158,
                    119,
                    226,
                    216
                }, new byte[]
                {
                    221,
                    20,
                    216,
                    248,
                    92,
                    122,
                    14,
                    70,
                    233,
                    184,
                    172,
                    140,
                    232,
                    47,
                    41,
                    40
                }));
                builder.AppendJoin<string>(StringDecoder.Decode(new byte[]
                {
                    209,
                    45
                }, new byte[]
                {
                    253,
                    13,
                    135,
                    18,
                    11,
                    93,
                    136,
                    35,
                    247,
                    189,
                    111,
                    233,
                    168,
                    32,
                    90,
                    12
                }), Enumerable.Select<MailAddress, string>(original.Cc, (MailAddress address) => address.ToString()));
                builder.AppendLine();
            }
            // This empty line ends the header block. The body after it is appended as-is, with no
            // quote markers and no trailing newline.
            builder.AppendLine();
            builder.Append(MailTextNormalizer.NormalizeToLf(original));
            return builder.ToString();
        }
    }

    /// <summary>
    /// Returns the In-Reply-To value and the References list for a reply. Both lists returned are
    /// new copies, so the caller can change them without affecting the original message.
    /// </summary>
    public static (string? InReplyTo, List<string> References) ComposeReplyThreading(MailMessage original)
    {
        string? messageId = original.MessageId;
        // If the original has no message ID, there is nothing to reply to. In-Reply-To is null and
        // the existing references are copied unchanged.
        if (string.IsNullOrEmpty(messageId))
        {
            return (null, Enumerable.ToList<string>(original.References));
        }
        // The message ID is added to the end of the original references, and duplicates are then
        // removed ignoring case, keeping the first occurrence. For example, References ["<a>",
        // "<B>"] with MessageId "<b>" gives ["<a>", "<B>"], because "<b>" matches "<B>" and is
        // dropped.
        List<string> references = Enumerable.ToList<string>(Enumerable.Distinct<string>(Enumerable.Concat<string>(original.References, new string[]
        {
            messageId
        }), StringComparer.OrdinalIgnoreCase));
        return (messageId, references);
    }
}
