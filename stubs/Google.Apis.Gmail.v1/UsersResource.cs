// Stand-in for the users resource of the Google.Apis.Gmail.v1 package, which is not served here.
using Google.Apis.Discovery;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Gmail.v1;

public class UsersResource
{
    private readonly IClientService service;

    public UsersResource(IClientService service)
    {
        this.service = service;
    }

    /// <summary>Gets the mailbox profile of a user; "me" is the signed-in user.</summary>
    public virtual GetProfileRequest GetProfile(string userId) => new(service, userId);

    public class GetProfileRequest : ClientServiceRequest<Profile>
    {
        public GetProfileRequest(IClientService service, string userId) : base(service)
        {
            UserId = userId;
            InitParameters();
        }

        [RequestParameter("userId", RequestParameterType.Path)]
        public virtual string UserId { get; private set; }

        public override string MethodName => "getProfile";

        public override string HttpMethod => "GET";

        public override string RestPath => "gmail/v1/users/{userId}/profile";

        protected override void InitParameters()
        {
            base.InitParameters();
            RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
        }
    }
}
