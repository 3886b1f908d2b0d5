/*
 * Holds one fixed-layout record of fifty values: an int idx, sixteen byte fields num11 through
 * num44, and eleven item groups, each made of a byte item_type, an int item_num and an int
 * item_idx (the first group unsuffixed, the rest suffixed 1 to 10). The two Read overloads fill
 * every field from a stream in one fixed order, Write emits them in that same order, and each
 * reports the finished instance to WriteLogToFile afterwards. Getters and chaining setters carry
 * an InvarRule tag naming the wire type and the field's position in that order. Copy overwrites an
 * instance from another, Reuse returns it to its initial values, and ToString and ToStringXml
 * render every field as text.
 */
using System.Text; 
using System.IO;    

namespace Protocol
{
	/// <summary>
	/// Sealed subclass of RushPacket that overrides Read and Write for both reader kinds. All state
	/// is the private fields at the end of the class, and their serialized order is the contract
	/// shared by Read, Write and the InvarRule positions.
	/// </summary>
	public sealed class t_conf_bingo : RushPacket
	{
		/// <summary>
		/// Leaves every field at its initializer value: idx and every item_num and item_idx at -1,
		/// every byte field at 0, which is the same state Reuse produces.
		/// </summary>
		public t_conf_bingo()
		{
		}
		
		/// <summary>
		/// Copies all fifty fields from another instance into this one and returns this, so the
		/// call can be chained or used as an expression. It does not log and does not touch the
		/// source.
		/// </summary>
		public t_conf_bingo Copy(t_conf_bingo from) 
		{
			// The guard skips the copy when from is null or is this very instance, and in both
			// cases the method still returns this unchanged rather than throwing.
			if(this != from && from != null)
			{
				// The assignments cover every field declared at the end of the class; a field
				// added there but not here would keep its old value after Copy.
				idx = from.idx;
				num11 = from.num11;
				num12 = from.num12;
				num13 = from.num13;
				num14 = from.num14;
				num21 = from.num21;
				num22 = from.num22;
				num23 = from.num23;
				num24 = from.num24;
				num31 = from.num31;
				num32 = from.num32;
				num33 = from.num33;
				num34 = from.num34;
				num41 = from.num41;
				num42 = from.num42;
				num43 = from.num43;
				num44 = from.num44;
				// From here on the fields come in triples of item_type, item_num and item_idx,
				// eleven triples in all, copied in the same order as they appear on the wire.
				item_type = from.item_type;
				item_num = from.item_num;
				item_idx = from.item_idx;
				item_type1 = from.item_type1;
				item_num1 = from.item_num1;
				item_idx1 = from.item_idx1;
				item_type2 = from.item_type2;
				item_num2 = from.item_num2;
				item_idx2 = from.item_idx2;
				item_type3 = from.item_type3;
				item_num3 = from.item_num3;
				item_idx3 = from.item_idx3;
				item_type4 = from.item_type4;
				item_num4 = from.item_num4;
				item_idx4 = from.item_idx4;
				item_type5 = from.item_type5;
				item_num5 = from.item_num5;
				item_idx5 = from.item_idx5;
				item_type6 = from.item_type6;
				item_num6 = from.item_num6;
				item_idx6 = from.item_idx6;
				item_type7 = from.item_type7;
				item_num7 = from.item_num7;
				item_idx7 = from.item_idx7;
				item_type8 = from.item_type8;
				item_num8 = from.item_num8;
				item_idx8 = from.item_idx8;
				item_type9 = from.item_type9;
				item_num9 = from.item_num9;
				item_idx9 = from.item_idx9;
				item_type10 = from.item_type10;
				item_num10 = from.item_num10;
				item_idx10 = from.item_idx10;
			}
			// Returning this in every path lets callers write pooled.Reuse().Copy(source) style
			// chains without a separate statement.
			return this;
		}
		/// <summary>
		/// Each getter's InvarRule pairs a type name with a position; "int32" marks int fields,
		/// "uint8" marks byte fields, and the position matches the field's place in Read and Write,
		/// from 0 for idx up to 49 for item_idx10.
		/// </summary>
		[Invar.InvarRule("int32", "0")]
		public int GetIdx()
		{
			// Plain field read with no side effects; a value of -1 here means either the
			// initializer or Reuse left it unset, or the stream carried -1.
			return this.idx;
		}

		[Invar.InvarRule("uint8", "1")]
		public byte GetNum11()
		{
			return this.num11;
		}

		[Invar.InvarRule("uint8", "2")]
		public byte GetNum12()
		{
			return this.num12;
		}

		[Invar.InvarRule("uint8", "3")]
		public byte GetNum13()
		{
			return this.num13;
		}

		[Invar.InvarRule("uint8", "4")]
		public byte GetNum14()
		{
			return this.num14;
		}

