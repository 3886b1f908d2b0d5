/*
 * Receives the other user's answer to an invitation: it reads the name and accept flag. On
 * refusal, it shows a tip built from the FRIEND_REFUSE text with the name inserted.
 */
using SelriRex;
using Core;

public class NInviteResResponsePacket : RushPacket
{
	#region Property

	public string userName;

	public bool accept;

	#endregion Property

	#region Constructors

	public NInviteResResponsePacket()
	{
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);

		userName = reader.ReadString16();
		accept = reader.ReadBoolean();

		// Acceptance shows nothing here; only a refusal produces a message.
		if(!accept)
			MessageBoxManager.Instance.ShowMessage(string.Format(AssetSysTextManager.Inst.GetText("FRIEND_REFUSE"),userName),POPUP_MSG_TYPE.Tip, 1, null, null);
	}

	public override string ToString()
	{
		return string.Format("<NInviteResResponsePacket> {0}, {1}", userName, accept);
	}

	#endregion Methods
}
