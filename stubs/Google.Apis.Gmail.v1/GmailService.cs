// Stand-in for the Gmail client of the Google.Apis.Gmail.v1 package, which is not served here.
// Only the members DrasaVan's built files call; requests go through the served Google.Apis base classes.
using Google.Apis.Services;

namespace Google.Apis.Gmail.v1;

public class GmailService : BaseClientService
{
    public GmailService(Initializer initializer) : base(initializer)
    {
        Users = new UsersResource(this);
    }

    public class Scope
    {
        /// <summary>Full access to the mailbox.</summary>
        public const string MailGoogleCom = "https://mail.google.com/";
    }

    public virtual UsersResource Users { get; }

    public override string Name => "gmail";

    public override string BaseUri => BaseUriOverride ?? "https://gmail.googleapis.com/";

    public override string BasePath => "";

    public override string BatchUri => BaseUri + BatchPath;

    public override string BatchPath => "batch/gmail/v1";

    public override IList<string> Features => Array.Empty<string>();
}