		[Invar.InvarRule("uint8", "5")]
		public byte GetNum21()
		{
			return this.num21;
		}

		[Invar.InvarRule("uint8", "6")]
		public byte GetNum22()
		{
			return this.num22;
		}

		[Invar.InvarRule("uint8", "7")]
		public byte GetNum23()
		{
			return this.num23;
		}

		[Invar.InvarRule("uint8", "8")]
		public byte GetNum24()
		{
			return this.num24;
		}

		[Invar.InvarRule("uint8", "9")]
		public byte GetNum31()
		{
			return this.num31;
		}

		[Invar.InvarRule("uint8", "10")]
		public byte GetNum32()
		{
			return this.num32;
		}

		[Invar.InvarRule("uint8", "11")]
		public byte GetNum33()
		{
			return this.num33;
		}

		[Invar.InvarRule("uint8", "12")]
		public byte GetNum34()
		{
			return this.num34;
		}

		[Invar.InvarRule("uint8", "13")]
		public byte GetNum41()
		{
			return this.num41;
		}

		[Invar.InvarRule("uint8", "14")]
		public byte GetNum42()
		{
			return this.num42;
		}

		[Invar.InvarRule("uint8", "15")]
		public byte GetNum43()
		{
			return this.num43;
		}

		[Invar.InvarRule("uint8", "16")]
		public byte GetNum44()
		{
			return this.num44;
		}

		/// <summary>
		/// Position 17 is the first field of the first item triple; every later triple starts three
		/// positions further on, so item_type1 is 20 and item_type10 is 47.
		/// </summary>
		[Invar.InvarRule("uint8", "17")]
		public byte GetItem_type()
		{
			return this.item_type;
		}

		/// <summary>
		/// item_num is a four-byte int on the wire, unlike the one-byte item_type before it, so its
		/// byte offset is 21 rather than 18.
		/// </summary>
		[Invar.InvarRule("int32", "18")]
		public int GetItem_num()
		{
			return this.item_num;
		}

		[Invar.InvarRule("int32", "19")]
		public int GetItem_idx()
		{
			return this.item_idx;
		}

		/// <summary>
		/// Tagged position 20: the start of the second triple, read right after item_idx.
		/// </summary>
		[Invar.InvarRule("uint8", "20")]
		public byte GetItem_type1()
		{
			return this.item_type1;
		}

		[Invar.InvarRule("int32", "21")]
		public int GetItem_num1()
		{
			return this.item_num1;
		}

		[Invar.InvarRule("int32", "22")]
		public int GetItem_idx1()
		{
			return this.item_idx1;
		}

		[Invar.InvarRule("uint8", "23")]
		public byte GetItem_type2()
		{
			return this.item_type2;
		}

		[Invar.InvarRule("int32", "24")]
		public int GetItem_num2()
		{
			return this.item_num2;
		}

		[Invar.InvarRule("int32", "25")]
		public int GetItem_idx2()
		{
			return this.item_idx2;
		}

		[Invar.InvarRule("uint8", "26")]
		public byte GetItem_type3()
		{
			return this.item_type3;
		}

		[Invar.InvarRule("int32", "27")]
		public int GetItem_num3()
		{
			return this.item_num3;
		}

		[Invar.InvarRule("int32", "28")]
		public int GetItem_idx3()
		{
			return this.item_idx3;
		}

		[Invar.InvarRule("uint8", "29")]
		public byte GetItem_type4()
		{
			return this.item_type4;
		}

		[Invar.InvarRule("int32", "30")]
		public int GetItem_num4()
		{
			return this.item_num4;
		}

		[Invar.InvarRule("int32", "31")]
		public int GetItem_idx4()
		{
			return this.item_idx4;
		}

		[Invar.InvarRule("uint8", "32")]
		public byte GetItem_type5()
		{
			return this.item_type5;
		}

		[Invar.InvarRule("int32", "33")]
		public int GetItem_num5()
		{
			return this.item_num5;
		}

		[Invar.InvarRule("int32", "34")]
		public int GetItem_idx5()
		{
			return this.item_idx5;
		}

		[Invar.InvarRule("uint8", "35")]
		public byte GetItem_type6()
		{
			return this.item_type6;
		}

		[Invar.InvarRule("int32", "36")]
		public int GetItem_num6()
		{
			return this.item_num6;
		}

		[Invar.InvarRule("int32", "37")]
		public int GetItem_idx6()
		{
			return this.item_idx6;
		}

		[Invar.InvarRule("uint8", "38")]
		public byte GetItem_type7()
		{
			return this.item_type7;
		}

		[Invar.InvarRule("int32", "39")]
		public int GetItem_num7()
		{
			return this.item_num7;
		}

		[Invar.InvarRule("int32", "40")]
		public int GetItem_idx7()
		{
			return this.item_idx7;
		}

