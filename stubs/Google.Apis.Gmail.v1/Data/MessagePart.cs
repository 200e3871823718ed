// Stand-in for data classes of the Google.Apis.Gmail.v1 package, which is not served here.
using Newtonsoft.Json;

namespace Google.Apis.Gmail.v1.Data;

/// <summary>One part of a message's MIME tree.</summary>
public class MessagePart
{
    [JsonProperty("mimeType")]
    public virtual string MimeType { get; set; }

    [JsonProperty("filename")]
    public virtual string Filename { get; set; }

    [JsonProperty("headers")]
    public virtual IList<MessagePartHeader> Headers { get; set; }

    [JsonProperty("body")]
    public virtual MessagePartBody Body { get; set; }

    [JsonProperty("parts")]
    public virtual IList<MessagePart> Parts { get; set; }
}

public class MessagePartHeader
{
    [JsonProperty("name")]
    public virtual string Name { get; set; }

    [JsonProperty("value")]
    public virtual string Value { get; set; }
}

/// <summary>A part's body: base64url <see cref="Data"/> inline, or an <see cref="AttachmentId"/> to fetch it by.</summary>
public class MessagePartBody
{
    [JsonProperty("attachmentId")]
    public virtual string AttachmentId { get; set; }

    [JsonProperty("data")]
    public virtual string Data { get; set; }
}
