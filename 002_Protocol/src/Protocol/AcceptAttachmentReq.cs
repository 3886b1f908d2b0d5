/*
 * Holds a request carrying a user index, a session key, a mail index and a mail type, with an
 * optional nested AcceptAttachmentRep, and moves it to and from a binary stream. The layout is
 * int32 userIdx, then the session key as an int32 byte count followed by its UTF-8 bytes, then
 * int32 mailIdx, one signed byte for mailType, and finally a one-byte flag that is 1 when the
 * nested reply follows. Read and Write follow the InvarRule index order, and the DataStream
 * overloads also pass the packet to WriteLogToFile.
 */
using System;
using System.IO;
using System.Text;
using Invar;

namespace Protocol
{
public sealed class AcceptAttachmentReq : RushPacket
{
    private Int32 userIdx = -1;
    private String sessionKey = string.Empty;
    private Int32 mailIdx = -1;
    private SByte mailType = -1;
    /// <summary>
    /// Optional nested reply; when null, the flag byte is 0 on the wire and no reply bytes follow.
    /// </summary>
    private Protocol.AcceptAttachmentRep rep;
    
    /// <summary>
    /// Copies the scalars and copies the nested reply through its own Copy, reusing this packet's
    /// reply object if one exists; a null source reply sets this one to null.
    /// </summary>
    public AcceptAttachmentReq Copy(AcceptAttachmentReq from)
    {
        if( this == from ) return this;
        if( from == null ) return this;
        userIdx = from.userIdx;
        sessionKey = from.sessionKey;
        mailIdx = from.mailIdx;
        mailType = from.mailType;
        if( from.rep != null )
        {
            if( rep == null ) rep = new AcceptAttachmentRep();
            rep.Copy(from.rep);
        }
        else
        {
            rep = null;
        }
        return this;
    }    
    
    [InvarRule("int32" , "0")]
    public Int32 GetUserIdx()
    {
        return userIdx;
    }
    
    [InvarRule("string" , "1")]
    public String GetSessionKey()
    {
        return sessionKey;
    }
    
    [InvarRule("int32" , "2")]
    public Int32 GetMailIdx()
    {
        return mailIdx;
    }
    
    [InvarRule("int8" , "3")]
    public SByte GetMailType()
    {
        return mailType;
    }
    
    [InvarRule("Protocol.AcceptAttachmentRep" , "4")]
    public Protocol.AcceptAttachmentRep GetRep()
    {
        return rep;
    }
    
    /// <summary>
    /// The string prefix counts bytes, not characters: "abc" has the prefix 3, and each two-byte
    /// UTF-8 character adds 2. When the flag is not 1, rep keeps whatever it held before the call.
    /// </summary>
    public override RushPacket Read(System.IO.BinaryReader from_)
    {
        userIdx = from_.ReadInt32();
        {
            int num = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(num));
        }
        mailIdx = from_.ReadInt32();
        mailType = from_.ReadSByte();
        // The flag byte is read whether or not a reply follows, which keeps the stream aligned.
        if( from_.ReadSByte() == 1 )
        {
            if( rep == null ) rep = new AcceptAttachmentRep();
            rep.Read(from_);
        }
        return this;
    }
    
