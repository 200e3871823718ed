/*
 * Holds account connection settings as plain mutable property bags: one for IMAP receiving with
 * SMTP sending, one for Microsoft OAuth, and one for Gmail OAuth. Each property reads and writes a
 * private backing field with no validation, so ports, hosts and nulls are stored exactly as given.
 * ImapSmtpSettings embeds a MicrosoftOAuthSettings instance that is created along with it and
 * changes only through its setter.
 */
namespace DrasaVan.Core.Models;

public sealed class ImapSmtpSettings
{
	private string _imapHost = StringDecoder.Decode([], [0x3f, 0x0b, 0x0a, 0x84, 0x5f, 0xe0, 0x02, 0xe2, 0x2b, 0x28, 0x56, 0xaa, 0x4d, 0xd3, 0xb9, 0xe6]);
	/// <summary>
	/// 993 is the standard port for IMAP over implicit TLS, which matches _imapUseSsl defaulting to
	/// true.
	/// </summary>
	private int _imapPort = 993;
	private bool _imapUseSsl = true;
	private string _smtpHost = StringDecoder.Decode([], [0x6a, 0x9d, 0x69, 0x8a, 0xf4, 0x34, 0x7b, 0xaf, 0x2a, 0x43, 0xc6, 0xdd, 0x15, 0x6c, 0xa5, 0xe6]);
	/// <summary>
	/// 587 is the standard mail submission port, where the session starts unencrypted and upgrades
	/// through STARTTLS, which is why _smtpUseStartTls defaults to true.
	/// </summary>
	private int _smtpPort = 587;
	private bool _smtpUseStartTls = true;
	private string _userName = StringDecoder.Decode([], [0x4a, 0x6d, 0x79, 0x2e, 0xc1, 0x84, 0xbd, 0x7d, 0x9f, 0x27, 0xb6, 0x5b, 0x2f, 0xf4, 0xed, 0xc3]);
	/// <summary>
	/// This class does no encryption or decryption itself; whatever string is assigned is exactly
	/// what is read back.
	/// </summary>
	private string _encryptedPassword = StringDecoder.Decode([], [0xe3, 0xf1, 0x1d, 0x74, 0x24, 0xdc, 0xa2, 0xb9, 0xc8, 0x4a, 0x26, 0xfc, 0xed, 0x40, 0xbe, 0xcd]);
	/// <summary>
	/// A new instance starts with password login, and the nested MicrosoftOAuth settings exist
	/// whichever kind is chosen.
	/// </summary>
	private ImapAuthKind _authKind = ImapAuthKind.Password;
	/// <summary>
	/// Created with the parent, so a fresh ImapSmtpSettings can be filled in through
	/// MicrosoftOAuth.ClientId without first assigning an instance.
	/// </summary>
	private MicrosoftOAuthSettings _microsoftOAuth = new();

	public string ImapHost
	{
		get => _imapHost;
		set => _imapHost = value;
	}

	public int ImapPort
	{
		get => _imapPort;
		set => _imapPort = value;
	}

	public bool ImapUseSsl
	{
		get => _imapUseSsl;
		set => _imapUseSsl = value;
	}

	public string SmtpHost
	{
		get => _smtpHost;
		set => _smtpHost = value;
	}

	public int SmtpPort
	{
		get => _smtpPort;
		set => _smtpPort = value;
	}

	public bool SmtpUseStartTls
	{
		get => _smtpUseStartTls;
		set => _smtpUseStartTls = value;
	}

	public string UserName
	{
		get => _userName;
		set => _userName = value;
	}

	public string EncryptedPassword
	{
		get => _encryptedPassword;
		set => _encryptedPassword = value;
	}

	public ImapAuthKind AuthKind
	{
		get => _authKind;
		set => _authKind = value;
	}

	public MicrosoftOAuthSettings MicrosoftOAuth
	{
		get => _microsoftOAuth;
		set => _microsoftOAuth = value;
	}
}

public sealed class MicrosoftOAuthSettings
{
	private string _clientId = StringDecoder.Decode([], [0xfd, 0x9b, 0x5e, 0x13, 0x07, 0xcb, 0xc4, 0x77, 0xb1, 0xf8, 0x08, 0x74, 0x7f, 0x2d, 0x24, 0x8a]);
	private string _tenantId = StringDecoder.Decode([0xfb, 0x4e, 0x72, 0x13, 0x1a, 0xc6, 0x9a, 0xc2, 0x1b], [0x98, 0x21, 0x1c, 0x60, 0x6f, 0xab, 0xff, 0xb0, 0x68, 0x66, 0x2f, 0x76, 0xaa, 0x80, 0x7d, 0xd8]);
	private string _cacheKey = StringDecoder.Decode([], [0x69, 0xed, 0x48, 0xe8, 0xdc, 0xae, 0x65, 0xf9, 0x20, 0xd7, 0xbc, 0xe7, 0xa6, 0xbf, 0xdf, 0x98]);

	public string ClientId
	{
		get => _clientId;
		set => _clientId = value;
	}

	public string TenantId
	{
		get => _tenantId;
		set => _tenantId = value;
	}

	public string CacheKey
	{
		get => _cacheKey;
		set => _cacheKey = value;
	}
}

/// <summary>
/// Gmail credentials are kept apart from ImapSmtpSettings; like EncryptedPassword, both Encrypted
/// properties are plain strings stored and returned unchanged.
/// </summary>
public sealed class GmailSettings
{
	private string _clientId = StringDecoder.Decode([], [0x9b, 0x64, 0x07, 0x44, 0x1e, 0x5f, 0xf7, 0xa6, 0xe3, 0x78, 0x3f, 0xf4, 0xb8, 0x74, 0x6e, 0x72]);
	private string _encryptedClientSecret = StringDecoder.Decode([], [0x54, 0x74, 0xc6, 0xe6, 0xef, 0x3f, 0x78, 0x2f, 0x8e, 0x56, 0x17, 0xb5, 0xbc, 0x60, 0x81, 0x43]);
	private string _encryptedRefreshToken = StringDecoder.Decode([], [0x96, 0xff, 0xc0, 0x12, 0xa0, 0xe5, 0x85, 0xb8, 0x38, 0x59, 0x72, 0x7c, 0x11, 0x64, 0xf4, 0xb4]);

	public string ClientId
	{
		get => _clientId;
		set => _clientId = value;
	}

	public string EncryptedClientSecret
	{
		get => _encryptedClientSecret;
		set => _encryptedClientSecret = value;
	}

	public string EncryptedRefreshToken
	{
		get => _encryptedRefreshToken;
		set => _encryptedRefreshToken = value;
	}
}
