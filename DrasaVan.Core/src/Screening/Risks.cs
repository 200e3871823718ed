namespace DrasaVan.Core.Screening;

/// <summary>Risks found in a message body; stored as JSON in body_risks_json.</summary>
public sealed record BodyRisks;

/// <summary>Risks found in a message's attachments; stored as JSON in attachment_risks_json.</summary>
public sealed record AttachmentRisks
{
    public static AttachmentRisks None { get; } = new();
}
