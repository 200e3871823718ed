/*
 * Builds the subject lines, quoted intros and reference lists used when replying to or forwarding
 * a MailMessage. The two subject methods add a decoded prefix unless the subject already starts
 * with one of the accepted prefixes. The intro builders write into a pooled ZString builder and
 * read the body through MailTextNormalizer.NormalizeToLf. BuildContinuationReferences adds the
 * message's own id to the message's reference chain. The class holds no state, so its methods can
 * be called in any order.
 */
namespace DrasaVan.Core.Composing;

public static class AnonymousComposeUtilities
{
    public static string NormalizeReplySubject(string subject)
    {
        // The subject must be non-null, because StartsWith is called on it directly. A
        // case-insensitive match on the checked prefix returns the subject unchanged, so an
        // existing reply subject does not get a second prefix. The string that is prepended is
        // decoded from different bytes than the string that is checked.
        if (subject.StartsWith(StringDecoder.Decode(new byte[] { 32, 155, 142 }, new byte[] { 114, 254, 180, 238, 115, 117, 225, 176, 125, 0, 51, 112, 174, 176, 238, 194 }), System.StringComparison.OrdinalIgnoreCase))
        {
            return subject;
        }
        return Cysharp.Text.ZString.Concat(StringDecoder.Decode(new byte[] { 87, 84, 42, 75 }, new byte[] { 5, 49, 16, 107, 229, 166, 99, 51, 20, 59, 186, 99, 95, 97, 194, 221 }), subject);
    }

    public static string NormalizeForwardSubject(string subject)
    {
        // If either of the two decoded prefixes matches, ignoring case, the subject is returned as
        // is. Only a subject with neither prefix gets the third decoded string added in front.
        if (subject.StartsWith(StringDecoder.Decode(new byte[] { 190, 159, 91, 123 }, new byte[] { 248, 232, 63, 65, 64, 8, 74, 220, 162, 228, 78, 174, 42, 205, 40, 220 }), System.StringComparison.OrdinalIgnoreCase) ||
            subject.StartsWith(StringDecoder.Decode(new byte[] { 130, 242, 150 }, new byte[] { 196, 133, 172, 32, 182, 216, 222, 65, 32, 137, 166, 58, 161, 62, 171, 193 }), System.StringComparison.OrdinalIgnoreCase))
        {
            return subject;
        }

        return Cysharp.Text.ZString.Concat(StringDecoder.Decode(new byte[] { 121, 79, 243, 209, 227 }, new byte[] { 63, 56, 151, 235, 195, 90, 37, 89, 82, 44, 154, 88, 219, 91, 145, 139 }), subject);
    }

    public static string BuildReplyIntro(global::DrasaVan.Core.Models.MailMessage message)
    {
        // The using block returns the pooled buffer when it ends, so ToString has to run inside
        // the block.
        using (Cysharp.Text.Utf16ValueStringBuilder builder = Cysharp.Text.ZString.CreateStringBuilder())
        {
            // Two empty lines come before the attribution, which leaves the first lines of the
            // reply blank.
            builder.AppendLine();
            builder.AppendLine();
            // The format string receives two arguments: the message date converted to local time,
            // and the sender.
            builder.AppendFormat(StringDecoder.Decode(new byte[] { 219, 63, 93, 199, 107, 113, 167, 182, 230, 27, 104, 211, 129, 193, 198, 220, 180, 25, 53, 134, 54, 38, 163, 227, 191, 25, 118, 227, 236, 153, 208, 215, 224, 52, 71 }, new byte[] { 148, 81, 125, 188, 91, 75, 222, 207, 159, 98, 71, 158, 204, 238, 162, 184 }), message.Date.LocalDateTime, message.From);
            builder.AppendLine();
            // Splitting with StringSplitOptions.None keeps empty lines, so blank body lines are
            // quoted too. A trailing newline produces one more empty, quoted line. TrimEnd removes
            // any carriage return still left at the end of a line.
            foreach (string line in MailTextNormalizer.NormalizeToLf(message).Split('\n', System.StringSplitOptions.None))
            {
                builder.Append(StringDecoder.Decode(new byte[] { 174, 184 }, new byte[] { 144, 152, 139, 110, 162, 25, 251, 121, 226, 59, 164, 249, 221, 112, 22, 226 }));
                builder.AppendLine(line.TrimEnd('\r'));
            }
            return builder.ToString();
        }
    }

