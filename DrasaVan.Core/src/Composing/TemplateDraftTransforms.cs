/*
 * Turns saved templates into draft content in three ways: it inserts a template's text at the
 * current selection of an edited string, builds a new MailDraft from a template, and filters a
 * list of templates by body format. The first two pass the template text through ca.I before using
 * it. The call to ca.I takes two decoded strings, an array holding the string type, null, and an
 * argument array holding the text, and its result is cast to string. Editing results come back as
 * a TextEditResult carrying the new text and caret position.
 */
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Composing;

public static class TemplateDraftTransforms
{
    /// <summary>
    /// Replaces the selected range of text with the processed template and puts the caret right
    /// after the inserted text, with an empty selection. Out-of-range selection values are clamped
    /// rather than rejected.
    /// </summary>
    public static TextEditResult InsertSelectedTemplateReference(
        string? text,
        int selectionStart,
        int selectionLength,
        string? template)
    {
        // A null text is replaced with a decoded default, so the Substring and Length calls below
        // always have a string to work on.
        if (text == null)
        {
            text = StringDecoder.Decode(new byte[0], new byte[]
            {
                148,
                85,
                208,
                187,
                201,
                58,
                13,
                150,
                13,
                158,
                58,
                64,
                78,
                244,
                7,
                3
            });
        }
        string? insertedTemplate;
        // A null template is replaced with a decoded fallback before the call. The cast throws an
        // InvalidCastException if ca.I returns a value that is not a string.
        insertedTemplate = (string)ca.I(StringDecoder.Decode(new byte[]
        {
            24,
            47,
            150,
            203,
            175,
            242,
            94,
            170,
            4,
            105,
            123,
            60,
            121,
            171,
            230,
            170,
            11,
            33,
            139,
            222,
            178,
            209,
            91,
            165,
            13,
            34,
            10,
            32,
            73,
            134,
            239,
            219,
            23,
            17,
            185,
            225,
            130,
            253,
            109,
            148,
            90,
            83,
            10,
            32
        }, new byte[]
        {
            72,
            78,
            230,
            174,
            221,
            162,
            50,
            203,
            106,
            12,
            85,
            127,
            22,
            217,
            131,
            132
        }), StringDecoder.Decode(new byte[]
        {
            117,
            229,
            235,
            39,
            49,
            143,
            202,
            92,
            42,
            129,
            202,
            218,
            64,
            165,
            187,
            91,
            117,
            213,
            219,
            39,
            49,
            143
        }, new byte[]
        {
            42,
            138,
            180,
            120,
            110,
            208,
            149,
            3,
            70,
            222,
            149,
            133,
            31,
            250,
            215,
            4
        }), new Type[]
        {
            typeof(string)
        }, null, new object[]
        {
            (template != null) ? template : StringDecoder.Decode(new byte[0], new byte[]
            {
                29,
                246,
                58,
                233,
                97,
                203,
                191,
                64,
                223,
                206,
                123,
                221,
                44,
                197,
                60,
                66
            })
        });
        // The start is clamped first so that the upper bound for the length, text.Length - start,
        // cannot be negative. Math.Clamp throws when its minimum is greater than its maximum. For
        // text "Hello", selectionStart 7 becomes 5 and the length becomes 0, so the template is
        // appended at the end.
        int start = Math.Clamp(selectionStart, 0, text.Length);
        // For text "Hello" with start 1 and selectionLength 10, the length becomes 4, so "ello" is
        // replaced.
        int length = Math.Clamp(selectionLength, 0, text.Length - start);
        // The new caret position is start plus the inserted length, and the selection length is 0,
        // so nothing is left selected.
        return new TextEditResult(
            text.Substring(0, start) + insertedTemplate + text.Substring(start + length),
            start + insertedTemplate.Length,
            0);
    }

