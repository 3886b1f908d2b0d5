/*
 * Carries a PVE end report: a user index, a session key, a point index, three clear flags, a rank
 * byte, a Lucci amount, a cost time and an optional nested PveEndRep. It moves these to and from
 * BinaryReader/BinaryWriter or the SelriRex stream pair. Each Read and Write overload uses the
 * same field order, and each logs the packet through WriteLogToFile once the fields are handled.
 * Copy and Reuse refill one instance instead of allocating a new one, and keep the nested reply
 * object when it exists. The Invar.InvarRule tags on getters and setters give each field's wire
 * type and its position in that order.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class PveEndReq : RushPacket
	{
		/// <summary>
		/// Integers start at -1 and the key at an empty string; Reuse writes back the same values,
		/// so a new instance and a reused one start in the same state.
		/// </summary>
		private int userIdx = -1;
		private string sessionKey = string.Empty;
		private int pvePointIdx = -1;
		private bool clear1;
		private bool clear2;
		private bool clear3;
		private byte rank;
		private int addLucci = -1;
		private int costTime = -1;
		/// <summary>
		/// Optional; when null, Write emits only a 0 presence byte and no reply body.
		/// </summary>
		private PveEndRep rep;

		public PveEndReq()
		{
		}

		/// <summary>
		/// Copies field by field into this instance. Copying from itself or from null changes
		/// nothing and still returns this.
		/// </summary>
		public PveEndReq Copy(PveEndReq from)
		{
			if ( this != from && from != null )
			{
				userIdx = from.userIdx;
				sessionKey = from.sessionKey;
				pvePointIdx = from.pvePointIdx;
				clear1 = from.clear1;
				clear2 = from.clear2;
				clear3 = from.clear3;
				rank = from.rank;
				addLucci = from.addLucci;
				costTime = from.costTime;
				// The nested reply is copied into the existing object when there is one, so a
				// PveEndRep reference handed out earlier sees the new values; a null source sets
				// rep to null.
				if ( from.rep != null )
				{
					if ( rep == null )
					{
						rep = new PveEndRep();
					}
					rep.Copy( from.rep );
				}
				else
				{
					rep = null;
				}
			}
			return this;
		}

		/// <summary>
		/// The second attribute argument is the field's slot in the wire order, from 0 for userIdx
		/// up to 9 for rep.
		/// </summary>
		[Invar.InvarRule( "int32", "7" )]
		public int GetAddLucci()
		{
			return addLucci;
		}

		[Invar.InvarRule( "bool", "3" )]
		public bool GetClear1()
		{
			return clear1;
		}

		[Invar.InvarRule( "bool", "4" )]
		public bool GetClear2()
		{
			return clear2;
		}

		[Invar.InvarRule( "bool", "5" )]
		public bool GetClear3()
		{
			return clear3;
		}

		[Invar.InvarRule( "int32", "8" )]
		public int GetCostTime()
		{
			return costTime;
		}

		[Invar.InvarRule( "int32", "2" )]
		public int GetPvePointIdx()
		{
			return pvePointIdx;
		}

		[Invar.InvarRule( "int8", "6" )]
		public byte GetRank()
		{
			return rank;
		}

		[Invar.InvarRule( "Protocol.PveEndRep", "9" )]
		public PveEndRep GetRep()
		{
			return rep;
		}

		[Invar.InvarRule( "string", "1" )]
		public string GetSessionKey()
		{
			return sessionKey;
		}

		[Invar.InvarRule( "int32", "0" )]
		public int GetUserIdx()
		{
			return userIdx;
		}

		/// <summary>
		/// Reads in exactly the order Write emits, so any change to one side must also be made to
		/// the other side and to the SelriRex overloads.
		/// </summary>
		public override RushPacket Read( BinaryReader from_ )
		{
			userIdx = from_.ReadInt32();
			// The string arrives as a 4-byte byte count followed by that many UTF-8 bytes; a count
			// of 0 gives an empty string.
			sessionKey = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			pvePointIdx = from_.ReadInt32();
			clear1 = from_.ReadBoolean();
			clear2 = from_.ReadBoolean();
			clear3 = from_.ReadBoolean();
			rank = from_.ReadByte();
			addLucci = from_.ReadInt32();
			costTime = from_.ReadInt32();
			// Only a flag of 1 reads a reply body; with any other value the current rep, possibly
			// left from an earlier use, stays as it is.
			if ( from_.ReadSByte() == 1 )
			{
				if ( rep == null )
				{
					rep = new PveEndRep();
				}
				rep.Read( from_ );
			}
			WriteLogToFile.Instance.ReceiveMessage( this );
			return this;
		}

		/// <summary>
		/// Resets the scalars but keeps the rep object and resets it in place, so a reply present
		/// before Reuse remains and the next Write still sends its presence byte as 1.
		/// </summary>
		public PveEndReq Reuse()
		{
			userIdx = -1;
			sessionKey = string.Empty;
			pvePointIdx = -1;
			clear1 = false;
			clear2 = false;
			clear3 = false;
			rank = 0;
			addLucci = -1;
			costTime = -1;
			if ( rep != null )
			{
				rep.Reuse();
			}
			return this;
		}

		[Invar.InvarRule( "int32", "7" )]
		public PveEndReq SetAddLucci( int value )
		{
			addLucci = value;
			return this;
		}

		[Invar.InvarRule( "bool", "3" )]
		public PveEndReq SetClear1( bool value )
		{
			clear1 = value;
			return this;
		}

		[Invar.InvarRule( "bool", "4" )]
		public PveEndReq SetClear2( bool value )
		{
			clear2 = value;
			return this;
		}

		[Invar.InvarRule( "bool", "5" )]
		public PveEndReq SetClear3( bool value )
		{
			clear3 = value;
			return this;
		}

		[Invar.InvarRule( "int32", "8" )]
		public PveEndReq SetCostTime( int value )
		{
			costTime = value;
			return this;
		}

		[Invar.InvarRule( "int32", "2" )]
		public PveEndReq SetPvePointIdx( int value )
		{
			pvePointIdx = value;
			return this;
		}

		[Invar.InvarRule( "int8", "6" )]
		public PveEndReq SetRank( byte value )
		{
			rank = value;
			return this;
		}

		/// <summary>
		/// Stores the given reference itself, so later changes to that object show up in this
		/// packet.
		/// </summary>
		[Invar.InvarRule( "Protocol.PveEndRep", "9" )]
		public PveEndReq SetRep( PveEndRep value )
		{
			rep = value;
			return this;
		}

		[Invar.InvarRule( "string", "1" )]
		public PveEndReq SetSessionKey( string value )
		{
			sessionKey = value;
			return this;
		}

		[Invar.InvarRule( "int32", "0" )]
		public PveEndReq SetUserIdx( int value )
		{
			userIdx = value;
			return this;
		}

		/// <summary>
		/// Builds a one-line debug form; the nested reply, when set, is embedded in its XML form
		/// rather than in braces.
		/// </summary>
		public override string ToString()
		{
			var value = new StringBuilder();
			value.Append( "{ " );
			value.Append( GetType().ToString() );
			value.Append( ", userIdx:" );
			value.Append( userIdx.ToString() );
			value.Append( ", sessionKey:" );
			value.Append( "\"" + sessionKey + "\"" );
			value.Append( ", pvePointIdx:" );
			value.Append( pvePointIdx.ToString() );
			value.Append( ", clear1:" );
			value.Append( clear1.ToString() );
			value.Append( ", clear2:" );
			value.Append( clear2.ToString() );
			value.Append( ", clear3:" );
			value.Append( clear3.ToString() );
			value.Append( ", rank:" );
			value.Append( rank.ToString() );
			value.Append( ", addLucci:" );
			value.Append( addLucci.ToString() );
			value.Append( ", costTime:" );
			value.Append( costTime.ToString() );
			value.Append( ", rep:" );
			if ( rep != null )
			{
				value.Append( rep.ToStringXml( "rep" ) );
			}
			else
			{
				value.Append( "null" );
			}
			value.Append( " }" );
			return value.ToString();
		}

		/// <summary>
		/// Scalars go into attributes and the reply into the element body; with no reply the body
		/// is empty and the element closes itself, as in &lt;name userIdx="…" … costTime="…"/&gt;.
		/// </summary>
		public string ToStringXml( string name )
		{
			var value = new StringBuilder();
			var vbegin = new StringBuilder();
			var vbody = new StringBuilder();
			vbegin.Append( " userIdx=\"" );
			vbegin.Append( userIdx.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " sessionKey=\"" );
			vbegin.Append( sessionKey );
			vbegin.Append( "\"" );
			vbegin.Append( " pvePointIdx=\"" );
			vbegin.Append( pvePointIdx.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " clear1=\"" );
			vbegin.Append( clear1.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " clear2=\"" );
			vbegin.Append( clear2.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " clear3=\"" );
			vbegin.Append( clear3.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " rank=\"" );
			vbegin.Append( rank.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " addLucci=\"" );
			vbegin.Append( addLucci.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " costTime=\"" );
			vbegin.Append( costTime.ToString() );
			vbegin.Append( "\"" );
			if ( rep != null )
			{
				vbody.Append( rep.ToStringXml( "rep" ) );
			}
			value.Append( "<" );
			value.Append( name );
			value.Append( vbegin );
			if ( vbody.Length == 0 )
			{
				value.Append( "/>" );
			}
			else
			{
				value.Append( ">" );
				value.Append( vbody );
				value.Append( "</" );
				value.Append( name );
				value.Append( ">" );
			}
			return value.ToString();
		}

		public override RushPacket Write( BinaryWriter dest )
		{
			dest.Write( userIdx );
			// The count written is the UTF-8 byte length, not the character count: the key "é"
			// writes 2, then its 2 bytes.
			var sessionKey_val = Encoding.UTF8.GetBytes( sessionKey );
			dest.Write( sessionKey_val.Length );
			dest.Write( sessionKey_val );
			dest.Write( pvePointIdx );
			dest.Write( clear1 );
			dest.Write( clear2 );
			dest.Write( clear3 );
			dest.Write( rank );
			dest.Write( addLucci );
			dest.Write( costTime );
			// One presence byte precedes the optional reply, 1 when present and 0 otherwise,
			// matching the check in Read.
			if ( rep != null )
			{
				dest.Write( (sbyte) 1 );
				rep.Write( dest );
			}
			else
			{
				dest.Write( (sbyte) 0 );
			}
			WriteLogToFile.Instance.SendMessage( this );
			return this;
		}

		/// <summary>
		/// Same layout as the BinaryReader overload, except that the presence flag is read as an
		/// unsigned byte.
		/// </summary>
		public override RushPacket Read( SelriRex.DataStreamReader from_ )
		{
			userIdx = from_.ReadInt32();
			sessionKey = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			pvePointIdx = from_.ReadInt32();
			clear1 = from_.ReadBoolean();
			clear2 = from_.ReadBoolean();
			clear3 = from_.ReadBoolean();
			rank = from_.ReadByte();
			addLucci = from_.ReadInt32();
			costTime = from_.ReadInt32();
			if ( from_.ReadByte() == 1 )
			{
				if ( rep == null )
				{
					rep = new PveEndRep();
				}
				rep.Read( from_ );
			}
			WriteLogToFile.Instance.ReceiveMessage( this );
			return this;
		}

		/// <summary>
		/// Mirrors the BinaryWriter overload for the SelriRex stream; the field order must match
		/// the Read overload above.
		/// </summary>
		public override RushPacket Write( SelriRex.DataStreamWriter dest )
		{
			dest.Write( userIdx );
			var sessionKey_val = Encoding.UTF8.GetBytes( sessionKey );
			dest.Write( sessionKey_val.Length );
			dest.Write( sessionKey_val );
			dest.Write( pvePointIdx );
			dest.Write( clear1 );
			dest.Write( clear2 );
			dest.Write( clear3 );
			dest.Write( rank );
			dest.Write( addLucci );
			dest.Write( costTime );
			if ( rep != null )
			{
				dest.Write( (byte) 1 );
				rep.Write( dest );
			}
			else
			{
				dest.Write( (byte) 0 );
			}
			WriteLogToFile.Instance.SendMessage( this );
			return this;
		}
	}
}
