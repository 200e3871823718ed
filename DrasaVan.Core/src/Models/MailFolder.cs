/*
 * Describes one mailbox folder: its identity, display name, path and kind are init-only and fixed
 * once the object is built, while the unread and total counts stay settable so they can be
 * refreshed in place.
 */
namespace DrasaVan.Core.Models;

public sealed class MailFolder
{
	private readonly string _id = StringDecoder.Decode([], [0x1d, 0xe8, 0x74, 0x8c, 0x8c, 0x7d, 0x94, 0x62, 0x9c, 0xab, 0x90, 0x3d, 0xdf, 0x64, 0x3e, 0x89]);
	private readonly string _name = StringDecoder.Decode([], [0x3d, 0xac, 0x42, 0xfa, 0x37, 0x6d, 0x5f, 0x5c, 0xf2, 0xa8, 0x2d, 0x0b, 0x77, 0xb5, 0xfc, 0xa2]);
	private readonly string _fullPath = StringDecoder.Decode([], [0xae, 0x5f, 0x4e, 0xc8, 0x54, 0x1b, 0x0d, 0xfa, 0x9d, 0x19, 0x25, 0xae, 0x8e, 0x2c, 0x3e, 0xd4]);
	/// <summary>
	/// A folder created without an explicit Kind is treated as Other.
	/// </summary>
	private readonly MailFolderKind _kind = MailFolderKind.Other;
	private int _unreadCount;
	private int _totalCount;

	public string Id
	{
		get => _id;
		init => _id = value;
	}

	public string Name
	{
		get => _name;
		init => _name = value;
	}

	public string FullPath
	{
		get => _fullPath;
		init => _fullPath = value;
	}

	public MailFolderKind Kind
	{
		get => _kind;
		init => _kind = value;
	}

	public int UnreadCount
	{
		get => _unreadCount;
		set => _unreadCount = value;
	}

	public int TotalCount
	{
		get => _totalCount;
		set => _totalCount = value;
	}
}
