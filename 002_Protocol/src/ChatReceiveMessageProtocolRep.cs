/*
 * Decodes a ReciveChatMessagePacket body into a new instance on each read and exposes it as
 * Packet; ToString forwards to whichever packet is currently stored.
 */
using SelriRex;
using System;


    public class ChatReceiveMessageProtocolRep : AbstrGameResponse
    {
		/// <summary>
		/// Kept outside the decoded packet; ReadFromEntity leaves it unchanged.
		/// </summary>
		private string senderID;
		private ReciveChatMessagePacket packet;

        public ChatReceiveMessageProtocolRep() : base(2308)
        {
        }
        
		
		protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
        {
			this.packet = new ReciveChatMessagePacket();
			packet.ReadFrom(reader);
        }
		
		public ReciveChatMessagePacket Packet{
			get{return packet;}
			set {packet = value;}
		}

		public string SenderID {
            get { return senderID; }
            set { senderID = value; }
        }

        public override String ToString()
        {
            return packet.ToString();
        }
    }
