// Stand-in for a data class of the Google.Apis.Gmail.v1 package, which is not served here.
using Newtonsoft.Json;

namespace Google.Apis.Gmail.v1.Data;

/// <summary>A user's mailbox profile.</summary>
public class Profile
{
    [JsonProperty("emailAddress")]
    public virtual string EmailAddress { get; set; }
}
