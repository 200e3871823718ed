/*
 * Implements the mail-provider contract for a Gmail account by turning each operation into Gmail
 * API calls through one GmailService kept in _service. ConnectAsync unprotects the stored client
 * secret and refresh token, builds an OAuth user credential and creates the service. Most public
 * methods call EnsureConnectedAsync first, so callers need not connect explicitly, and
 * DisconnectAsync or DisposeAsync drop the service so the next call rebuilds it. Listing methods
 * first fetch message ids, then send one metadata request per message, which MapMetadata turns
 * into a MailMessage; GetMessageAsync instead builds a MimeKit message from either the raw bytes
 * or the structured payload. Sending and draft saving serialize a MimeKit message to base64url
 * text.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Http;
using Google.Apis.Services;
using MimeKit;
using MimeKit.Utils;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Composing;
using DrasaVan.Core.Models;
using DrasaVan.Core.Threading;
using DrasaVan.Providers.Mail.Mime;

namespace DrasaVan.Providers.Mail.Gmail;

/// <summary>
/// One instance serves one account; every API call goes through _service, which is null until
/// ConnectAsync runs and null again after DisconnectAsync or DisposeAsync.
/// </summary>
public sealed class GmailMailProvider : IMailProvider, IAsyncDisposable
{
    /// <summary>
    /// Asks for the full-mailbox scope, which covers the read, label-modify, trash, delete, send
    /// and draft calls made below.
    /// </summary>
    private static readonly string[] _scopes = [GmailService.Scope.MailGoogleCom];
    /// <summary>
    /// Header names sent with every metadata-format fetch; Gmail returns only these headers, so a
    /// header that MapMetadata looks up but that is not listed here always falls back to its
    /// default value.
    /// </summary>
    private static readonly string[] MetadataHeaders = [DrasaVan.Providers.Mail.Gmail.P.s(149223, 209753), DrasaVan.Providers.Mail.Gmail.P.s(149232, 209791), DrasaVan.Providers.Mail.Gmail.P.s(149239, 209843), DrasaVan.Providers.Mail.Gmail.P.s(149244, 209911), DrasaVan.Providers.Mail.Gmail.P.s(149248, 209955), DrasaVan.Providers.Mail.Gmail.P.s(149260, 209983), DrasaVan.Providers.Mail.Gmail.P.s(149268, 210037), DrasaVan.Providers.Mail.Gmail.P.s(149279, 210103), DrasaVan.Providers.Mail.Gmail.P.s(149289, 210185), DrasaVan.Providers.Mail.Gmail.P.s(149305, 210221), DrasaVan.Providers.Mail.Gmail.P.s(149318, 210305), DrasaVan.Providers.Mail.Gmail.P.s(149331, 210373), DrasaVan.Providers.Mail.Gmail.P.s(149336, 210401), DrasaVan.Providers.Mail.Gmail.P.s(149339, 210433), DrasaVan.Providers.Mail.Gmail.P.s(149345, 210467), DrasaVan.Providers.Mail.Gmail.P.s(149349, 210499), DrasaVan.Providers.Mail.Gmail.P.s(149352, 210521), DrasaVan.Providers.Mail.Gmail.P.s(149357, 210547), DrasaVan.Providers.Mail.Gmail.P.s(149366, 210581)];
    /// <summary>
    /// Upper bound for one list request in GetIdsAsync, also used to cap the id list's initial
    /// capacity.
    /// </summary>
    private const int Page = 500;
    private readonly ISecretProtector _protector;
    private GmailService? _service;

    public GmailMailProvider(MailAccount account, ISecretProtector protector)
    {
        // Rejecting accounts without Gmail settings here is what makes the null-forgiving access
        // in Settings valid for the object's whole lifetime.
        if (account.Gmail == null) throw new ArgumentException(DrasaVan.Providers.Mail.Gmail.P.s(148959, 208037), DrasaVan.Providers.Mail.Gmail.P.s(148961, 208039));
        Account = account;
        _protector = protector;
    }

    public MailProviderKind ProviderKind => MailProviderKind.Gmail;
    public MailAccount Account { get; }
    /// <summary>
    /// Null-forgiving is justified by the constructor check.
    /// </summary>
    private GmailSettings Settings => Account.Gmail!;

    /// <summary>
    /// Makes no network request: the credential holds only a refresh token, so an access token is
    /// obtained when the first API request runs, and bad or revoked credentials surface there
    /// rather than here. The cancellation token is not used.
    /// </summary>
    public Task ConnectAsync(CancellationToken cancellationToken = default)
    {
        // Repeated calls keep the existing service instead of building a second one.
        if (_service != null) return Task.CompletedTask;
        // Both secrets stay encrypted in the settings and are unprotected only while the
        // credential is being built.
        var clientSecret = _protector.Unprotect(Settings.EncryptedClientSecret);
        var refreshToken = _protector.Unprotect(Settings.EncryptedRefreshToken);
        var clientId = !string.IsNullOrEmpty(DrasaVan.Providers.Mail.Gmail.P.s(149011, 208095)) ? DrasaVan.Providers.Mail.Gmail.P.s(149013, 208099) : Settings.ClientId;
        var secret = string.IsNullOrEmpty(DrasaVan.Providers.Mail.Gmail.P.s(149017, 208113)) ? clientSecret : DrasaVan.Providers.Mail.Gmail.P.s(149019, 208121);
        // The account's email address is the user key for the credential, and the token response
        // carries only the refresh token.
        var cred = new UserCredential(new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
        {
            ClientSecrets = new ClientSecrets { ClientId = clientId, ClientSecret = secret },
            Scopes = _scopes,
        }), Account.EmailAddress, new Google.Apis.Auth.OAuth2.Responses.TokenResponse { RefreshToken = refreshToken });
        // Setting the credential as HttpClientInitializer attaches authorization, including token
        // refresh, to every request this service makes.
        _service = new GmailService(new BaseClientService.Initializer
        {
            HttpClientInitializer = cred,
            ApplicationName = DrasaVan.Providers.Mail.Gmail.P.s(149031, 208147),
        });
        return Task.CompletedTask;
    }

    public Task DisconnectAsync(CancellationToken cancellationToken = default)
    {
        // Disposing releases the service's HTTP resources; clearing the field makes
        // EnsureConnectedAsync rebuild it on the next call.
        _service?.Dispose();
        _service = null;
        return Task.CompletedTask;
    }

    public Task<IReadOnlyList<MailFolder>> GetFoldersAsync(CancellationToken cancellationToken = default) => GetFoldersCoreAsync(cancellationToken);

    /// <summary>
    /// Lists every label for the fixed user id and keeps only labels whose Type equals one of two
    /// fixed values; each one becomes a folder whose Id is the label id.
    /// </summary>
    private async Task<IReadOnlyList<MailFolder>> GetFoldersCoreAsync(CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var list = await _service!.Users.Labels.List(DrasaVan.Providers.Mail.Gmail.P.s(149135, 208531)).ExecuteAsync(cancellationToken);
        // Name serves as both Name and FullPath because labels are mapped flat; missing counts
        // become 0, and the long counts are cast to int.
        return list.Labels
            .Where(l => l.Type == DrasaVan.Providers.Mail.Gmail.P.s(149145, 208991) || l.Type == DrasaVan.Providers.Mail.Gmail.P.s(149157, 209051))
            .Select(l => new MailFolder
            {
                Id = l.Id,
                Name = l.Name,
                FullPath = l.Name,
                Kind = MapKind(l.Id),
                UnreadCount = (int)(l.MessagesUnread ?? 0),
                TotalCount = (int)(l.MessagesTotal ?? 0),
            })
            .ToList();
    }

    /// <summary>
    /// Compares the label id with exact, case-sensitive equality against five fixed ids in order;
    /// any id that matches none becomes Other.
    /// </summary>
    private static MailFolderKind MapKind(string id)
    {
        if (id == DrasaVan.Providers.Mail.Gmail.P.s(149178, 209251)) return MailFolderKind.Inbox;
        if (id == DrasaVan.Providers.Mail.Gmail.P.s(149183, 209347)) return MailFolderKind.Sent;
        if (id == DrasaVan.Providers.Mail.Gmail.P.s(149187, 209363)) return MailFolderKind.Drafts;
        if (id == DrasaVan.Providers.Mail.Gmail.P.s(149191, 209381)) return MailFolderKind.Trash;
        if (id == DrasaVan.Providers.Mail.Gmail.P.s(149196, 209433)) return MailFolderKind.Junk;
        return MailFolderKind.Other;
    }

    public Task<FolderSyncResult> SyncFolderAsync(string folderId, uint cachedUidValidity, uint cachedHighestUid, IReadOnlyCollection<string>? cachedUnreadUids = null, int initialTake = 100, CancellationToken cancellationToken = default) => SyncFolderCoreAsync(folderId, cachedUidValidity, cachedHighestUid, cachedUnreadUids, initialTake, cancellationToken);

    /// <summary>
    /// There are no IMAP-style UIDs here, so a cached validity of 0 marks a first sync. For
    /// example, the first call with the default initialTake of 100 fetches the 100 newest messages
    /// and returns UidValidity 1; the caller then caches 1, so every later sync fetches only the 10
    /// newest. cachedHighestUid is not read.
    /// </summary>
    private async Task<FolderSyncResult> SyncFolderCoreAsync(string folderId, uint cachedUidValidity, uint cachedHighestUid, IReadOnlyCollection<string>? cachedUnreadUids, int initialTake, CancellationToken cancellationToken)
    {
        var take = cachedUidValidity == 0 ? initialTake : 10;
        var msgs = await GetMessagesAsync(folderId, 0, take, cancellationToken);
        var result = new FolderSyncResult
        {
            UidValidity = 1,
            HighestUid = 0,
            InvalidatePrevious = false,
            NewMessages = msgs,
        };
        // Runs after GetMessagesAsync, which has already ensured the connection that
        // FindNewlyReadAsync relies on.
        result.NewlyReadUids = await FindNewlyReadAsync(folderId, cachedUnreadUids, cancellationToken);
        return result;
    }

    /// <summary>
    /// Pages through every message carrying both the folder label and a second fixed label,
    /// collects their ids in stillUnread, then returns the cached ids absent from that set. For
    /// example, cached {a, b, c} with a listing of {b} returns [a, c]. A message that was deleted
    /// or moved out of the folder is also absent, so it is returned too. The caller must have
    /// connected first.
    /// </summary>
    private async Task<IReadOnlyList<string>> FindNewlyReadAsync(string folderId, IReadOnlyCollection<string>? cachedUnreadUids, CancellationToken cancellationToken)
    {
        // Nothing cached means nothing can have become read, so no request is sent.
        if (cachedUnreadUids == null || cachedUnreadUids.Count == 0) return [];
        // Gmail ids are compared with exact ordinal matching.
        var stillUnread = new HashSet<string>(StringComparer.Ordinal);
        string? pageToken = null;
        do
        {
            var req = _service!.Users.Messages.List(DrasaVan.Providers.Mail.Gmail.P.s(149200, 209531));
            req.LabelIds = new[] { folderId, DrasaVan.Providers.Mail.Gmail.P.s(149204, 209579) };
            req.MaxResults = 500;
            req.PageToken = pageToken;
            var resp = await req.ExecuteAsync(cancellationToken);
            if (resp.Messages != null)
                foreach (var m in resp.Messages) stillUnread.Add(m.Id);
            pageToken = resp.NextPageToken;
        } while (!string.IsNullOrEmpty(pageToken));
        return cachedUnreadUids.Where(id => !stillUnread.Contains(id)).ToList();
    }

    public Task<IReadOnlyList<MailMessage>> GetMessagesAsync(string folderId, int skip = 0, int take = 50, CancellationToken cancellationToken = default) => GetMessagesCoreAsync(folderId, skip, take, cancellationToken);

    /// <summary>
    /// Reads a single list page sized skip + take and discards the first skip entries locally. For
    /// example, skip 50 and take 50 request 100 ids and keep ids 51 to 100. Only this one page is
    /// read, so the result is shorter when the server returns fewer ids than requested.
    /// </summary>
    private async Task<IReadOnlyList<MailMessage>> GetMessagesCoreAsync(string folderId, int skip, int take, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var req = _service!.Users.Messages.List(DrasaVan.Providers.Mail.Gmail.P.s(149211, 209662));
        req.LabelIds = folderId;
        req.MaxResults = take + skip;
        var resp = await req.ExecuteAsync(cancellationToken);
        if (resp.Messages == null) return [];
        var summaries = resp.Messages.Skip(skip).Take(take).ToList();
        var results = new List<MailMessage>(summaries.Count);
        // Sends one metadata request per id, one after another, so results keep the list's order
        // at the cost of one round trip per message.
        foreach (var m in summaries)
        {
            var msgReq = _service.Users.Messages.Get(DrasaVan.Providers.Mail.Gmail.P.s(149217, 209726), m.Id);
            // Metadata format returns labels and only the requested headers, with no body, which
            // keeps each fetch small.
            msgReq.Format = UsersResource.MessagesResource.GetRequest.FormatEnum.Metadata;
            msgReq.MetadataHeaders = MetadataHeaders;
            var msg = await msgReq.ExecuteAsync(cancellationToken);
            results.Add(MapMetadata(msg, folderId));
        }
        return results;
    }

    /// <summary>
    /// Returns the first header's value, or the second header's value when the first has length
    /// zero.
    /// </summary>
    private static string MailerOf(Func<string, string> header)
    {
        var mailer = header(DrasaVan.Providers.Mail.Gmail.P.s(149354, 210911));
        if (mailer.Length <= 0) return header(DrasaVan.Providers.Mail.Gmail.P.s(149360, 210995));
        return mailer;
    }

    /// <summary>
    /// Passes four header values by position, so their order must match the BulkSignals
    /// constructor's parameter order.
    /// </summary>
    private static BulkSignals ToBulkSignals(Func<string, string> header) =>
        new BulkSignals(header(DrasaVan.Providers.Mail.Gmail.P.s(149410, 211551)), header(DrasaVan.Providers.Mail.Gmail.P.s(149414, 211577)), header(DrasaVan.Providers.Mail.Gmail.P.s(149417, 211601)), header(DrasaVan.Providers.Mail.Gmail.P.s(149426, 211655)));

    private static AuthenticationResults ToAuthenticationResults(Func<string, string> header) =>
        AuthenticationResults.Parse(header(DrasaVan.Providers.Mail.Gmail.P.s(149342, 210625)));

    /// <summary>
    /// Builds a case-insensitive header map in which repeated names keep only the first occurrence;
    /// for example, two headers whose names differ only in case give one entry holding the first
    /// header's value. A missing payload or header list yields an empty map, so every lookup falls
    /// back.
    /// </summary>
    private static MailMessage MapMetadata(Message msg, string folderId)
    {
        var headers = msg.Payload?.Headers?.GroupBy(h => h.Name, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First().Value, StringComparer.OrdinalIgnoreCase) ?? new Dictionary<string, string>();
        // These three helpers read headers through a callback, so the same helpers serve the
        // metadata map here and the MimeKit header list in GetMessageCoreAsync.
        var bulk = ToBulkSignals(name => headers.GetValueOrDefault(name, DrasaVan.Providers.Mail.Gmail.P.s(148959, 210615)));
        var auth = ToAuthenticationResults(name => headers.GetValueOrDefault(name, DrasaVan.Providers.Mail.Gmail.P.s(148959, 210863)));
        var gen = MailerOf(name => headers.GetValueOrDefault(name, DrasaVan.Providers.Mail.Gmail.P.s(148959, 210951)));
        // Lookups made without a default pass null on to the normalizers and parsers when the
        // header is absent.
        return new MailMessage
        {
            Id = msg.Id,
            MessageId = MessageIdHelper.Normalize(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149363, 211127))),
            FolderId = folderId,
            Subject = headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149368, 211165), DrasaVan.Providers.Mail.Gmail.P.s(148959, 211169)),
            From = MimeAddressMapping.ParseFirst(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149376, 211289))),
            To = MimeAddressMapping.ParseAll(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149380, 211299))),
            Cc = MimeAddressMapping.ParseAll(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149382, 211329))),
            Bcc = MimeAddressMapping.ParseAll(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149384, 211355))),
            Date = ParseGmailDate(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149388, 211393)), msg.InternalDate),
            IsRead = msg.LabelIds == null || !msg.LabelIds.Contains(DrasaVan.Providers.Mail.Gmail.P.s(149392, 211409)),
            IsFlagged = msg.LabelIds?.Contains(DrasaVan.Providers.Mail.Gmail.P.s(149398, 211463)) ?? false,
            InReplyTo = MessageIdHelper.Normalize(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149405, 211539))),
            References = MessageIdHelper.NormalizeList(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149421, 211629))),
            ListUnsubscribe = headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149435, 211767), DrasaVan.Providers.Mail.Gmail.P.s(148959, 211797)),
            BulkSignals = bulk,
            AuthenticationResults = auth,
            Mailer = gen,
            ContentType = headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149457, 211819), DrasaVan.Providers.Mail.Gmail.P.s(148959, 211867)),
            ReplyTo = headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149469, 211995), DrasaVan.Providers.Mail.Gmail.P.s(148959, 212033)),
            BodyFormat = BodyFormatParser.Parse(headers.GetValueOrDefault(DrasaVan.Providers.Mail.Gmail.P.s(149477, 212093))),
        };
    }

    /// <summary>
    /// Tries MimeKit's RFC 822 date parser on the header first, then Gmail's InternalDate as Unix
    /// milliseconds when it is positive (1500 gives 1.5 seconds after the epoch), and only then a
    /// culture-invariant general parse of the header. When all three fail, it returns MinValue.
    /// </summary>
    private static DateTimeOffset ParseGmailDate(string? raw, long? internalDate)
    {
        if (!string.IsNullOrWhiteSpace(raw) && DateUtils.TryParse(raw, out var d)) return d;
        if (internalDate is > 0) return DateTimeOffset.FromUnixTimeMilliseconds(internalDate.Value);
        if (!string.IsNullOrWhiteSpace(raw) && DateTimeOffset.TryParse(raw, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d)) return d;
        return DateTimeOffset.MinValue;
    }

    /// <summary>
    /// No query, so the newest ids in the folder are returned up to count.
    /// </summary>
    public Task<IReadOnlyList<string>> GetRecentIdsAsync(string folderId, int count, CancellationToken cancellationToken = default) => GetIdsAsync(folderId, null, count, cancellationToken);

    /// <summary>
    /// Same listing as GetRecentIdsAsync, narrowed by a fixed search query.
    /// </summary>
    public Task<IReadOnlyList<string>> GetUnreadIdsAsync(string folderId, int max, CancellationToken cancellationToken = default) => GetIdsAsync(folderId, DrasaVan.Providers.Mail.Gmail.P.s(149493, 212187), max, cancellationToken);

    /// <summary>
    /// Pages until max ids are gathered, asking each time for at most the remaining count capped at
    /// Page. For example, max 1200 with full pages requests 500, 500 and then 200. A max of 0 or
    /// less returns an empty list without connecting.
    /// </summary>
    private async Task<IReadOnlyList<string>> GetIdsAsync(string folderId, string? query, int max, CancellationToken cancellationToken)
    {
        if (max <= 0) return [];
        await EnsureConnectedAsync(cancellationToken);
        var ids = new List<string>(Math.Min(max, Page));
        string? pageToken = null;
        do
        {
            // Checked once per page, so a cancelled caller stops before the next request is sent.
            cancellationToken.ThrowIfCancellationRequested();
            var req = _service!.Users.Messages.List(DrasaVan.Providers.Mail.Gmail.P.s(149497, 212218));
            req.LabelIds = folderId;
            if (query != null) req.Q = query;
            req.MaxResults = Math.Min(max - ids.Count, Page);
            req.PageToken = pageToken;
            var resp = await req.ExecuteAsync(cancellationToken);
            if (resp.Messages != null && resp.Messages.Count > 0)
            {
                foreach (var m in resp.Messages)
                    ids.Add(m.Id);
                pageToken = resp.NextPageToken;
                // continue goes on to the next page only when a token exists and the quota is not
                // met; an empty page, a missing token or a filled quota all reach the break.
                if (!string.IsNullOrEmpty(pageToken) && ids.Count < max) continue;
            }
            break;
        } while (true);
        return ids;
    }

    public Task<IReadOnlyList<MailMessage>> GetMessagesByIdsAsync(string folderId, IReadOnlyCollection<string> messageIds, CancellationToken cancellationToken = default) => GetMessagesByIdsCoreAsync(folderId, messageIds, cancellationToken);

    /// <summary>
    /// Fetches metadata for each id in the collection's enumeration order, one request at a time.
    /// folderId is only stamped onto the results; it is not used to check that a message is in that
    /// folder. An empty collection returns without connecting.
    /// </summary>
    private async Task<IReadOnlyList<MailMessage>> GetMessagesByIdsCoreAsync(string folderId, IReadOnlyCollection<string> messageIds, CancellationToken cancellationToken)
    {
        if (messageIds.Count == 0) return [];
        await EnsureConnectedAsync(cancellationToken);
        var results = new List<MailMessage>(messageIds.Count);
        foreach (var id in messageIds)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var msgReq = _service!.Users.Messages.Get(DrasaVan.Providers.Mail.Gmail.P.s(149504, 212257), id);
            msgReq.Format = UsersResource.MessagesResource.GetRequest.FormatEnum.Metadata;
            msgReq.MetadataHeaders = MetadataHeaders;
            var msg = await msgReq.ExecuteAsync(cancellationToken);
            results.Add(MapMetadata(msg, folderId));
        }
        return results;
    }

    public Task<MailMessage?> GetMessageAsync(string folderId, string messageId, bool loadAttachments = false, CancellationToken cancellationToken = default) => GetMessageCoreAsync(folderId, messageId, loadAttachments, cancellationToken);

    /// <summary>
    /// With loadAttachments, the Raw format returns the whole message as base64url bytes, which
    /// LoadRawAsync parses. Otherwise the Full format returns the structured payload, and
    /// PayloadMimeBuilder receives a callback that downloads an attachment body by id for this
    /// message and decodes it from base64url.
    /// </summary>
    private async Task<MailMessage?> GetMessageCoreAsync(string folderId, string messageId, bool loadAttachments, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var req = _service!.Users.Messages.Get(DrasaVan.Providers.Mail.Gmail.P.s(149534, 212313), messageId);
        req.Format = loadAttachments ? UsersResource.MessagesResource.GetRequest.FormatEnum.Raw : UsersResource.MessagesResource.GetRequest.FormatEnum.Full;
        var msg = await req.ExecuteAsync(cancellationToken);
        // The using disposes the MimeKit message when the method ends, after every field below has
        // been copied out of it.
        using var mime = loadAttachments
            ? await LoadRawAsync(msg.Raw, cancellationToken)
            : await PayloadMimeBuilder.BuildAsync(msg.Payload, async (attachmentId, ct) =>
            {
                var body = await _service.Users.Messages.Attachments.Get(DrasaVan.Providers.Mail.Gmail.P.s(149538, 212401), messageId, attachmentId).ExecuteAsync(ct);
                return Base64UrlDecode(body.Data);
            }, cancellationToken);
        var attachments = new List<MailAttachment>();
        // Only MimePart entries become attachments; other kinds of attachment entry, such as
        // attached messages, are skipped.
        foreach (var part in mime.Attachments)
        {
            if (part is not MimePart mp) continue;
            byte[]? content = null;
            // Content is decoded only when loadAttachments is set, so in the payload path Size is
            // 0 and Content is null; Size counts decoded bytes, not encoded ones.
            if (loadAttachments)
            {
                using var ms = new MemoryStream();
                await mp.Content.DecodeToAsync(ms, cancellationToken);
                content = ms.ToArray();
            }
            attachments.Add(new MailAttachment
            {
                FileName = mp.FileName ?? DrasaVan.Providers.Mail.Gmail.P.s(149542, 212473),
                ContentType = mp.ContentType.MimeType,
                Size = content?.Length ?? 0,
                Content = content,
            });
        }
        // Both names refer to the same message object, so it is disposed along with mime.
        var mimeMessage = mime;
        // Header lookups use MimeKit's header indexer, which returns null for an absent header, so
        // the fallbacks mirror the defaults that MapMetadata uses.
        var message = new MailMessage
        {
            Id = messageId,
            MessageId = MessageIdHelper.Normalize(mimeMessage.MessageId),
            FolderId = folderId,
            Subject = mimeMessage.Subject ?? DrasaVan.Providers.Mail.Gmail.P.s(148959, 212516),
            From = MimeAddressMapping.ToAddress(mimeMessage.From),
            To = MimeAddressMapping.ToAddresses(mimeMessage.To),
            Cc = MimeAddressMapping.ToAddresses(mimeMessage.Cc),
            Bcc = MimeAddressMapping.ToAddresses(mimeMessage.Bcc),
            Date = mimeMessage.Date != DateTimeOffset.MinValue ? mimeMessage.Date : (msg.InternalDate is > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(msg.InternalDate.Value) : DateTimeOffset.MinValue),
            TextBody = BodyDecoder.GetText(mimeMessage, false) ?? DrasaVan.Providers.Mail.Gmail.P.s(149552, 212533),
            HtmlBody = BodyDecoder.GetText(mimeMessage, true) ?? DrasaVan.Providers.Mail.Gmail.P.s(149556, 212549),
            Attachments = attachments,
            InReplyTo = MessageIdHelper.Normalize(mimeMessage.InReplyTo),
            References = MessageIdHelper.NormalizeList(mimeMessage.References),
            ListUnsubscribe = mimeMessage.Headers[DrasaVan.Providers.Mail.Gmail.P.s(149560, 212588)] ?? DrasaVan.Providers.Mail.Gmail.P.s(148959, 212700),
            BulkSignals = ToBulkSignals(key => mimeMessage.Headers[key] ?? DrasaVan.Providers.Mail.Gmail.P.s(148959, 212724)),
            AuthenticationResults = ToAuthenticationResults(key => mimeMessage.Headers[key] ?? DrasaVan.Providers.Mail.Gmail.P.s(148959, 212776)),
            Mailer = MailerOf(key => mimeMessage.Headers[key] ?? DrasaVan.Providers.Mail.Gmail.P.s(148959, 212976)),
            ContentType = mimeMessage.Headers[DrasaVan.Providers.Mail.Gmail.P.s(149633, 212996)] ?? DrasaVan.Providers.Mail.Gmail.P.s(148959, 213006),
            ReplyTo = mimeMessage.Headers[DrasaVan.Providers.Mail.Gmail.P.s(149659, 213184)] ?? DrasaVan.Providers.Mail.Gmail.P.s(148959, 213216),
            BodyFormat = BodyFormatParser.Parse(mimeMessage.Headers[DrasaVan.Providers.Mail.Gmail.P.s(149671, 213316)]),
        };
        return message;
    }

    /// <summary>
    /// The await stays inside the using scope, so the stream is disposed only after parsing has
    /// finished.
    /// </summary>
    private static async Task<MimeMessage> LoadRawAsync(string raw, CancellationToken cancellationToken)
    {
        var bytes = Base64UrlDecode(raw);
        using var stream = new MemoryStream(bytes);
        return await MimeMessage.LoadAsync(stream, cancellationToken);
    }

    public Task MarkAsReadAsync(string folderId, string messageId, bool isRead, CancellationToken cancellationToken = default) => MarkAsReadCoreAsync(folderId, messageId, isRead, cancellationToken);

    /// <summary>
    /// Flips a single fixed label: it is removed when marking read and added when marking unread.
    /// folderId is not used.
    /// </summary>
    private async Task MarkAsReadCoreAsync(string folderId, string messageId, bool isRead, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var modify = new ModifyMessageRequest();
        if (isRead) modify.RemoveLabelIds = [DrasaVan.Providers.Mail.Gmail.P.s(149460, 211851)];
        else modify.AddLabelIds = [DrasaVan.Providers.Mail.Gmail.P.s(149466, 211905)];
        await _service!.Users.Messages.Modify(modify, DrasaVan.Providers.Mail.Gmail.P.s(149470, 212203), messageId).ExecuteAsync(cancellationToken);
    }

    public Task<int> MarkAllAsync(string folderId, bool isRead, CancellationToken cancellationToken = default) => MarkAllAsyncCore(folderId, isRead, cancellationToken);

    /// <summary>
    /// Gathers every id that matches the query chosen by isRead within the folder, reusing one
    /// request object and changing only its page token, then labels them in batches. Returns the
    /// number of ids found, and 0 without any modify call when none match.
    /// </summary>
    private async Task<int> MarkAllAsyncCore(string folderId, bool isRead, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var query = isRead ? DrasaVan.Providers.Mail.Gmail.P.s(149506, 212280) : DrasaVan.Providers.Mail.Gmail.P.s(149509, 212291);
        var req = _service!.Users.Messages.List(DrasaVan.Providers.Mail.Gmail.P.s(149515, 212317));
        req.Q = query;
        req.LabelIds = new[] { folderId };
        req.MaxResults = 500;
        var ids = new List<string>();
        string? pageToken = null;
        do
        {
            req.PageToken = pageToken;
            var resp = await req.ExecuteAsync(cancellationToken);
            if (resp.Messages != null) ids.AddRange(resp.Messages.Select(m => m.Id));
            pageToken = resp.NextPageToken;
        } while (!string.IsNullOrEmpty(pageToken));
        if (ids.Count == 0) return 0;
        // Splits the ids into chunks of 1000 per BatchModify call; for example, 2300 ids give
        // three calls with 1000, 1000 and 300 ids.
        for (var i = 0; i < ids.Count; i += 1000)
        {
            var batch = ids.Skip(i).Take(1000).ToList();
            var modify = new BatchModifyMessagesRequest { Ids = batch };
            if (isRead) modify.RemoveLabelIds = [DrasaVan.Providers.Mail.Gmail.P.s(149528, 212367)];
            else modify.AddLabelIds = [DrasaVan.Providers.Mail.Gmail.P.s(149534, 212441)];
            await _service.Users.Messages.BatchModify(modify, DrasaVan.Providers.Mail.Gmail.P.s(149540, 212547)).ExecuteAsync(cancellationToken);
        }
        return ids.Count;
    }

    public Task DeleteMessageAsync(string folderId, string messageId, CancellationToken cancellationToken = default) => DeleteMessageAsyncCore(folderId, messageId, cancellationToken);

    /// <summary>
    /// Uses the Delete endpoint, not Trash, so the message does not pass through trash; folderId is
    /// not used.
    /// </summary>
    private async Task DeleteMessageAsyncCore(string folderId, string messageId, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        await _service!.Users.Messages.Delete(DrasaVan.Providers.Mail.Gmail.P.s(149546, 212605), messageId).ExecuteAsync(cancellationToken);
    }

    public Task MoveMessageAsync(string folderId, string messageId, string destFolderId, CancellationToken cancellationToken = default) => MoveMessageAsyncCore(folderId, messageId, destFolderId, cancellationToken);

    /// <summary>
    /// A destination equal to the fixed id, compared case-insensitively, goes through the Trash
    /// endpoint and ignores the source. Any other destination is a label change: the destination
    /// label is added, and the source label is removed unless folderId is empty, in which case the
    /// message keeps both labels.
    /// </summary>
    private async Task MoveMessageAsyncCore(string folderId, string messageId, string destFolderId, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        if (string.Equals(destFolderId, DrasaVan.Providers.Mail.Gmail.P.s(149555, 212749), StringComparison.OrdinalIgnoreCase))
        {
            await _service!.Users.Messages.Trash(DrasaVan.Providers.Mail.Gmail.P.s(149559, 212758), messageId).ExecuteAsync(cancellationToken);
            return;
        }
        var modify = new ModifyMessageRequest
        {
            AddLabelIds = [destFolderId],
            RemoveLabelIds = string.IsNullOrEmpty(folderId) ? null : [folderId],
        };
        await _service!.Users.Messages.Modify(modify, DrasaVan.Providers.Mail.Gmail.P.s(149562, 212762), messageId).ExecuteAsync(cancellationToken);
    }

    public Task<MailSendResult> SendAsync(MailDraft draft, CancellationToken cancellationToken = default) => SendAsyncCore(draft, cancellationToken);

    /// <summary>
    /// API errors propagate as exceptions from ExecuteAsync; a normal return always reports
    /// success.
    /// </summary>
    private async Task<MailSendResult> SendAsyncCore(MailDraft draft, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var raw = await BuildRawMessageAsync(draft, cancellationToken);
        var msg = new Message { Raw = raw };
        await _service!.Users.Messages.Send(msg, DrasaVan.Providers.Mail.Gmail.P.s(149569, 212797)).ExecuteAsync(cancellationToken);
        return MailSendResult.Ok;
    }

    public Task<DraftSaveResult> SaveDraftAsync(MailDraft draft, CancellationToken cancellationToken = default) => SaveDraftCoreAsync(draft, cancellationToken);

    /// <summary>
    /// Each call creates a new draft and never updates an earlier one; the returned id is the id of
    /// the draft's message.
    /// </summary>
    private async Task<DraftSaveResult> SaveDraftCoreAsync(MailDraft draft, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var raw = await BuildRawMessageAsync(draft, cancellationToken);
        var gmailDraft = new Draft { Message = new Message { Raw = raw } };
        var created = await _service!.Users.Drafts.Create(gmailDraft, DrasaVan.Providers.Mail.Gmail.P.s(149576, 212845)).ExecuteAsync(cancellationToken);
        var id = created?.Message?.Id;
        return string.IsNullOrEmpty(id) ? null! : new DraftSaveResult(DrasaVan.Providers.Mail.Gmail.P.s(149589, 212901), id);
    }

    /// <summary>
    /// Serializes the MimeKit message produced by MailMessageBuilder and encodes the bytes as
    /// base64url, which the Raw field requires.
    /// </summary>
    private async Task<string> BuildRawMessageAsync(MailDraft draft, CancellationToken cancellationToken)
    {
        var message = MailMessageBuilder.Build(draft, Account);
        using var ms = new MemoryStream();
        await message.WriteToAsync(ms, cancellationToken);
        return Base64UrlEncode(ms.ToArray());
    }

    /// <summary>
    /// Lazily connects only when no service exists yet.
    /// </summary>
    private Task EnsureConnectedAsync(CancellationToken cancellationToken) => _service == null ? ConnectAsync(cancellationToken) : Task.CompletedTask;

    /// <summary>
    /// Maps the URL-safe alphabet back to standard base64 and appends a fixed suffix when the
    /// length leaves a remainder of 2 or 3. For example, a 6-character value has remainder 2. A
    /// remainder of 0 needs no suffix, and a remainder of 1 is left for Convert to reject as an
    /// invalid length.
    /// </summary>
    private static byte[] Base64UrlDecode(string value)
    {
        var base64 = value.Replace('-', '+').Replace('_', '/');
        switch (base64.Length % 4)
        {
            case 2: base64 += DrasaVan.Providers.Mail.Gmail.P.s(149602, 212933); break;
            case 3: base64 += DrasaVan.Providers.Mail.Gmail.P.s(149608, 213458); break;
        }
        return Convert.FromBase64String(base64);
    }

    /// <summary>
    /// Swaps in the URL-safe characters and strips padding; for example, a single byte encodes to
    /// four characters ending in two '=' signs and comes out as two characters.
    /// </summary>
    private static string Base64UrlEncode(byte[] bytes) => Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=');

    /// <summary>
    /// Same teardown as DisconnectAsync; after the first call the field is null, so further calls
    /// do nothing.
    /// </summary>
    public ValueTask DisposeAsync()
    {
        _service?.Dispose();
        _service = null;
        return ValueTask.CompletedTask;
    }
}
