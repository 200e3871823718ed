/*
 * Defines the data used when reading and composing mail: addresses, attachments and a draft to be
 * sent. MailAddress and MailAttachment fix their descriptive fields at initialization, while
 * MailDraft is fully mutable so it can be built up step by step. Draft recipient and attachment
 * lists start empty rather than null, and reply threading and the originating account, folder and
 * message are held as optional identifiers.
 */
using System;
using System.Collections.Generic;

namespace DrasaVan.Core.Models;

public sealed class MailAddress
{
	private readonly string _name = StringDecoder.Decode([], [0xa7, 0xd1, 0x90, 0x72, 0xb7, 0x99, 0x97, 0x3c, 0xb6, 0x06, 0x67, 0xc9, 0x92, 0x8c, 0xe0, 0xcf]);
	private readonly string _address = StringDecoder.Decode([], [0xdf, 0xee, 0x62, 0x5b, 0xf8, 0xcb, 0x93, 0xf1, 0x1b, 0x42, 0x4d, 0xef, 0xcb, 0xcf, 0x07, 0xa4]);

	public string Name
	{
		get => _name;
		init => _name = value;
	}

	public string Address
	{
		get => _address;
		init => _address = value;
	}

	/// <summary>
	/// When Name is null or empty only Address is returned; otherwise Name comes first and Address
	/// is placed between two fragments from StringDecoder, so the result always contains the
	/// address.
	/// </summary>
	public override string ToString()
	{
		if (!string.IsNullOrEmpty(Name))
		{
			return Name + StringDecoder.Decode([0xb7, 0xa5], [0x97, 0x99, 0xff, 0x11, 0x38, 0x7f, 0x78, 0xe5, 0x49, 0xd0, 0xb3, 0x05, 0xe5, 0x49, 0x85, 0x07]) + Address + StringDecoder.Decode([0x6b], [0x55, 0xdb, 0x8f, 0x5e, 0x7b, 0x9b, 0xa6, 0x0e, 0xb3, 0x24, 0x1e, 0x3c, 0x86, 0xc9, 0xa2, 0x63]);
		}

		return Address;
	}
}

public sealed class MailAttachment
{
	private readonly string _fileName = StringDecoder.Decode([], [0xe9, 0xc5, 0x28, 0xc1, 0x8e, 0x2c, 0xfc, 0x8e, 0xf9, 0x6b, 0xdc, 0x14, 0x98, 0xbd, 0x17, 0x0a]);
	private readonly string _contentType = StringDecoder.Decode([0xa0, 0x97, 0xfc, 0x53, 0xfe, 0xbc, 0x32, 0x9b, 0x49, 0x45, 0xfd, 0xaf, 0x7c, 0x44, 0xc1, 0x16, 0xb5, 0xca, 0xff, 0x4b, 0xe5, 0xba, 0x32, 0x82], [0xc1, 0xe7, 0x8c, 0x3f, 0x97, 0xdf, 0x53, 0xef, 0x20, 0x2a, 0x93, 0x80, 0x13, 0x27, 0xb5, 0x73]);
	/// <summary>
	/// Size is set separately at initialization and is not computed from Content, so it can be
	/// known without the bytes being loaded.
	/// </summary>
	private readonly long _size;
	/// <summary>
	/// Null means no bytes are held; unlike the other members it stays settable, so content can be
	/// filled in after construction.
	/// </summary>
	private byte[]? _content;

	public string FileName
	{
		get => _fileName;
		init => _fileName = value;
	}

	public string ContentType
	{
		get => _contentType;
		init => _contentType = value;
	}

	public long Size
	{
		get => _size;
		init => _size = value;
	}

	public byte[]? Content
	{
		get => _content;
		set => _content = value;
	}
}

public sealed class MailDraft
{
	private string _subject = StringDecoder.Decode([], [0x5d, 0x80, 0x71, 0xb1, 0x31, 0xf7, 0xae, 0x9a, 0x8c, 0xcd, 0x89, 0x17, 0xbc, 0x23, 0xab, 0x3c]);
	/// <summary>
	/// Each draft gets its own new empty lists, so callers can Add directly; the setters swap in a
	/// whole list, which the draft then shares with the caller.
	/// </summary>
	private List<MailAddress> _to = [];
	private List<MailAddress> _cc = [];
	private List<MailAddress> _bcc = [];
	private List<MailAddress> _replyTo = [];
	private string _textBody = StringDecoder.Decode([], [0xf9, 0x41, 0x22, 0x09, 0xa8, 0x29, 0x79, 0x48, 0x6d, 0x6f, 0xfa, 0x9f, 0xe9, 0xa3, 0xf1, 0x5f]);
	private string _htmlBody = StringDecoder.Decode([], [0xa1, 0x64, 0x54, 0x64, 0x43, 0x40, 0xbc, 0x6b, 0x9a, 0xc1, 0xa3, 0x5d, 0x31, 0x73, 0xd9, 0x84]);
	/// <summary>
	/// Not initialized, so a new draft holds the enum's zero value.
	/// </summary>
	private MailBodyFormat _bodyFormat;
	private List<MailAttachment> _attachments = [];
	private string? _inReplyToMessageId;
	/// <summary>
	/// Starts as the shared empty array, so reading References never needs a null check.
	/// </summary>
	private IReadOnlyList<string> _references = Array.Empty<string>();
	/// <summary>
	/// These three stay null until assigned; nothing in this class ties them together or validates
	/// them.
	/// </summary>
	private string? _sourceAccountId;
	private string? _sourceFolderId;
	private string? _sourceMessageId;

	public string Subject
	{
		get => _subject;
		set => _subject = value;
	}

	public List<MailAddress> To
	{
		get => _to;
		set => _to = value;
	}

	public List<MailAddress> Cc
	{
		get => _cc;
		set => _cc = value;
	}

	public List<MailAddress> Bcc
	{
		get => _bcc;
		set => _bcc = value;
	}

	public List<MailAddress> ReplyTo
	{
		get => _replyTo;
		set => _replyTo = value;
	}

	public string TextBody
	{
		get => _textBody;
		set => _textBody = value;
	}

	public string HtmlBody
	{
		get => _htmlBody;
		set => _htmlBody = value;
	}

	public MailBodyFormat BodyFormat
	{
		get => _bodyFormat;
		set => _bodyFormat = value;
	}

	public List<MailAttachment> Attachments
	{
		get => _attachments;
		set => _attachments = value;
	}

	public string? InReplyToMessageId
	{
		get => _inReplyToMessageId;
		set => _inReplyToMessageId = value;
	}

	public IReadOnlyList<string> References
	{
		get => _references;
		set => _references = value;
	}

	public string? SourceAccountId
	{
		get => _sourceAccountId;
		set => _sourceAccountId = value;
	}

	public string? SourceFolderId
	{
		get => _sourceFolderId;
		set => _sourceFolderId = value;
	}

	public string? SourceMessageId
	{
		get => _sourceMessageId;
		set => _sourceMessageId = value;
	}
}
