using System.Collections.Generic;

/// <summary>
/// The player's mails by key, as the mail list reply gives them. The friend tab shows friend
/// mails and friend challenges (types 1 and 3), the system tab system mails (type 2).
/// </summary>
public class KartMailConfig
{
	private static KartMailConfig instance_;

	private List<Protocol.MailInfo> mails_ = new List<Protocol.MailInfo>();

	public static KartMailConfig Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new KartMailConfig();
			}
			return instance_;
		}
	}

	/// <summary>
	/// Replaces the mails with a new list.
	/// </summary>
	public void SetMails(Dictionary<int, Protocol.MailInfo> mails)
	{
		mails_.Clear();
		mails_.AddRange(mails.Values);
	}

	public List<Protocol.MailInfo> getMails(MailController.MailType type)
	{
		List<Protocol.MailInfo> list = new List<Protocol.MailInfo>();
		foreach (Protocol.MailInfo mail in mails_)
		{
			bool system = mail.GetType() == (int)MailController.MailType.MT_SYSTEM;
			if ((type == MailController.MailType.MT_SYSTEM) == system && (type != MailController.MailType.MT_FRIENDFIGHT || mail.GetType() == (int)type))
			{
				list.Add(mail);
			}
		}
		return list;
	}

	/// <summary>
	/// Newest first: the mails with the higher keys (later sent) come first.
	/// </summary>
	public void SortMailDesc()
	{
		mails_.Sort(delegate(Protocol.MailInfo a, Protocol.MailInfo b) { return b.GetKey().CompareTo(a.GetKey()); });
	}

	public void DeleteMail(int key)
	{
		mails_.RemoveAll(delegate(Protocol.MailInfo mail) { return mail.GetKey() == key; });
	}

	public void ReadMail(int key)
	{
		foreach (Protocol.MailInfo mail in mails_)
		{
			if (mail.GetKey() == key)
			{
				mail.SetIsRead(true);
			}
		}
	}
}