		[Invar.InvarRule("uint8", "41")]
		public byte GetItem_type8()
		{
			return this.item_type8;
		}

		[Invar.InvarRule("int32", "42")]
		public int GetItem_num8()
		{
			return this.item_num8;
		}

		[Invar.InvarRule("int32", "43")]
		public int GetItem_idx8()
		{
			return this.item_idx8;
		}

		[Invar.InvarRule("uint8", "44")]
		public byte GetItem_type9()
		{
			return this.item_type9;
		}

		[Invar.InvarRule("int32", "45")]
		public int GetItem_num9()
		{
			return this.item_num9;
		}

		[Invar.InvarRule("int32", "46")]
		public int GetItem_idx9()
		{
			return this.item_idx9;
		}

		[Invar.InvarRule("uint8", "47")]
		public byte GetItem_type10()
		{
			return this.item_type10;
		}

		[Invar.InvarRule("int32", "48")]
		public int GetItem_num10()
		{
			return this.item_num10;
		}

		/// <summary>
		/// Position 49 is the last field; the tags cover fifty positions in total, one per field.
		/// </summary>
		[Invar.InvarRule("int32", "49")]
		public int GetItem_idx10()
		{
			return this.item_idx10;
		}

		/// <summary>
		/// Decodes the record from a BinaryReader, overwriting every field in declaration order,
		/// then logs it and returns this.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			// Byte layout of the record: idx takes offsets 0 to 3, the sixteen num bytes take 4 to
			// 19, and triple k (0 for the unsuffixed one) starts at 20 + 9k with one type byte and
			// two four-byte ints. Triple 10 therefore starts at 110, item_idx10 ends at 118, and a
			// whole record is 119 bytes.
			idx = from_.ReadInt32();
			// Each num field consumes exactly one byte, so the sixteen of them advance the stream
			// by 16 bytes in total.
			num11 = from_.ReadByte();
			num12 = from_.ReadByte();
			num13 = from_.ReadByte();
			num14 = from_.ReadByte();
			num21 = from_.ReadByte();
			num22 = from_.ReadByte();
			num23 = from_.ReadByte();
			num24 = from_.ReadByte();
			num31 = from_.ReadByte();
			num32 = from_.ReadByte();
			num33 = from_.ReadByte();
			num34 = from_.ReadByte();
			num41 = from_.ReadByte();
			num42 = from_.ReadByte();
			num43 = from_.ReadByte();
			num44 = from_.ReadByte();
			// Each triple reads one byte followed by two ints in little-endian order as
			// BinaryReader defines them; reordering these three calls shifts every later field.
			item_type = from_.ReadByte();
			item_num = from_.ReadInt32();
			item_idx = from_.ReadInt32();
			item_type1 = from_.ReadByte();
			item_num1 = from_.ReadInt32();
			item_idx1 = from_.ReadInt32();
			item_type2 = from_.ReadByte();
			item_num2 = from_.ReadInt32();
			item_idx2 = from_.ReadInt32();
			item_type3 = from_.ReadByte();
			item_num3 = from_.ReadInt32();
			item_idx3 = from_.ReadInt32();
			item_type4 = from_.ReadByte();
			item_num4 = from_.ReadInt32();
			item_idx4 = from_.ReadInt32();
			item_type5 = from_.ReadByte();
			item_num5 = from_.ReadInt32();
			item_idx5 = from_.ReadInt32();
			item_type6 = from_.ReadByte();
			item_num6 = from_.ReadInt32();
			item_idx6 = from_.ReadInt32();
			item_type7 = from_.ReadByte();
			item_num7 = from_.ReadInt32();
			item_idx7 = from_.ReadInt32();
			item_type8 = from_.ReadByte();
			item_num8 = from_.ReadInt32();
			item_idx8 = from_.ReadInt32();
			item_type9 = from_.ReadByte();
			item_num9 = from_.ReadInt32();
			item_idx9 = from_.ReadInt32();
			item_type10 = from_.ReadByte();
			item_num10 = from_.ReadInt32();
			item_idx10 = from_.ReadInt32();
			// Logging happens only once every field has been read, so the logged object is
			// complete. If the stream ends early, BinaryReader throws EndOfStreamException before
			// this line, the fields read so far keep their new values, and nothing is logged.
			WriteLogToFile.Instance.ReceiveMessage(this);
			// Returns this as a RushPacket, so callers needing the concrete type must cast.
			return this;
		}
		