    public static string BuildForwardIntro(global::DrasaVan.Core.Models.MailMessage message)
    {
        using (Cysharp.Text.Utf16ValueStringBuilder builder = Cysharp.Text.ZString.CreateStringBuilder())
        {
            builder.AppendLine();
            builder.AppendLine();
            // The header block opens with a fixed decoded line, followed by formatted lines for
            // the sender, date and subject.
            builder.AppendLine(StringDecoder.Decode(new byte[] { 246, 119, 73, 98, 105, 104, 214, 178, 138, 18, 244, 100, 160, 79, 247, 22, 169, 62, 1, 43, 100, 40, 158, 236, 212, 94, 179, 71, 239, 16, 173, 90, 246, 119, 73, 98, 105, 104, 214 }, new byte[] { 219, 90, 100, 79, 68, 69, 251, 159, 167, 63, 212, 34, 207, 61, 128, 119 }));
            builder.AppendFormat(StringDecoder.Decode(new byte[] { 35, 11, 207, 204, 197, 174, 225, 24, 116 }, new byte[] { 101, 121, 160, 161, 255, 142, 154, 40, 9, 123, 125, 122, 120, 148, 165, 18 }), message.From);
            builder.AppendLine();
            builder.AppendFormat(StringDecoder.Decode(new byte[] { 157, 177, 48, 159, 242, 6, 164, 74, 96, 22, 119, 253, 77, 192, 22, 202, 246, 180, 32, 218, 128, 110, 229, 23, 55, 18 }, new byte[] { 217, 208, 68, 250, 200, 38, 223, 122, 90, 111, 14, 132, 52, 239, 91, 135 }), message.Date.LocalDateTime);
            builder.AppendLine();
            builder.AppendFormat(StringDecoder.Decode(new byte[] { 233, 147, 178, 121, 194, 190, 135, 219, 135, 146, 34, 240 }, new byte[] { 186, 230, 208, 19, 167, 221, 243, 225, 167, 233, 18, 141, 124, 82, 103, 188 }), message.Subject);
            builder.AppendLine();
            // The To line and the Cc line are written only when their lists are non-empty. Each
            // address is joined through its ToString with a decoded separator.
            if (message.To.Count > 0)
            {
                builder.Append(StringDecoder.Decode(new byte[] { 45, 255, 144, 204 }, new byte[] { 121, 144, 170, 236, 170, 57, 146, 248, 57, 164, 196, 52, 83, 129, 158, 247 }));
                builder.AppendJoin(StringDecoder.Decode(new byte[] { 255, 53 }, new byte[] { 211, 21, 152, 133, 117, 55, 155, 72, 142, 153, 95, 92, 0, 159, 96, 102 }), System.Linq.Enumerable.Select(message.To, address => address.ToString()));
                builder.AppendLine();
            }
            if (message.Cc.Count > 0)
            {
                builder.Append(StringDecoder.Decode(new byte[] { 4, 231, 243, 39 }, new byte[] { 71, 132, 201, 7, 45, 40, 47, 93, 135, 147, 231, 18, 74, 222, 245, 112 }));
                builder.AppendJoin(StringDecoder.Decode(new byte[] { 77, 230 }, new byte[] { 97, 198, 161, 104, 30, 22, 113, 99, 86, 25, 138, 202, 50, 231, 172, 125 }), System.Linq.Enumerable.Select(message.Cc, address => address.ToString()));
                builder.AppendLine();
            }
            builder.AppendLine();
            // Unlike the reply intro, the forwarded body is appended once as a whole, with no
            // per-line marker and no trailing newline added.
            builder.Append(MailTextNormalizer.NormalizeToLf(message));
            return builder.ToString();
        }
    }

    /// <summary>
    /// When MessageId is null or empty, the method returns null together with a new copy of
    /// References. Otherwise it appends the id and removes duplicates ignoring case, and Distinct
    /// keeps the first occurrence. Example: with References [a, B] and id "b", the result is [a, B]
    /// and the id keeps its earlier position.
    /// </summary>
    public static (string? ReferenceId, System.Collections.Generic.List<string> MergedReferences) BuildContinuationReferences(global::DrasaVan.Core.Models.MailMessage message)
    {
        string? referenceId = message.MessageId;
        if (System.String.IsNullOrEmpty(referenceId))
        {
            return (null, System.Linq.Enumerable.ToList(message.References));
        }

        System.Collections.Generic.List<string> mergedReferences = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Concat(message.References, [referenceId]), System.StringComparer.OrdinalIgnoreCase));
        return (referenceId, mergedReferences);
    }
}
