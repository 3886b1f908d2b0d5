/*
 * Logs into or out of chat by sending a single bool. Replies are read as an int result through
 * either reader overload. An OK result triggers no action, and both overloads log the packet.
 */
using SelriRex;
using System.IO;

public class NLoginChat : RushPacket
{
	#region Property

	public bool isLogin;
	#endregion Property

	#region Constructors

	public NLoginChat()
	{
	}

	public NLoginChat(bool isLogin)
	{
		this.isLogin = isLogin;
	}


	#endregion Constructors

	#region Methods + RushPacket
	
	public override string ToString()
	{
		return string.Format("<NLoginChat> isLogin={0}", isLogin);
	}

	public override void ReadFrom(BinaryReader reader)
	{
		int result = reader.ReadInt32();
		
		// The OK branch is empty, so every result is handled the same way apart from logging.
		if (result == (int)Result.OK)
		{
			
		}

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		int result = reader.ReadInt32();
		
		if (result == (int)Result.OK)
		{
			
		}
		
		WriteLogToFile.Instance.ReceiveMessage(this);
	}


	public override void WriteTo(System.IO.BinaryWriter writer)
	{
		// This overload logs before writing, while the DataStreamWriter overload logs after.
		WriteLogToFile.Instance.SendMessage(this);
		
		writer.Write(isLogin);
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write(isLogin);
		
		WriteLogToFile.Instance.SendMessage(this);
	}
	#endregion Methods
}