		/// <summary>
		/// Resets every field to the value its initializer gives, so a pooled instance looks the
		/// same as a freshly constructed one, and returns this for chaining. It does not log.
		/// </summary>
		public t_conf_bingo Reuse()
		{
			// idx goes back to -1, not 0, matching its field initializer.
			idx = -1;
			// The sixteen num bytes and every item_type are reset to 0, the default for byte
			// fields that have no initializer.
			num11 = 0;
			num12 = 0;
			num13 = 0;
			num14 = 0;
			num21 = 0;
			num22 = 0;
			num23 = 0;
			num24 = 0;
			num31 = 0;
			num32 = 0;
			num33 = 0;
			num34 = 0;
			num41 = 0;
			num42 = 0;
			num43 = 0;
			num44 = 0;
			item_type = 0;
			// item_num and item_idx of every triple return to -1, again matching their
			// initializers rather than the zero default.
			item_num = -1;
			item_idx = -1;
			item_type1 = 0;
			item_num1 = -1;
			item_idx1 = -1;
			item_type2 = 0;
			item_num2 = -1;
			item_idx2 = -1;
			item_type3 = 0;
			item_num3 = -1;
			item_idx3 = -1;
			item_type4 = 0;
			item_num4 = -1;
			item_idx4 = -1;
			item_type5 = 0;
			item_num5 = -1;
			item_idx5 = -1;
			item_type6 = 0;
			item_num6 = -1;
			item_idx6 = -1;
			item_type7 = 0;
			item_num7 = -1;
			item_idx7 = -1;
			item_type8 = 0;
			item_num8 = -1;
			item_idx8 = -1;
			item_type9 = 0;
			item_num9 = -1;
			item_idx9 = -1;
			item_type10 = 0;
			item_num10 = -1;
			item_idx10 = -1;
			// The reset instance is returned so it can feed straight into Copy, Read or a chain of
			// setters.
			return this;
		}
		
		/// <summary>
		/// Each setter carries the same InvarRule tag as its matching getter, assigns without any
		/// range check, and returns this so several setters can be chained on one line.
		/// </summary>
		[Invar.InvarRule("int32", "0")]
		public t_conf_bingo SetIdx(int value)
		{
			// Any int is accepted, including -1 or negatives; nothing here validates the value
			// against the other fields.
			idx = value;
			return this;
		}