    public override RushPacket Read(SelriRex.DataStreamReader from_)
    {
        userIdx = from_.ReadInt32();			
        {
            int num = from_.ReadInt32();					
            sessionKey = UTF8Encoding.UTF8.GetString(from_.ReadBytes(num));	
        }
        mailIdx = from_.ReadInt32();			
        mailType = from_.ReadSByte();			
        if( from_.ReadSByte() == 1)
        {
            if( rep == null ) rep = new AcceptAttachmentRep();
            rep.Read(from_);
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
        return this;
    }
    
    /// <summary>
    /// Resets the scalars but keeps rep allocated and only resets its fields, so a Write after
    /// Reuse still sends flag 1 with a reply of default values; SetRep(null) sends none.
    /// </summary>
    public AcceptAttachmentReq Reuse()
    {
        userIdx = -1;
        sessionKey = string.Empty;
        mailIdx = -1;
        mailType = -1;
        if( rep != null )
        {
            rep.Reuse();
        }
        return this;
    }
    
    [InvarRule("int32" , "0")]
    public AcceptAttachmentReq SetUserIdx(Int32 value)
    {
        userIdx = value;
        return this;
    }
    
    [InvarRule("string" , "1")]
    public AcceptAttachmentReq SetSessionKey(String value)
    {
        sessionKey = value;
        return this;
    }
    
    [InvarRule("int32" , "2")]
    public AcceptAttachmentReq SetMailIdx(Int32 value)
    {
        mailIdx = value;
        return this;
    }
    
    [InvarRule("int8" , "3")]
    public AcceptAttachmentReq SetMailType(SByte value)
    {
        mailType = value;
        return this;
    }
    
    [InvarRule("Protocol.AcceptAttachmentRep" , "4")]
    public AcceptAttachmentReq SetRep(Protocol.AcceptAttachmentRep value)
    {
        rep = value;
        return this;
    }
    
    public override string ToString()
    {
        StringBuilder str = new StringBuilder();
        str.Append("{ ");
        str.Append(this.GetType().ToString());
        
        str.Append(", userIdx:");
        str.Append(userIdx.ToString());
        str.Append(", sessionKey:");
        str.Append("\"" + sessionKey + "\"");
        str.Append(", mailIdx:");
        str.Append(mailIdx.ToString());
        str.Append(", mailType:");
        str.Append(mailType.ToString());
        str.Append(", rep:");
        if( rep != null )
        {
            // The nested reply is embedded as XML inside this brace-style text.
            str.Append( rep.ToStringXml("rep"));
        }
        else  str.Append("null");
        str.Append(" }");
        return str.ToString();
    }
    
    /// <summary>
    /// Scalars become attributes and the reply, when present, is the only child, so without a reply
    /// the element closes itself. The session key is inserted as is, without escaping.
    /// </summary>
    public string ToStringXml(string name)
    {
        StringBuilder str = new StringBuilder();
        StringBuilder attrStr = new StringBuilder();
        StringBuilder childStr = new StringBuilder();
        
        attrStr.Append(" userIdx=\"");
        attrStr.Append(userIdx.ToString());
        attrStr.Append("\"");
        attrStr.Append(" sessionKey=\"");
        attrStr.Append(sessionKey);
        attrStr.Append("\"");
        attrStr.Append(" mailIdx=\"");
        attrStr.Append(mailIdx.ToString());
        attrStr.Append("\"");
        attrStr.Append(" mailType=\"");
        attrStr.Append(mailType.ToString());
        attrStr.Append("\"");
        if( rep != null )
        {
            childStr.Append( rep.ToStringXml("rep"));
        }
        str.Append("<");
        str.Append(name);
        str.Append(attrStr);
        if( childStr.Length==0 ){
            str.Append("/>");
        }else{						
            str.Append(">");
            str.Append(childStr);	    
            str.Append("</");		
            str.Append(name);
            str.Append(">");
        }
        return str.ToString();
    }
    
    /// <summary>
    /// Writes the layout Read expects: the key's UTF-8 byte length before its bytes, then flag 1
    /// followed by the reply, or flag 0 alone. A null sessionKey makes GetBytes throw.
    /// </summary>
    public override RushPacket Write(System.IO.BinaryWriter dest)
    {
        dest.Write(userIdx);
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bytes.Length);
            dest.Write(bytes);
        }
        dest.Write(mailIdx);
        dest.Write(mailType);
        if( rep != null )
        {
            dest.Write((sbyte) 1);
            rep.Write(dest);
        }
        else
        {
            dest.Write((sbyte) 0);
        }
        return this;
    }
    /// <summary>
    /// Writes the same bytes through DataStreamWriter, then passes the packet to
    /// WriteLogToFile.SendMessage.
    /// </summary>
    public override RushPacket Write(SelriRex.DataStreamWriter dest)
    {
        dest.Write(userIdx);				
        {
            byte[] bytes = UTF8Encoding.UTF8.GetBytes(sessionKey);	
            dest.Write(bytes.Length);	
            dest.Write(bytes);			
        }
        dest.Write(mailIdx);				
        dest.Write(mailType);				
        if( rep != null )
        {
            dest.Write((sbyte) 1);			
            rep.Write(dest);
        }
        else
        {
            dest.Write((sbyte) 0);			
        }
        WriteLogToFile.Instance.SendMessage(this);
        return this;
    }
    
}
}