    /// <summary>
    /// Creates a new draft that copies the template's subject and body format unchanged. Only the
    /// body goes through ca.I before it is stored as TextBody. A null template throws when its
    /// Subject is read.
    /// </summary>
    public static MailDraft ApplyTemplate(MailTemplate template)
    {
        MailDraft mailDraft = new MailDraft()
        {
            Subject = template.Subject
        };
        // The single-element argument array holds the template body and is passed to ca.I as its
        // argument list.
        object[] arguments = new object[1];
        int index = 0;
        string body = template.Body;
        arguments[index] = body;
        mailDraft.TextBody = (string)ca.I(StringDecoder.Decode(new byte[]
        {
            148,
            29,
            251,
            70,
            210,
            40,
            240,
            171,
            202,
            199,
            87,
            28,
            227,
            72,
            81,
            175,
            135,
            19,
            230,
            83,
            207,
            11,
            245,
            164,
            195,
            140,
            38,
            0,
            211,
            101,
            88,
            222,
            155,
            35,
            212,
            108,
            255,
            39,
            195,
            149,
            148,
            253,
            38,
            0
        }, new byte[]
        {
            196,
            124,
            139,
            35,
            160,
            120,
            156,
            202,
            164,
            162,
            121,
            95,
            140,
            58,
            52,
            129
        }), StringDecoder.Decode(new byte[]
        {
            94,
            31,
            242,
            3,
            49,
            218,
            68,
            113,
            219,
            65,
            78,
            222,
            200,
            224,
            195,
            129,
            94,
            47,
            194,
            3,
            49,
            218
        }, new byte[]
        {
            1,
            112,
            173,
            92,
            110,
            133,
            27,
            46,
            183,
            30,
            17,
            129,
            151,
            191,
            175,
            222
        }), new Type[]
        {
            typeof(string)
        }, null, arguments);
        mailDraft.BodyFormat = template.BodyFormat;
        return mailDraft;
    }

    /// <summary>
    /// Applies three chained Replace calls with decoded search and replacement strings. The last
    /// call substitutes Environment.NewLine, so the result depends on the platform it runs on.
    /// </summary>
    private static string NormalizeLineEndings(string text)
    {
        return text.Replace(StringDecoder.Decode(new byte[]
        {
            165,
            24
        }, new byte[]
        {
            168,
            18,
            59,
            24,
            165,
            42,
            251,
            174,
            154,
            134,
            63,
            182,
            137,
            57,
            77,
            98
        }), StringDecoder.Decode(new byte[]
        {
            147
        }, new byte[]
        {
            153,
            183,
            145,
            38,
            28,
            190,
            164,
            44,
            110,
            213,
            20,
            226,
            222,
            11,
            7,
            207
        })).Replace(StringDecoder.Decode(new byte[]
        {
            254
        }, new byte[]
        {
            243,
            32,
            218,
            252,
            5,
            164,
            72,
            133,
            248,
            4,
            54,
            141,
            24,
            251,
            61,
            62
        }), StringDecoder.Decode(new byte[]
        {
            144
        }, new byte[]
        {
            154,
            226,
            65,
            70,
            136,
            87,
            35,
            194,
            109,
            171,
            170,
            116,
            19,
            11,
            130,
            117
        })).Replace(StringDecoder.Decode(new byte[]
        {
            214
        }, new byte[]
        {
            220,
            216,
            11,
            177,
            177,
            115,
            7,
            73,
            199,
            192,
            28,
            157,
            179,
            0,
            120,
            16
        }), Environment.NewLine);
    }

    /// <summary>
    /// Filters lazily with Where, so the source is enumerated again each time the result is
    /// enumerated. Plain-text templates always pass the filter. When Markdown is requested, every
    /// template passes. For example, with [PlainText A, Markdown B], PlainText returns [A] and
    /// Markdown returns [A, B].
    /// </summary>
    public static IEnumerable<MailTemplate> ListByFormat(
        IEnumerable<MailTemplate> templates,
        MailBodyFormat bodyFormat)
    {
        // The parameter is copied into a local variable, and the lambda captures that local.
        MailBodyFormat format = bodyFormat;
        return templates.Where(template =>
            template.BodyFormat == MailBodyFormat.PlainText || format == MailBodyFormat.Markdown);
    }
}
