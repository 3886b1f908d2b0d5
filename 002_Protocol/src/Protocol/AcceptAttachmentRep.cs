/*
 * Holds a reply packet with a result code, three integer amounts (power, lucci, silver) and three
 * keyed maps of MailInfo, UserItem and UserItemCount values, and moves it to and from a binary
 * stream. Read and Write use one fixed field order, which matches the index in each InvarRule
 * attribute: code, mailDic, power, lucci, silver, userItemDic, userItemCountDic. Each map goes on
 * the wire as a 32-bit count followed by key and value pairs, and each value reads and writes
 * itself. The DataStream overloads also pass the packet to WriteLogToFile after reading or
 * writing, which the BinaryReader and BinaryWriter overloads do not. Copy, Reuse and the fluent
 * setters let one instance be refilled instead of reallocated.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Invar;

namespace Protocol
{
/// <summary>
/// Scalars start at -1 and maps start empty, the same values Reuse restores, so a field never read
/// reports -1.
/// </summary>
public sealed class AcceptAttachmentRep : RushPacket
{
    private Int32 code = -1;
    private Dictionary<Int32, Protocol.MailInfo> mailDic = new Dictionary<Int32, Protocol.MailInfo>();
    private Int32 power = -1;
    private Int32 lucci = -1;
    private Int32 silver = -1;
    private Dictionary<Int64, Protocol.UserItem> userItemDic = new Dictionary<Int64, Protocol.UserItem>();
    private Dictionary<Int32, Protocol.UserItemCount> userItemCountDic = new Dictionary<Int32, Protocol.UserItemCount>();
    
    /// <summary>
    /// Overwrites this instance with the values from `from` and returns this for chaining; copying
    /// itself or null changes nothing. Map entries are added under the same keys, and the values
    /// are taken as they are, without calling their own Copy.
    /// </summary>
    public AcceptAttachmentRep Copy(AcceptAttachmentRep from)
    {
        if( this == from ) return this;
        if( from == null ) return this;
        code = from.code;
        mailDic.Clear();
        foreach( var itv_kv in from.mailDic)
        {
            mailDic.Add(itv_kv.Key, itv_kv.Value);
        }
        power = from.power;
        lucci = from.lucci;
        silver = from.silver;
        userItemDic.Clear();
        foreach( var itv_kv in from.userItemDic)
        {
            userItemDic.Add(itv_kv.Key, itv_kv.Value);
        }
        userItemCountDic.Clear();
        foreach( var itv_kv in from.userItemCountDic)
        {
            userItemCountDic.Add(itv_kv.Key, itv_kv.Value);
        }
        return this;
    }    
    
    /// <summary>
    /// The first InvarRule argument names the wire type and the second gives the field's position
    /// in the Read and Write order; moving a field means changing both methods and these indices
    /// together.
    /// </summary>
    [InvarRule("int32" , "0")]
    public Int32 GetCode()
    {
        return code;
    }
    
    /// <summary>
    /// Returns the live map, not a copy, so caller edits change what Write sends.
    /// </summary>
    [InvarRule("map<int32,Protocol.MailInfo>" , "1")]
    public Dictionary<Int32, Protocol.MailInfo> GetMailDic()
    {
        return mailDic;
    }
    
    [InvarRule("int32" , "2")]
    public Int32 GetPower()
    {
        return power;
    }
    
    [InvarRule("int32" , "3")]
    public Int32 GetLucci()
    {
        return lucci;
    }
    
    [InvarRule("int32" , "4")]
    public Int32 GetSilver()
    {
        return silver;
    }
    
    [InvarRule("map<int64,Protocol.UserItem>" , "5")]
    public Dictionary<Int64, Protocol.UserItem> GetUserItemDic()
    {
        return userItemDic;
    }
    
    [InvarRule("map<int32,Protocol.UserItemCount>" , "6")]
    public Dictionary<Int32, Protocol.UserItemCount> GetUserItemCountDic()
    {
        return userItemCountDic;
    }
    
    /// <summary>
    /// Reads the fields in index order. Each map is cleared first, then filled from a uint32 count.
    /// A key that appears twice keeps the later value, so a count of 3 with keys 5, 7, 5 leaves two
    /// entries. If the stream ends early, BinaryReader throws and the fields already read keep
    /// their new values.
    /// </summary>
    public override RushPacket Read(System.IO.BinaryReader from_)
    {
        code = from_.ReadInt32();
        mailDic.Clear();
        {
            // The count is read unsigned, while Write emits Count as a signed int32; both take
            // four bytes, and any non-negative Count reads back unchanged.
            uint num = from_.ReadUInt32();
            for(uint itr_size=0 ; itr_size<num ; ++itr_size)
            {
                int k = from_.ReadInt32();
                // A new value object is made for each entry, and its own Read must consume exactly
                // its bytes before the next key is read.
                MailInfo v = new MailInfo();
                v.Read(from_);
                if( !mailDic.ContainsKey(k) )
                {
                    mailDic.Add(k, v);
                }
                else
                {
                    mailDic[k] = v;
                }
            }
        }
        power = from_.ReadInt32();
        lucci = from_.ReadInt32();
        silver = from_.ReadInt32();
        userItemDic.Clear();
        {
            uint num = from_.ReadUInt32();
            for(uint itr_size=0 ; itr_size<num ; ++itr_size)
            {
                long k = from_.ReadInt64();
                UserItem v = new UserItem();
                v.Read(from_);
                if( !userItemDic.ContainsKey(k) )
                {
                    userItemDic.Add(k, v);
                }
                else
                {
                    userItemDic[k] = v;
                }
            }
        }
        userItemCountDic.Clear();
        {
            uint num = from_.ReadUInt32();
            for(uint itr_size=0 ; itr_size<num ; ++itr_size)
            {
                int k = from_.ReadInt32();
                UserItemCount v = new UserItemCount();
                v.Read(from_);
                if( !userItemCountDic.ContainsKey(k) )
                {
                    userItemCountDic.Add(k, v);
                }
                else
                {
                    userItemCountDic[k] = v;
                }
            }
        }
        return this;
    }
    
    /// <summary>
    /// Same layout as the BinaryReader overload, read through DataStreamReader; the packet goes to
    /// WriteLogToFile only after every field is in place.
    /// </summary>
    public override RushPacket Read(SelriRex.DataStreamReader from_)
    {
        code = from_.ReadInt32();			
        mailDic.Clear();			
        {
            uint num = from_.ReadUInt32();	
            for(uint itr_size=0 ; itr_size<num ; ++itr_size)
            {
                int k = (int)from_.ReadInt32();	
                MailInfo v = new MailInfo();
                v.Read(from_);
                if( !mailDic.ContainsKey(k) )
                {
                    mailDic.Add(k, v);
                }
                else
                {
                    mailDic[k] = v;
                }
            }
        }
        power = from_.ReadInt32();			
        lucci = from_.ReadInt32();			
        silver = from_.ReadInt32();			
        userItemDic.Clear();			
        {
            uint num = from_.ReadUInt32();	
            for(uint itr_size=0 ; itr_size<num ; ++itr_size)
            {
                long k = (long)from_.ReadInt64();	
                UserItem v = new UserItem();
                v.Read(from_);
                if( !userItemDic.ContainsKey(k) )
                {
                    userItemDic.Add(k, v);
                }
                else
                {
                    userItemDic[k] = v;
                }
            }
        }
        userItemCountDic.Clear();			
        {
            uint num = from_.ReadUInt32();	
            for(uint itr_size=0 ; itr_size<num ; ++itr_size)
            {
                int k = (int)from_.ReadInt32();	
                UserItemCount v = new UserItemCount();
                v.Read(from_);
                if( !userItemCountDic.ContainsKey(k) )
                {
                    userItemCountDic.Add(k, v);
                }
                else
                {
                    userItemCountDic[k] = v;
                }
            }
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
        return this;
    }
    
    /// <summary>
    /// Restores the initial defaults in place and returns this. Maps are cleared rather than
    /// replaced, so a dictionary passed in through a setter is emptied as well.
    /// </summary>
    public AcceptAttachmentRep Reuse()
    {
        code = -1;
        mailDic.Clear();
        power = -1;
        lucci = -1;
        silver = -1;
        userItemDic.Clear();
        userItemCountDic.Clear();
        return this;
    }
    
    [InvarRule("int32" , "0")]
    public AcceptAttachmentRep SetCode(Int32 value)
    {
        code = value;
        return this;
    }
    
    /// <summary>
    /// Stores the caller's dictionary itself, so later Read, Copy and Reuse calls clear and refill
    /// that same object; a null value makes those calls throw.
    /// </summary>
    [InvarRule("map<int32,Protocol.MailInfo>" , "1")]
    public AcceptAttachmentRep SetMailDic(Dictionary<Int32, Protocol.MailInfo> value)
    {
        mailDic = value;
        return this;
    }
    
    [InvarRule("int32" , "2")]
    public AcceptAttachmentRep SetPower(Int32 value)
    {
        power = value;
        return this;
    }
    
    [InvarRule("int32" , "3")]
    public AcceptAttachmentRep SetLucci(Int32 value)
    {
        lucci = value;
        return this;
    }
    
    [InvarRule("int32" , "4")]
    public AcceptAttachmentRep SetSilver(Int32 value)
    {
        silver = value;
        return this;
    }
    
    [InvarRule("map<int64,Protocol.UserItem>" , "5")]
    public AcceptAttachmentRep SetUserItemDic(Dictionary<Int64, Protocol.UserItem> value)
    {
        userItemDic = value;
        return this;
    }
    
    [InvarRule("map<int32,Protocol.UserItemCount>" , "6")]
    public AcceptAttachmentRep SetUserItemCountDic(Dictionary<Int32, Protocol.UserItemCount> value)
    {
        userItemCountDic = value;
        return this;
    }
    
    /// <summary>
    /// One-line summary for logs; maps show only their entry counts, such as "mailDic:[2]", not
    /// their contents.
    /// </summary>
    public override string ToString()
    {
        StringBuilder str = new StringBuilder();
        str.Append("{ ");
        str.Append(this.GetType().ToString());
        
        str.Append(", code:");
        str.Append(code.ToString());
        str.Append(", mailDic:");
        str.Append("[" + mailDic.Count + "]");
        str.Append(", power:");
        str.Append(power.ToString());
        str.Append(", lucci:");
        str.Append(lucci.ToString());
        str.Append(", silver:");
        str.Append(silver.ToString());
        str.Append(", userItemDic:");
        str.Append("[" + userItemDic.Count + "]");
        str.Append(", userItemCountDic:");
        str.Append("[" + userItemCountDic.Count + "]");
        str.Append(" }");
        return str.ToString();
    }
    
    /// <summary>
    /// Builds an element named by name. Code, power, lucci and silver become attributes. Each
    /// non-empty map becomes a child element with a "k1" tag carrying each key, followed by the
    /// value's own XML under the name "v1". When every map is empty there are no children and the
    /// element closes itself, e.g. &lt;rep code="0" power="-1" lucci="-1" silver="-1"/&gt;.
    /// </summary>
    public string ToStringXml(string name)
    {
        StringBuilder str = new StringBuilder();
        StringBuilder attrStr = new StringBuilder();
        StringBuilder childStr = new StringBuilder();
        
        attrStr.Append(" code=\"");
        attrStr.Append(code.ToString());
        attrStr.Append("\"");
        if( mailDic.Count > 0 )
        {
            childStr.Append("<mailDic>");
            foreach( var itv_kv in mailDic)
            {
                childStr.Append("<k1 value=\"");
                childStr.Append(itv_kv.Key.ToString());
                childStr.Append("\">");
                childStr.Append(itv_kv.Value.ToStringXml("v1"));
            }
            childStr.Append("</mailDic>");
        }
        attrStr.Append(" power=\"");
        attrStr.Append(power.ToString());
        attrStr.Append("\"");
        attrStr.Append(" lucci=\"");
        attrStr.Append(lucci.ToString());
        attrStr.Append("\"");
        attrStr.Append(" silver=\"");
        attrStr.Append(silver.ToString());
        attrStr.Append("\"");
        if( userItemDic.Count > 0 )
        {
            childStr.Append("<userItemDic>");
            foreach( var itv_kv in userItemDic)
            {
                childStr.Append("<k1 value=\"");
                childStr.Append(itv_kv.Key.ToString());
                childStr.Append("\">");
                childStr.Append(itv_kv.Value.ToStringXml("v1"));
            }
            childStr.Append("</userItemDic>");
        }
        if( userItemCountDic.Count > 0 )
        {
            childStr.Append("<userItemCountDic>");
            foreach( var itv_kv in userItemCountDic)
            {
                childStr.Append("<k1 value=\"");
                childStr.Append(itv_kv.Key.ToString());
                childStr.Append("\">");
                childStr.Append(itv_kv.Value.ToStringXml("v1"));
            }
            childStr.Append("</userItemCountDic>");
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
    /// Mirror of Read: fields are written in index order, and each map is written as its int32
    /// count, then key and value pairs in the dictionary's enumeration order. Empty maps still
    /// write a zero count so Read stays aligned.
    /// </summary>
    public override RushPacket Write(System.IO.BinaryWriter dest)
    {
        dest.Write(code);
        dest.Write(mailDic.Count);
        foreach( var itv_kv in mailDic)
        {
            int k = itv_kv.Key;
            dest.Write(k);
            itv_kv.Value.Write(dest);
        }
        dest.Write(power);
        dest.Write(lucci);
        dest.Write(silver);
        dest.Write(userItemDic.Count);
        foreach( var itv_kv in userItemDic)
        {
            long k = itv_kv.Key;
            dest.Write(k);
            itv_kv.Value.Write(dest);
        }
        dest.Write(userItemCountDic.Count);
        foreach( var itv_kv in userItemCountDic)
        {
            int k = itv_kv.Key;
            dest.Write(k);
            itv_kv.Value.Write(dest);
        }
        return this;
    }
    /// <summary>
    /// Writes the same bytes through DataStreamWriter, then passes the finished packet to
    /// WriteLogToFile.SendMessage.
    /// </summary>
    public override RushPacket Write(SelriRex.DataStreamWriter dest)
    {
        dest.Write(code);					
        dest.Write((int) mailDic.Count);	
        foreach( var itv_kv in mailDic)
        {
            int k = itv_kv.Key;				
            dest.Write(k);					
            itv_kv.Value.Write(dest);
        }
        dest.Write(power);					
        dest.Write(lucci);					
        dest.Write(silver);					
        dest.Write((int) userItemDic.Count);
        foreach( var itv_kv in userItemDic)
        {
            long k = itv_kv.Key;
            dest.Write(k);
            itv_kv.Value.Write(dest);
        }
        dest.Write((int) userItemCountDic.Count);
        foreach( var itv_kv in userItemCountDic)
        {
            int k = itv_kv.Key;
            dest.Write(k);
            itv_kv.Value.Write(dest);
        }
        WriteLogToFile.Instance.SendMessage(this);
        return this;
    }
    
}
}
