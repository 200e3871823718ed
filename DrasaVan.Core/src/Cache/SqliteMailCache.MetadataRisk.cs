/*
 * Converts attachment-risk, attachment and address values between their stored JSON text and model
 * objects. Each reader returns an empty result for null or empty input, for its own marker text,
 * or when parsing fails, instead of throwing, so one bad column never stops a row from loading.
 * Attachments are stored as positional arrays, which SerializeAttachments writes and
 * DeserializeAttachments reads back.
 */
using System.Text.Json;

using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Core.Screening;
using DrasaVan.Core.Threading;

namespace DrasaVan.Core.Cache;

public sealed partial class SqliteMailCache
{
    private static AttachmentRisks DeserializeAttachmentRisks(string json)
    {
        // Null, empty and the literal "0" all map to None without calling the deserializer.
        if (string.IsNullOrEmpty(json) || json == "0")
        {
            return AttachmentRisks.None;
        }

        try
        {
            // A JSON null literal deserializes to null, which the ?? also maps to None.
            return JsonSerializer.Deserialize<AttachmentRisks>(json)
                ?? AttachmentRisks.None;
        }
        catch
        {
            return AttachmentRisks.None;
        }
    }

    private static string SerializeAttachments(IReadOnlyList<CachedAttachmentMeta>? attachments)
    {
        if (attachments is null || attachments.Count == 0)
        {
            return "[]";
        }

        // Each attachment becomes a three-item array, e.g. [["a.pdf","application/pdf",1024]].
        // Null names and content types are written as empty strings.
        return JsonSerializer.Serialize(
            attachments.Select(a => new object[] { a.FileName ?? "", a.ContentType ?? "", a.Size }));
    }

    private static IReadOnlyList<CachedAttachmentMeta> DeserializeAttachments(string json)
    {
        if (string.IsNullOrEmpty(json) || json == "[]")
        {
            return Array.Empty<CachedAttachmentMeta>();
        }

        try
        {
            using var doc = JsonDocument.Parse(json);
            var list = new List<CachedAttachmentMeta>();
            foreach (var element in doc.RootElement.EnumerateArray())
            {
                // Entries that are not arrays are skipped rather than failing the whole list.
                if (element.ValueKind != JsonValueKind.Array)
                {
                    continue;
                }

                var parts = element.EnumerateArray().ToArray();
                // Missing or non-string slots fall back to empty strings, so [["a.pdf"]] yields
                // name a.pdf, an empty content type and size 0.
                var fileName = parts.Length > 0 && parts[0].ValueKind == JsonValueKind.String
                    ? (parts[0].GetString() ?? "")
                    : "";
                var contentType = parts.Length > 1 && parts[1].ValueKind == JsonValueKind.String
                    ? (parts[1].GetString() ?? "")
                    : "";
                var size = 0L;
                if (parts.Length > 2 && parts[2].ValueKind == JsonValueKind.Number)
                {
                    // GetInt64 throws on a value like 1.5. The outer catch then discards the
                    // entire list, not just this entry.
                    size = parts[2].GetInt64();
                }
                list.Add(new CachedAttachmentMeta(fileName, contentType, size));
            }
            return list;
        }
        catch
        {
            return Array.Empty<CachedAttachmentMeta>();
        }
    }

    private static IReadOnlyList<DrasaVan.Core.Models.MailAddress> DeserializeAddresses(string json)
    {
        if (string.IsNullOrEmpty(json) || json == "[]")
        {
            return Array.Empty<DrasaVan.Core.Models.MailAddress>();
        }

        try
        {
            // Each inner array is read as [name, address]. A one-item array gives an empty
            // address.
            var raw = JsonSerializer.Deserialize<string[][]>(json);
            if (raw is null)
            {
                return Array.Empty<DrasaVan.Core.Models.MailAddress>();
            }

            return raw.Select(a => new DrasaVan.Core.Models.MailAddress
            {
                Name = a.Length > 0 ? a[0] : "",
                Address = a.Length > 1 ? a[1] : "",
            }).ToList();
        }
        catch
        {
            return Array.Empty<DrasaVan.Core.Models.MailAddress>();
        }
    }
}
