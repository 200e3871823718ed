using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Configuration;
using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

/// <summary>
/// The edit panel of one account. Save writes the fields back into the account (a new password
/// only as <see cref="ISecretProtector.Protect"/> returns it) and raises <see cref="Saved"/>, on
/// which the list stores every account. Sign-in fills a Microsoft or Gmail account from its provider.
/// </summary>
public sealed partial class AccountEditViewModel : ObservableObject
{
    private readonly MailAccount _account;
    private readonly ISecretProtector _protector;
    private readonly IOAuthTokenProvider? _oauth;
    private readonly IGmailOAuthProvider? _gmailOAuth;

    public AccountEditViewModel(MailAccount account, ISecretProtector protector, IOAuthTokenProvider? oauth = null,
        IGmailOAuthProvider? gmailOAuth = null)
    {
        _account = account;
        _protector = protector;
        _oauth = oauth;
        _gmailOAuth = gmailOAuth;
        var s = account.ImapSmtp;
        _displayName = account.DisplayName;
        _emailAddress = account.EmailAddress;
        _imapHost = s.ImapHost;
        _imapPort = s.ImapPort;
        _imapUseSsl = s.ImapUseSsl;
        _smtpHost = s.SmtpHost;
        _smtpPort = s.SmtpPort;
        _smtpUseStartTls = s.SmtpUseStartTls;
        _userName = s.UserName;
        // Gmail settings decide first: an account with Gmail settings shows as Gmail whatever its
        // AuthKind.
        var kind = account.Gmail is not null ? MailServiceKind.Gmail
            : s.AuthKind == ImapAuthKind.XOAuth2 ? MailServiceKind.Microsoft : MailServiceKind.Imap;
        // Services is filled by its initializer before this body runs; First throws unless every
        // kind chosen above is in that list.
        _selectedService = Services.First(c => c.Kind == kind);
    }

    public event EventHandler? Saved;

    public IReadOnlyList<MailServiceChoice> Services { get; } =
    [
        new(MailServiceKind.Imap, "IMAP / SMTP"),
        new(MailServiceKind.Microsoft, "Microsoft"),
        new(MailServiceKind.Gmail, "Gmail"),
    ];

    [ObservableProperty] private MailServiceChoice _selectedService;
    [ObservableProperty] private string _displayName;
    [ObservableProperty] private string _emailAddress;
    [ObservableProperty] private string _imapHost;
    [ObservableProperty] private int _imapPort;
    [ObservableProperty] private bool _imapUseSsl;
    [ObservableProperty] private string _smtpHost;
    [ObservableProperty] private int _smtpPort;
    [ObservableProperty] private bool _smtpUseStartTls;
    [ObservableProperty] private string _userName;

    /// <summary>A new password; empty keeps the stored one.</summary>
    [ObservableProperty] private string _password = string.Empty;

    [ObservableProperty] private string _signInStatus = string.Empty;

    /// <summary>The well-known servers of a Microsoft account.</summary>
    partial void OnSelectedServiceChanged(MailServiceChoice value)
    {
        // Servers are filled in only when no IMAP host is set, so choosing Microsoft never
        // overwrites a host already entered.
        if (value.Kind == MailServiceKind.Microsoft && string.IsNullOrWhiteSpace(ImapHost))
        {
            (ImapHost, ImapPort, ImapUseSsl) = ("outlook.office365.com", 993, true);
            (SmtpHost, SmtpPort, SmtpUseStartTls) = ("smtp.office365.com", 587, true);
        }
    }

    [RelayCommand]
    private void Save()
    {
        _account.DisplayName = DisplayName.Trim();
        _account.EmailAddress = EmailAddress.Trim();
        var s = _account.ImapSmtp;
        s.ImapHost = ImapHost.Trim();
        s.ImapPort = ImapPort;
        s.ImapUseSsl = ImapUseSsl;
        s.SmtpHost = SmtpHost.Trim();
        s.SmtpPort = SmtpPort;
        s.SmtpUseStartTls = SmtpUseStartTls;
        s.UserName = UserName.Trim();
        // Gmail saves as Password; its sign-in lives in the account's Gmail settings.
        s.AuthKind = SelectedService.Kind == MailServiceKind.Microsoft ? ImapAuthKind.XOAuth2 : ImapAuthKind.Password;
        // Empty keeps the stored password; the plain text is cleared once it has been protected.
        if (Password.Length > 0)
        {
            s.EncryptedPassword = _protector.Protect(Password);
            Password = string.Empty;
        }
        // Leaving Gmail drops the Gmail settings, with their refresh token, on save.
        if (SelectedService.Kind != MailServiceKind.Gmail) _account.Gmail = null;
        Saved?.Invoke(this, EventArgs.Empty);
    }

    [RelayCommand]
    private async Task SignInAsync(CancellationToken ct)
    {
        try
        {
            switch (SelectedService.Kind)
            {
                case MailServiceKind.Microsoft when _oauth is not null:
                    // Written to the account at once, ahead of Save, so it stays set even if the
                    // edit is never saved.
                    _account.ImapSmtp.AuthKind = ImapAuthKind.XOAuth2;
                    var token = await _oauth.AcquireAsync(_account, true, ct);
                    UserName = token.UserPrincipalName;
                    if (string.IsNullOrWhiteSpace(EmailAddress)) EmailAddress = token.UserPrincipalName;
                    break;
                case MailServiceKind.Gmail when _gmailOAuth is not null:
                    var result = await _gmailOAuth.SignInAsync(string.IsNullOrWhiteSpace(EmailAddress) ? null : EmailAddress, ct);
                    _account.Gmail ??= new GmailSettings();
                    // The refresh token is kept only as the protector returns it, and goes into
                    // the account before Save.
                    _account.Gmail.EncryptedRefreshToken = _protector.Protect(result.RefreshToken);
                    EmailAddress = result.EmailAddress;
                    break;
                // IMAP, or a service whose provider was not given: nothing happens and the status
                // is unchanged.
                default:
                    return;
            }
            SignInStatus = EmailAddress;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Cancellation passes through to the command; any other failure shows its message as
            // the status.
            SignInStatus = ex.Message;
        }
    }
}