		[Invar.InvarRule("uint8", "1")]
		public t_conf_bingo SetNum11(byte value)
		{
			num11 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "2")]
		public t_conf_bingo SetNum12(byte value)
		{
			num12 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "3")]
		public t_conf_bingo SetNum13(byte value)
		{
			num13 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "4")]
		public t_conf_bingo SetNum14(byte value)
		{
			num14 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "5")]
		public t_conf_bingo SetNum21(byte value)
		{
			num21 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "6")]
		public t_conf_bingo SetNum22(byte value)
		{
			num22 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "7")]
		public t_conf_bingo SetNum23(byte value)
		{
			num23 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "8")]
		public t_conf_bingo SetNum24(byte value)
		{
			num24 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "9")]
		public t_conf_bingo SetNum31(byte value)
		{
			num31 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "10")]
		public t_conf_bingo SetNum32(byte value)
		{
			num32 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "11")]
		public t_conf_bingo SetNum33(byte value)
		{
			num33 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "12")]
		public t_conf_bingo SetNum34(byte value)
		{
			num34 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "13")]
		public t_conf_bingo SetNum41(byte value)
		{
			num41 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "14")]
		public t_conf_bingo SetNum42(byte value)
		{
			num42 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "15")]
		public t_conf_bingo SetNum43(byte value)
		{
			num43 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "16")]
		public t_conf_bingo SetNum44(byte value)
		{
			num44 = value;
			return this;
		}

		/// <summary>
		/// Byte setters take a byte parameter, so values are limited to 0 to 255 by the type; an
		/// int argument needs an explicit cast at the call site.
		/// </summary>
		[Invar.InvarRule("uint8", "17")]
		public t_conf_bingo SetItem_type(byte value)
		{
			item_type = value;
			return this;
		}

		[Invar.InvarRule("int32", "18")]
		public t_conf_bingo SetItem_num(int value)
		{
			item_num = value;
			return this;
		}

		[Invar.InvarRule("int32", "19")]
		public t_conf_bingo SetItem_idx(int value)
		{
			item_idx = value;
			return this;
		}

		[Invar.InvarRule("uint8", "20")]
		public t_conf_bingo SetItem_type1(byte value)
		{
			item_type1 = value;
			return this;
		}

		[Invar.InvarRule("int32", "21")]
		public t_conf_bingo SetItem_num1(int value)
		{
			item_num1 = value;
			return this;
		}

		[Invar.InvarRule("int32", "22")]
		public t_conf_bingo SetItem_idx1(int value)
		{
			item_idx1 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "23")]
		public t_conf_bingo SetItem_type2(byte value)
		{
			item_type2 = value;
			return this;
		}

		[Invar.InvarRule("int32", "24")]
		public t_conf_bingo SetItem_num2(int value)
		{
			item_num2 = value;
			return this;
		}

		[Invar.InvarRule("int32", "25")]
		public t_conf_bingo SetItem_idx2(int value)
		{
			item_idx2 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "26")]
		public t_conf_bingo SetItem_type3(byte value)
		{
			item_type3 = value;
			return this;
		}

		[Invar.InvarRule("int32", "27")]
		public t_conf_bingo SetItem_num3(int value)
		{
			item_num3 = value;
			return this;
		}

		[Invar.InvarRule("int32", "28")]
		public t_conf_bingo SetItem_idx3(int value)
		{
			item_idx3 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "29")]
		public t_conf_bingo SetItem_type4(byte value)
		{
			item_type4 = value;
			return this;
		}

		[Invar.InvarRule("int32", "30")]
		public t_conf_bingo SetItem_num4(int value)
		{
			item_num4 = value;
			return this;
		}

		[Invar.InvarRule("int32", "31")]
		public t_conf_bingo SetItem_idx4(int value)
		{
			item_idx4 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "32")]
		public t_conf_bingo SetItem_type5(byte value)
		{
			item_type5 = value;
			return this;
		}

		[Invar.InvarRule("int32", "33")]
		public t_conf_bingo SetItem_num5(int value)
		{
			item_num5 = value;
			return this;
		}

		[Invar.InvarRule("int32", "34")]
		public t_conf_bingo SetItem_idx5(int value)
		{
			item_idx5 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "35")]
		public t_conf_bingo SetItem_type6(byte value)
		{
			item_type6 = value;
			return this;
		}

		[Invar.InvarRule("int32", "36")]
		public t_conf_bingo SetItem_num6(int value)
		{
			item_num6 = value;
			return this;
		}

		[Invar.InvarRule("int32", "37")]
		public t_conf_bingo SetItem_idx6(int value)
		{
			item_idx6 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "38")]
		public t_conf_bingo SetItem_type7(byte value)
		{
			item_type7 = value;
			return this;
		}

		[Invar.InvarRule("int32", "39")]
		public t_conf_bingo SetItem_num7(int value)
		{
			item_num7 = value;
			return this;
		}

		[Invar.InvarRule("int32", "40")]
		public t_conf_bingo SetItem_idx7(int value)
		{
			item_idx7 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "41")]
		public t_conf_bingo SetItem_type8(byte value)
		{
			item_type8 = value;
			return this;
		}

		[Invar.InvarRule("int32", "42")]
		public t_conf_bingo SetItem_num8(int value)
		{
			item_num8 = value;
			return this;
		}

		[Invar.InvarRule("int32", "43")]
		public t_conf_bingo SetItem_idx8(int value)
		{
			item_idx8 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "44")]
		public t_conf_bingo SetItem_type9(byte value)
		{
			item_type9 = value;
			return this;
		}

		[Invar.InvarRule("int32", "45")]
		public t_conf_bingo SetItem_num9(int value)
		{
			item_num9 = value;
			return this;
		}

		[Invar.InvarRule("int32", "46")]
		public t_conf_bingo SetItem_idx9(int value)
		{
			item_idx9 = value;
			return this;
		}

		[Invar.InvarRule("uint8", "47")]
		public t_conf_bingo SetItem_type10(byte value)
		{
			item_type10 = value;
			return this;
		}

		[Invar.InvarRule("int32", "48")]
		public t_conf_bingo SetItem_num10(int value)
		{
			item_num10 = value;
			return this;
		}

		/// <summary>
		/// Last setter in the chain of fifty, at position 49, matching the final int in the wire
		/// layout.
		/// </summary>
		[Invar.InvarRule("int32", "49")]
		public t_conf_bingo SetItem_idx10(int value)
		{
			item_idx10 = value;
			return this;
		}

		/// <summary>
		/// Builds a one-line text dump of every field, in wire order, for logs and debugging.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{ ");
			// GetType().ToString() yields the namespace-qualified name, so the text starts with "{
			// Protocol.t_conf_bingo".
			sb.Append(this.GetType().ToString());
			sb.Append(", idx:");
			// Fields are appended as name:value pairs separated by ", "; a fresh instance gives
			// "idx:-1" here.
			sb.Append(idx.ToString());
			sb.Append(", num11:");
			// Byte fields print as decimal numbers from 0 to 255, so num11 with value 7 appears as
			// "num11:7".
			sb.Append(num11.ToString());
			sb.Append(", num12:");
			sb.Append(num12.ToString());
			sb.Append(", num13:");
			sb.Append(num13.ToString());
			sb.Append(", num14:");
			sb.Append(num14.ToString());
			sb.Append(", num21:");
			sb.Append(num21.ToString());
			sb.Append(", num22:");
			sb.Append(num22.ToString());
			sb.Append(", num23:");
			sb.Append(num23.ToString());
			sb.Append(", num24:");
			sb.Append(num24.ToString());
			sb.Append(", num31:");
			sb.Append(num31.ToString());
			sb.Append(", num32:");
			sb.Append(num32.ToString());
			sb.Append(", num33:");
			sb.Append(num33.ToString());
			sb.Append(", num34:");
			sb.Append(num34.ToString());
			sb.Append(", num41:");
			sb.Append(num41.ToString());
			sb.Append(", num42:");
			sb.Append(num42.ToString());
			sb.Append(", num43:");
			sb.Append(num43.ToString());
			sb.Append(", num44:");
			sb.Append(num44.ToString());
			sb.Append(", item_type:");
			sb.Append(item_type.ToString());
			sb.Append(", item_num:");
			sb.Append(item_num.ToString());
			sb.Append(", item_idx:");
			sb.Append(item_idx.ToString());
			sb.Append(", item_type1:");
			sb.Append(item_type1.ToString());
			sb.Append(", item_num1:");
			sb.Append(item_num1.ToString());
			sb.Append(", item_idx1:");
			sb.Append(item_idx1.ToString());
			sb.Append(", item_type2:");
			sb.Append(item_type2.ToString());
			sb.Append(", item_num2:");
			sb.Append(item_num2.ToString());
			sb.Append(", item_idx2:");
			sb.Append(item_idx2.ToString());
			sb.Append(", item_type3:");
			sb.Append(item_type3.ToString());
			sb.Append(", item_num3:");
			sb.Append(item_num3.ToString());
			sb.Append(", item_idx3:");
			sb.Append(item_idx3.ToString());
			sb.Append(", item_type4:");
			sb.Append(item_type4.ToString());
			sb.Append(", item_num4:");
			sb.Append(item_num4.ToString());
			sb.Append(", item_idx4:");
			sb.Append(item_idx4.ToString());
			sb.Append(", item_type5:");
			sb.Append(item_type5.ToString());
			sb.Append(", item_num5:");
			sb.Append(item_num5.ToString());
			sb.Append(", item_idx5:");
			sb.Append(item_idx5.ToString());
			sb.Append(", item_type6:");
			sb.Append(item_type6.ToString());
			sb.Append(", item_num6:");
			sb.Append(item_num6.ToString());
			sb.Append(", item_idx6:");
			sb.Append(item_idx6.ToString());
			sb.Append(", item_type7:");
			sb.Append(item_type7.ToString());
			sb.Append(", item_num7:");
			sb.Append(item_num7.ToString());
			sb.Append(", item_idx7:");
			sb.Append(item_idx7.ToString());
			sb.Append(", item_type8:");
			sb.Append(item_type8.ToString());
			sb.Append(", item_num8:");
			sb.Append(item_num8.ToString());
			sb.Append(", item_idx8:");
			sb.Append(item_idx8.ToString());
			sb.Append(", item_type9:");
			sb.Append(item_type9.ToString());
			sb.Append(", item_num9:");
			sb.Append(item_num9.ToString());
			sb.Append(", item_idx9:");
			sb.Append(item_idx9.ToString());
			sb.Append(", item_type10:");
			sb.Append(item_type10.ToString());
			sb.Append(", item_num10:");
			sb.Append(item_num10.ToString());
			sb.Append(", item_idx10:");
			sb.Append(item_idx10.ToString());
			// Closing brace with a leading space mirrors the "{ " opening, so a fresh instance
			// ends with "item_idx10:-1 }".
			sb.Append(" }");
			return sb.ToString();
		}
	
		/// <summary>
		/// Renders the record as a single XML element whose tag is the name argument and whose
		/// attributes are all fifty fields in wire order.
		/// </summary>
		public string ToStringXml(string name)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder xmlattr = new StringBuilder();
			StringBuilder xmlchild = new StringBuilder();
			// Every field becomes an attribute of the form space, name, equals, quoted value;
			// since all values are numbers, no character escaping is applied to them.
			xmlattr.Append(" idx=\"");
			xmlattr.Append(idx.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num11=\"");
			xmlattr.Append(num11.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num12=\"");
			xmlattr.Append(num12.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num13=\"");
			xmlattr.Append(num13.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num14=\"");
			xmlattr.Append(num14.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num21=\"");
			xmlattr.Append(num21.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num22=\"");
			xmlattr.Append(num22.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num23=\"");
			xmlattr.Append(num23.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num24=\"");
			xmlattr.Append(num24.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num31=\"");
			xmlattr.Append(num31.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num32=\"");
			xmlattr.Append(num32.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num33=\"");
			xmlattr.Append(num33.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num34=\"");
			xmlattr.Append(num34.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num41=\"");
			xmlattr.Append(num41.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num42=\"");
			xmlattr.Append(num42.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num43=\"");
			xmlattr.Append(num43.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" num44=\"");
			xmlattr.Append(num44.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type=\"");
			xmlattr.Append(item_type.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num=\"");
			xmlattr.Append(item_num.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx=\"");
			xmlattr.Append(item_idx.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type1=\"");
			xmlattr.Append(item_type1.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num1=\"");
			xmlattr.Append(item_num1.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx1=\"");
			xmlattr.Append(item_idx1.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type2=\"");
			xmlattr.Append(item_type2.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num2=\"");
			xmlattr.Append(item_num2.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx2=\"");
			xmlattr.Append(item_idx2.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type3=\"");
			xmlattr.Append(item_type3.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num3=\"");
			xmlattr.Append(item_num3.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx3=\"");
			xmlattr.Append(item_idx3.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type4=\"");
			xmlattr.Append(item_type4.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num4=\"");
			xmlattr.Append(item_num4.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx4=\"");
			xmlattr.Append(item_idx4.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type5=\"");
			xmlattr.Append(item_type5.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num5=\"");
			xmlattr.Append(item_num5.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx5=\"");
			xmlattr.Append(item_idx5.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type6=\"");
			xmlattr.Append(item_type6.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num6=\"");
			xmlattr.Append(item_num6.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx6=\"");
			xmlattr.Append(item_idx6.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type7=\"");
			xmlattr.Append(item_type7.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num7=\"");
			xmlattr.Append(item_num7.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx7=\"");
			xmlattr.Append(item_idx7.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type8=\"");
			xmlattr.Append(item_type8.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num8=\"");
			xmlattr.Append(item_num8.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx8=\"");
			xmlattr.Append(item_idx8.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type9=\"");
			xmlattr.Append(item_type9.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num9=\"");
			xmlattr.Append(item_num9.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx9=\"");
			xmlattr.Append(item_idx9.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_type10=\"");
			xmlattr.Append(item_type10.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_num10=\"");
			xmlattr.Append(item_num10.ToString());
			xmlattr.Append("\"");
			xmlattr.Append(" item_idx10=\"");
			xmlattr.Append(item_idx10.ToString());
			xmlattr.Append("\"");
			// The element is assembled after all attributes are collected: with name "row", a
			// fresh instance starts as <row idx="-1" num11="0" and continues through
			// item_idx10="-1".
			sb.Append("<");
			sb.Append(name);
			sb.Append(xmlattr);
			// xmlchild receives nothing in this method, so this branch emits the self-closing form
			// ending in "/>".
			if(xmlchild.Length == 0) 
			{
				sb.Append("/>");
			}
			else 
			{
				sb.Append(">");
				sb.Append(xmlchild);
				sb.Append("</");
				sb.Append(name);
				sb.Append(">");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Encodes the record with a BinaryWriter in exactly the order Read consumes it, logs the
		/// instance, and returns this.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
			// BinaryWriter.Write(int) writes four little-endian bytes, so idx fills offsets 0 to 3
			// just as ReadInt32 expects.
			dest.Write(idx);
			// The byte overload of Write emits exactly one byte; the field's declared type picks
			// the overload, so changing a num field to int would silently widen it to four bytes
			// and break the layout.
			dest.Write(num11);
			dest.Write(num12);
			dest.Write(num13);
			dest.Write(num14);
			dest.Write(num21);
			dest.Write(num22);
			dest.Write(num23);
			dest.Write(num24);
			dest.Write(num31);
			dest.Write(num32);
			dest.Write(num33);
			dest.Write(num34);
			dest.Write(num41);
			dest.Write(num42);
			dest.Write(num43);
			dest.Write(num44);
			// Each triple is written as one byte then two four-byte ints, nine bytes per triple
			// and 99 bytes for all eleven.
			dest.Write(item_type);
			// item_num is written as an int here, matching ReadInt32 in both Read overloads at
			// offset 21 for the first triple.
			dest.Write(item_num);
			dest.Write(item_idx);
			dest.Write(item_type1);
			dest.Write(item_num1);
			dest.Write(item_idx1);
			dest.Write(item_type2);
			dest.Write(item_num2);
			dest.Write(item_idx2);
			dest.Write(item_type3);
			dest.Write(item_num3);
			dest.Write(item_idx3);
			dest.Write(item_type4);
			dest.Write(item_num4);
			dest.Write(item_idx4);
			dest.Write(item_type5);
			dest.Write(item_num5);
			dest.Write(item_idx5);
			dest.Write(item_type6);
			dest.Write(item_num6);
			dest.Write(item_idx6);
			dest.Write(item_type7);
			dest.Write(item_num7);
			dest.Write(item_idx7);
			dest.Write(item_type8);
			dest.Write(item_num8);
			dest.Write(item_idx8);
			dest.Write(item_type9);
			dest.Write(item_num9);
			dest.Write(item_idx9);
			dest.Write(item_type10);
			dest.Write(item_num10);
			dest.Write(item_idx10);
			// Logging follows the last Write, so a failure while writing leaves the message
			// unlogged; the log call receives this instance, not the bytes.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
		
		/// <summary>
		/// Second decoder for the SelriRex stream type. Its field order and widths must match
		/// Read(BinaryReader) and Write exactly. If one of the three methods changes without the
		/// others, every field after the change is read from the wrong offset and the message
		/// desynchronises.
		/// </summary>
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			// Same sequence of ReadInt32 and ReadByte calls as the BinaryReader overload, field
			// for field, so any change to one list must be made to the other.
			idx = from_.ReadInt32();
			num11 = from_.ReadByte();
			num12 = from_.ReadByte();
			num13 = from_.ReadByte();
			num14 = from_.ReadByte();
			num21 = from_.ReadByte();
			num22 = from_.ReadByte();
			num23 = from_.ReadByte();
			num24 = from_.ReadByte();
			num31 = from_.ReadByte();
			num32 = from_.ReadByte();
			num33 = from_.ReadByte();
			num34 = from_.ReadByte();
			num41 = from_.ReadByte();
			num42 = from_.ReadByte();
			num43 = from_.ReadByte();
			num44 = from_.ReadByte();
			item_type = from_.ReadByte();
			item_num = from_.ReadInt32();
			item_idx = from_.ReadInt32();
			item_type1 = from_.ReadByte();
			item_num1 = from_.ReadInt32();
			item_idx1 = from_.ReadInt32();
			item_type2 = from_.ReadByte();
			item_num2 = from_.ReadInt32();
			item_idx2 = from_.ReadInt32();
			item_type3 = from_.ReadByte();
			item_num3 = from_.ReadInt32();
			item_idx3 = from_.ReadInt32();
			item_type4 = from_.ReadByte();
			item_num4 = from_.ReadInt32();
			item_idx4 = from_.ReadInt32();
			item_type5 = from_.ReadByte();
			item_num5 = from_.ReadInt32();
			item_idx5 = from_.ReadInt32();
			item_type6 = from_.ReadByte();
			item_num6 = from_.ReadInt32();
			item_idx6 = from_.ReadInt32();
			item_type7 = from_.ReadByte();
			item_num7 = from_.ReadInt32();
			item_idx7 = from_.ReadInt32();
			item_type8 = from_.ReadByte();
			item_num8 = from_.ReadInt32();
			item_idx8 = from_.ReadInt32();
			item_type9 = from_.ReadByte();
			item_num9 = from_.ReadInt32();
			item_idx9 = from_.ReadInt32();
			item_type10 = from_.ReadByte();
			item_num10 = from_.ReadInt32();
			item_idx10 = from_.ReadInt32();
			// As in the other Read, the instance is logged only after the final field has been
			// decoded.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}
		/// <summary>
		/// idx starts at -1, the same value Reuse assigns.
		/// </summary>
		private int idx = -1;
		/// <summary>
		/// num11 through num44 have no initializer and so start at 0; their declaration order
		/// matches the order they are read and written.
		/// </summary>
		private byte num11;
		private byte num12;
		private byte num13;
		private byte num14;
		private byte num21;
		private byte num22;
		private byte num23;
		private byte num24;
		private byte num31;
		private byte num32;
		private byte num33;
		private byte num34;
		private byte num41;
		private byte num42;
		private byte num43;
		private byte num44;
		/// <summary>
		/// item_type of each triple has no initializer and starts at 0, which Reuse also restores.
		/// </summary>
		private byte item_type;
		/// <summary>
		/// item_num and item_idx of every triple start at -1, and Reuse sets the same value.
		/// </summary>
		private int item_num = -1;
		private int item_idx = -1;
		private byte item_type1;
		private int item_num1 = -1;
		private int item_idx1 = -1;
		private byte item_type2;
		private int item_num2 = -1;
		private int item_idx2 = -1;
		private byte item_type3;
		private int item_num3 = -1;
		private int item_idx3 = -1;
		private byte item_type4;
		private int item_num4 = -1;
		private int item_idx4 = -1;
		private byte item_type5;
		private int item_num5 = -1;
		private int item_idx5 = -1;
		private byte item_type6;
		private int item_num6 = -1;
		private int item_idx6 = -1;
		private byte item_type7;
		private int item_num7 = -1;
		private int item_idx7 = -1;
		private byte item_type8;
		private int item_num8 = -1;
		private int item_idx8 = -1;
		private byte item_type9;
		private int item_num9 = -1;
		private int item_idx9 = -1;
		private byte item_type10;
		private int item_num10 = -1;
		private int item_idx10 = -1;
	}

}
