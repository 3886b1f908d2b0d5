/*
 * Test packet holding one field of each integer width, plus float, double, bool, string, two
 * Gender enums, a string list and an int-to-string map. Read and Write share one fixed wire order
 * that matches the InvarRule indexes 0 to 15. Fields 0 to 13 come one after another, then the list
 * as a count and length-prefixed UTF-8 strings, then the map as a count and key/value pairs. Both
 * methods report the packet to WriteLogToFile once finished. Reuse restores the field initializers
 * so an instance can be read again.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using Invar;

namespace Test.Abc
{

public sealed class TestBasic:RushPacket
{
	/// <summary>
	/// These initial values are repeated in Reuse, so change both together.
	/// </summary>
	private sbyte numberi08 = -1;
	private short numberi16 = -1;
	private int numberi32 = 123;
	private long numberi64 = -1;
	private byte numberu08;
	private ushort numberu16;
	private uint numberu32;
	private ulong numberu64;
	private float numberSingle = 3.14f;
	private double numberDouble;
	private bool boolValue;
	private string stringValue = "hello";
	private Gender enumValue = Gender.NONE;
	private Gender enumDeft = Gender.MALE;
	private List<string> list = new List<string>();
	private Dictionary<int, string> dict = new Dictionary<int, string>();

	/// <summary>
	/// Leaves every field at its initializer value, as Reuse does.
	/// </summary>
	public TestBasic()
	{
	}

	/// <summary>
	/// Copying from itself or from null leaves this packet unchanged. List and map entries go into
	/// this packet's own collections, so later changes to the source collections do not show here.
	/// </summary>
	public TestBasic Copy (TestBasic from)
	{
		if (this != from) 
		{
			if (from != null) 
			{
				this.numberi08 = from.numberi08;
				this.numberi16 = from.numberi16;
				this.numberi32 = from.numberi32;
				this.numberi64 = from.numberi64;
				this.numberu08 = from.numberu08;
				this.numberu16 = from.numberu16;
				this.numberu32 = from.numberu32;
				this.numberu64 = from.numberu64;
				this.numberSingle = from.numberSingle;
				this.numberDouble = from.numberDouble;
				this.boolValue = from.boolValue;
				this.stringValue = from.stringValue;
				this.enumValue = from.enumValue;
				this.enumDeft = from.enumDeft;
				this.list.Clear();
				this.list.AddRange(from.list);
				this.dict.Clear();
				foreach( KeyValuePair<int,string> kv in from.dict )
				{
					this.dict.Add(kv.Key, kv.Value);
				}
			}
		}
		return this;
	}

	[InvarRule("bool", "10")]
	public bool GetBoolValue()
	{
		return boolValue;
	}

	/// <summary>
	/// Returns the live map, so changes made through it change the packet and what Write sends.
	/// </summary>
	[InvarRule("map<int32,string>", "15")]
	public Dictionary<int,string> GetDict()
	{
		return dict;
	}

	[InvarRule("Test.Abc.Gender", "13")]
	public Gender GetEnumDeft()
	{
		return enumDeft;
	}

	[InvarRule("Test.Abc.Gender", "12")]
	public Gender GetEnumValue()
	{
		return enumValue;
	}

	/// <summary>
	/// Returns the live list, as GetDict does.
	/// </summary>
	[InvarRule("vec<string>", "14")]
	public List<string> GetList()
	{
		return list;
	}

	[InvarRule("double", "9")]
	public double GetNumberDouble()
	{
		return numberDouble;
	}

	[InvarRule("int8", "0")]
	public sbyte GetNumberi08()
	{
		return numberi08;
	}

	[InvarRule("int16", "1")]
	public short GetNumberi16()
	{
		return numberi16;
	}

	[InvarRule("int32", "2")]
	public int GetNumberi32()
	{
		return numberi32;
	}

	[InvarRule("int64", "3")]
	public long GetNumberi64()
	{
		return numberi64;
	}

	[InvarRule("float", "8")]
	public float GetNumberSingle()
	{
		return numberSingle;
	}

	[InvarRule("uint8", "4")]
	public byte GetNumberu08()
	{
		return numberu08;
	}

	[InvarRule("uint16", "5")]
	public ushort GetNumberu16()
	{
		return numberu16;
	}

	[InvarRule("uint32", "6")]
	public uint GetNumberu32()
	{
		return numberu32;
	}

	[InvarRule("uint64", "7")]
	public ulong GetNumberu64()
	{
		return numberu64;
	}

	[InvarRule("string", "11")]
	public string GetStringValue()
	{
		return stringValue;
	}

	public override RushPacket Read (BinaryReader from_)
	{
		// The fixed-width fields take 1+2+4+8+1+2+4+8+4+8+1 = 43 bytes before the string's length
		// prefix, and BinaryReader reads them little-endian.
		this.numberi08 = from_.ReadSByte();
		this.numberi16 = from_.ReadInt16();
		this.numberi32 = from_.ReadInt32();
		this.numberi64 = from_.ReadInt64();
		this.numberu08 = from_.ReadByte();
		this.numberu16 = from_.ReadUInt16();
		this.numberu32 = from_.ReadUInt32();
		this.numberu64 = from_.ReadUInt64();
		this.numberSingle = from_.ReadSingle();
		this.numberDouble = from_.ReadDouble();
		this.boolValue = from_.ReadBoolean();
		this.stringValue = ReadUtf8(from_);
		// Enum.ToObject accepts any int32, so a value with no matching Gender member is stored as
		// it is.
		this.enumValue = (Gender)Enum.ToObject(typeof(Gender),from_.ReadInt32());
		this.enumDeft = (Gender)Enum.ToObject(typeof(Gender),from_.ReadInt32());
		this.list.Clear();
		// Each list item takes at least 4 bytes (its length prefix), which ReadCount uses to
		// reject a count the remaining bytes cannot hold.
		for (uint count=ReadCount(from_, 4), sum=0; sum<count; ++sum)
		{
			string item = ReadUtf8(from_);
			this.list.Add(item);
		}
		this.dict.Clear();
		// Each map entry takes at least 8 bytes: a 4-byte key and a 4-byte length prefix.
		for (uint count=ReadCount(from_, 8), sum=0; sum<count; ++sum)
		{
			int k = from_.ReadInt32();
			string v = ReadUtf8(from_);
			// A key repeated in the stream keeps its last value.
			if( !this.dict.ContainsKey(k) )
			{
				this.dict.Add(k,v);
			}
			else
			{
				this.dict[k] = v;
			}
		}

		// Logging happens only after the whole packet has been parsed, so a throw above skips it.
		WriteLogToFile.Instance.ReceiveMessage(this);

		return this;
	}

	/// <summary>
	/// Reads an int32 byte length, then that many UTF-8 bytes. A negative length throws
	/// EndOfStreamException before any bytes are read, as does a length longer than the bytes left
	/// on a seekable stream.
	/// </summary>
	private static string ReadUtf8 (BinaryReader from_)
	{
		int len = from_.ReadInt32();
		Stream s = from_.BaseStream;
		if (len < 0 || (s.CanSeek && len > s.Length - s.Position))
		{
			throw new EndOfStreamException();
		}
		return System.Text.Encoding.UTF8.GetString(from_.ReadBytes(len));
	}

	private static uint ReadCount (BinaryReader from_, int minElementSize)
	{
		uint count = from_.ReadUInt32();
		Stream s = from_.BaseStream;
		// This uses integer division: with 20 bytes left and a minimum size of 8, up to 2 elements
		// pass, so a count of 3 throws. On a stream that cannot seek, the count is not checked.
		if (s.CanSeek && count > (s.Length - s.Position) / minElementSize)
		{
			throw new EndOfStreamException();
		}
		return count;
	}

	/// <summary>
	/// Collections are cleared rather than replaced, so a list or map handed in through SetList or
	/// SetDict is emptied as well; Read clears them in the same way.
	/// </summary>
	public TestBasic Reuse ()
	{
		this.numberi08 = -1;
		this.numberi16 = -1;
		this.numberi32 = 123;
		this.numberi64 = -1;
		this.numberu08 = 0;
		this.numberu16 = 0;
		this.numberu32 = 0;
		this.numberu64 = 0;
		this.numberSingle = 3.14f;
		this.numberDouble = 0;
		this.boolValue = false;
		this.stringValue = "hello";
		this.enumValue = Gender.NONE;
		this.enumDeft = Gender.MALE;
		this.list.Clear();
		this.dict.Clear();
		return this;
	}

	[InvarRule("bool", "10")]
	public TestBasic SetBoolValue(bool value)
	{
		boolValue = value;
		return this;
	}

	/// <summary>
	/// Stores the caller's map itself, not a copy. It must not be null, because Read, Write, Reuse
	/// and both dumps use it directly.
	/// </summary>
	[InvarRule("map<int32,string>", "15")]
	public TestBasic SetDict(Dictionary<int,string> value)
	{
		this.dict = value;
		return this;
	}

	[InvarRule("Test.Abc.Gender", "13")]
	public TestBasic SetEnumDeft(Gender value)
	{
		enumDeft = value;
		return this;
	}

	[InvarRule("Test.Abc.Gender", "12")]
	public TestBasic SetEnumValue(Gender value)
	{
		enumValue = value;
		return this;
	}

	/// <summary>
	/// Stores the caller's list itself, and the same rules as SetDict apply.
	/// </summary>
	[InvarRule("vec<string>", "14")]
	public TestBasic SetList(List<string> value)
	{
		this.list = value;
		return this;
	}

	[InvarRule("double", "9")]
	public TestBasic SetNumberDouble(double value)
	{
		numberDouble = value;
		return this;
	}

	[InvarRule("int8", "0")]
	public TestBasic SetNumberi08(sbyte value)
	{
		numberi08 = value;
		return this;
	}

	[InvarRule("int16", "1")]
	public TestBasic SetNumberi16(short value)
	{
		numberi16 = value;
		return this;
	}

	[InvarRule("int32", "2")]
	public TestBasic SetNumberi32(int value)
	{
		numberi32 = value;
		return this;
	}

	[InvarRule("int64", "3")]
	public TestBasic SetNumberi64(long value)
	{
		numberi64 = value;
		return this;
	}

	[InvarRule("float", "8")]
	public TestBasic SetNumberSingle(float value)
	{
		numberSingle = value;
		return this;
	}

	[InvarRule("uint8", "4")]
	public TestBasic SetNumberu08(byte value)
	{
		numberu08 = value;
		return this;
	}

	[InvarRule("uint16", "5")]
	public TestBasic SetNumberu16(ushort value)
	{
		numberu16 = value;
		return this;
	}

	[InvarRule("uint32", "6")]
	public TestBasic SetNumberu32(uint value)
	{
		numberu32 = value;
		return this;
	}

	[InvarRule("uint64", "7")]
	public TestBasic SetNumberu64(ulong value)
	{
		numberu64 = value;
		return this;
	}

	[InvarRule("string", "11")]
	public TestBasic SetStringValue(string value)
	{
		stringValue = value;
		return this;
	}

	/// <summary>
	/// The list and map appear only as counts, such as "list:(2)" and "dict:[0]".
	/// </summary>
	public override string ToString ()
	{
		StringBuilder str = new StringBuilder();
		str.Append("{ ");
			str.Append(this.GetType().ToString());
			str.Append(", numberi08:").Append(this.numberi08.ToString());
			str.Append(", numberi16:").Append(this.numberi16.ToString());
			str.Append(", numberi32:").Append(this.numberi32.ToString());
			str.Append(", numberi64:").Append(this.numberi64.ToString());
			str.Append(", numberu08:").Append(this.numberu08.ToString());
			str.Append(", numberu16:").Append(this.numberu16.ToString());
			str.Append(", numberu32:").Append(this.numberu32.ToString());
			str.Append(", numberu64:").Append(this.numberu64.ToString());
			str.Append(", numberSingle:").Append(this.numberSingle.ToString());
			str.Append(", numberDouble:").Append(this.numberDouble.ToString());
			str.Append(", boolValue:").Append(this.boolValue.ToString());
			str.Append(", stringValue:").Append("\"" + this.stringValue + "\"");
			str.Append(", enumValue:").Append(this.enumValue.ToString());
			str.Append(", enumDeft:").Append(this.enumDeft.ToString());
			str.Append(", list:").Append("(" + this.list.Count + ")");
			str.Append(", dict:").Append("[" + this.dict.Count + "]");
		str.Append(" }");
		return str.ToString();
	}

	/// <summary>
	/// Scalar and enum fields become attributes of one element called name, and the list and map go
	/// in child elements. With both collections empty the element closes itself, as in &lt;name
	/// numberi08="-1" ... /&gt;.
	/// </summary>
	public string ToStringXml (string name)
	{
		StringBuilder fields = new StringBuilder();
		StringBuilder subnodes = new StringBuilder();
		StringBuilder inner = new StringBuilder();
		fields.Append(" numberi08=\"").Append(this.numberi08.ToString()).Append("\"");
		fields.Append(" numberi16=\"").Append(this.numberi16.ToString()).Append("\"");
		fields.Append(" numberi32=\"").Append(this.numberi32.ToString()).Append("\"");
		fields.Append(" numberi64=\"").Append(this.numberi64.ToString()).Append("\"");
		fields.Append(" numberu08=\"").Append(this.numberu08.ToString()).Append("\"");
		fields.Append(" numberu16=\"").Append(this.numberu16.ToString()).Append("\"");
		fields.Append(" numberu32=\"").Append(this.numberu32.ToString()).Append("\"");
		fields.Append(" numberu64=\"").Append(this.numberu64.ToString()).Append("\"");
		fields.Append(" numberSingle=\"").Append(this.numberSingle.ToString()).Append("\"");
		fields.Append(" numberDouble=\"").Append(this.numberDouble.ToString()).Append("\"");
		fields.Append(" boolValue=\"").Append(this.boolValue.ToString()).Append("\"");
		fields.Append(" stringValue=\"").Append(this.stringValue).Append("\"");
		fields.Append(" enumValue=\"").Append(this.enumValue.ToString()).Append("\"");
		fields.Append(" enumDeft=\"").Append(this.enumDeft.ToString()).Append("\"");
		if( this.list.Count > 0 )
		{
			inner.Append("<list>");
			foreach( string item in this.list )
			{
				inner.Append("<n1 value=\"");
				inner.Append(item);
				inner.Append("\">");
			}
			inner.Append("</list>");
		}
		if( this.dict.Count > 0 )
		{
			inner.Append("<dict>");
			foreach( KeyValuePair<int,string> kv in this.dict )
			{
				int key = kv.Key;
				inner.Append("<k1 value=\"");
				inner.Append(key.ToString());
				inner.Append("\">");
				string val = kv.Value;
				inner.Append("<v1 value=\"");
				inner.Append(val);
				inner.Append("\">");
			}
			inner.Append("</dict>");
		}
		StringBuilder xml = new StringBuilder();
		xml.Append("<");
		xml.Append(name);
		xml.Append(fields);
		// inner stays empty only when both collections are empty, which selects the self-closing
		// form.
		if( inner.Length == 0 )
		{
			xml.Append("/>");
		}
		else
		{
			xml.Append(">");
			xml.Append(inner);
			xml.Append("</");
			xml.Append(name);
			xml.Append(">");
		}
		return xml.ToString();
	}

	public override RushPacket Write (BinaryWriter dest)
	{
		// Each Write overload writes the width of the field's declared type, so the field types
		// fix the layout that Read expects.
		dest.Write(this.numberi08);
		dest.Write(this.numberi16);
		dest.Write(this.numberi32);
		dest.Write(this.numberi64);
		dest.Write(this.numberu08);
		dest.Write(this.numberu16);
		dest.Write(this.numberu32);
		dest.Write(this.numberu64);
		dest.Write(this.numberSingle);
		dest.Write(this.numberDouble);
		dest.Write(this.boolValue);
		// The prefix is the UTF-8 byte count, not the character count: "hello" writes 5, while
		// "héllo" writes 6 because é takes two bytes.
		byte[] bytes_stringValue = System.Text.Encoding.UTF8.GetBytes(this.stringValue);
		dest.Write(bytes_stringValue.Length);
		dest.Write(bytes_stringValue);
		// Enums are written as their int32 value, 4 bytes each.
		dest.Write( (int)this.enumValue );
		dest.Write( (int)this.enumDeft );
		// Count is written as an int32 and read back by ReadCount as a uint32, and both take 4
		// bytes.
		dest.Write(this.list.Count);
		foreach( string item in this.list )
		{
			byte[] bytes_item = System.Text.Encoding.UTF8.GetBytes(item);
			dest.Write(bytes_item.Length);
			dest.Write(bytes_item);
		}
		dest.Write(this.dict.Count);
		foreach( KeyValuePair<int,string> kv in this.dict )
		{
			int key = kv.Key;
			dest.Write(key);
			string val = kv.Value;
			byte[] bytes_val = System.Text.Encoding.UTF8.GetBytes(val);
			dest.Write(bytes_val.Length);
			dest.Write(bytes_val);
		}
		// The packet is logged after all its bytes are written.
		WriteLogToFile.Instance.SendMessage(this);
		return this;
	}

}

}
