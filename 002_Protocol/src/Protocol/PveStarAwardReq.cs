/*
 * Carries a star-award request (a user index, a session key, a PVE index and a level number)
 * followed by an optional PveStarAwardRep. Write and Read share the order userIdx, length-prefixed
 * UTF-8 sessionKey, pveIdx, levelNum, then a one-byte presence flag. When that flag is 1, the
 * nested reply body follows. Copy and Reuse refill one instance and keep the nested reply object
 * when it exists. Only the SelriRex overloads log through WriteLogToFile.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class PveStarAwardReq : RushPacket
	{
		/// <summary>
		/// Integers start at -1 and the key empty; Reuse restores these values, while rep keeps its
		/// object.
		/// </summary>
		private int userIdx = -1;
		private string sessionKey = string.Empty;
		private int pveIdx = -1;
		private int levelNum = -1;
		/// <summary>
		/// Null means no reply is sent; Read creates a reply object when the flag byte is 1 and
		/// none exists.
		/// </summary>
		private PveStarAwardRep rep;

		public PveStarAwardReq()
		{
		}

		/// <summary>
		/// Copying from itself or from null does nothing. Otherwise the reply is copied through
		/// PveStarAwardRep.Copy into the existing object, which is created if missing, or set to
		/// null when the source has none.
		/// </summary>
		public PveStarAwardReq Copy(PveStarAwardReq from)
		{
			if ( this != from && from != null )
			{
				userIdx = from.userIdx;
				sessionKey = from.sessionKey;
				pveIdx = from.pveIdx;
				levelNum = from.levelNum;
				if ( from.rep != null )
				{
					if ( rep == null )
					{
						rep = new PveStarAwardRep();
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
		/// The index argument follows the wire order: userIdx 0, sessionKey 1, pveIdx 2, levelNum
		/// 3, rep 4.
		/// </summary>
		[Invar.InvarRule( "int32", "3" )]
		public int GetLevelNum()
		{
			return levelNum;
		}

		[Invar.InvarRule( "int32", "2" )]
		public int GetPveIdx()
		{
			return pveIdx;
		}

		[Invar.InvarRule( "Protocol.PveStarAwardRep", "4" )]
		public PveStarAwardRep GetRep()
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

		public override RushPacket Read( BinaryReader from_ )
		{
			userIdx = from_.ReadInt32();
			// A 4-byte byte count precedes the UTF-8 bytes; for the key "abc" the count is 3.
			sessionKey = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			pveIdx = from_.ReadInt32();
			levelNum = from_.ReadInt32();
			// Only a flag of 1 reads a reply; on any other value an existing rep is kept
			// untouched.
			if ( from_.ReadSByte() == 1 )
			{
				if ( rep == null )
				{
					rep = new PveStarAwardRep();
				}
				rep.Read( from_ );
			}
			return this;
		}

		/// <summary>
		/// rep is reset in place rather than set to null, so a following Write still sends the
		/// presence byte as 1, then the reply's reset fields.
		/// </summary>
		public PveStarAwardReq Reuse()
		{
			userIdx = -1;
			sessionKey = string.Empty;
			pveIdx = -1;
			levelNum = -1;
			if ( rep != null )
			{
				rep.Reuse();
			}
			return this;
		}

		[Invar.InvarRule( "int32", "3" )]
		public PveStarAwardReq SetLevelNum( int value )
		{
			levelNum = value;
			return this;
		}

		[Invar.InvarRule( "int32", "2" )]
		public PveStarAwardReq SetPveIdx( int value )
		{
			pveIdx = value;
			return this;
		}

		/// <summary>
		/// Stores the reference itself, so the caller and this packet share one reply object.
		/// </summary>
		[Invar.InvarRule( "Protocol.PveStarAwardRep", "4" )]
		public PveStarAwardReq SetRep( PveStarAwardRep value )
		{
			rep = value;
			return this;
		}

		[Invar.InvarRule( "string", "1" )]
		public PveStarAwardReq SetSessionKey( string value )
		{
			sessionKey = value;
			return this;
		}

		[Invar.InvarRule( "int32", "0" )]
		public PveStarAwardReq SetUserIdx( int value )
		{
			userIdx = value;
			return this;
		}

		public override string ToString()
		{
			var value = new StringBuilder();
			value.Append( "{ " );
			value.Append( GetType().ToString() );
			value.Append( ", userIdx:" );
			value.Append( userIdx.ToString() );
			value.Append( ", sessionKey:" );
			value.Append( "\"" + sessionKey + "\"" );
			value.Append( ", pveIdx:" );
			value.Append( pveIdx.ToString() );
			value.Append( ", levelNum:" );
			value.Append( levelNum.ToString() );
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
		/// When rep is set it becomes the element body, giving &lt;name …&gt;&lt;rep
		/// …/&gt;&lt;/name&gt;; without it the element closes itself.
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
			vbegin.Append( " pveIdx=\"" );
			vbegin.Append( pveIdx.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " levelNum=\"" );
			vbegin.Append( levelNum.ToString() );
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
			var sessionKey_val = Encoding.UTF8.GetBytes( sessionKey );
			dest.Write( sessionKey_val.Length );
			dest.Write( sessionKey_val );
			dest.Write( pveIdx );
			dest.Write( levelNum );
			// The presence byte tells Read whether a reply body follows.
			if ( rep != null )
			{
				dest.Write( (sbyte) 1 );
				rep.Write( dest );
			}
			else
			{
				dest.Write( (sbyte) 0 );
			}
			return this;
		}

		public override RushPacket Read( SelriRex.DataStreamReader from_ )
		{
			userIdx = from_.ReadInt32();
			sessionKey = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			pveIdx = from_.ReadInt32();
			levelNum = from_.ReadInt32();
			// The flag is read as unsigned here, matching the (byte) 1 written by the SelriRex
			// Write below.
			if ( from_.ReadByte() == 1 )
			{
				if ( rep == null )
				{
					rep = new PveStarAwardRep();
				}
				rep.Read( from_ );
			}
			WriteLogToFile.Instance.ReceiveMessage( this );
			return this;
		}

		public override RushPacket Write( SelriRex.DataStreamWriter dest )
		{
			dest.Write( userIdx );
			var sessionKey_val = Encoding.UTF8.GetBytes( sessionKey );
			dest.Write( sessionKey_val.Length );
			dest.Write( sessionKey_val );
			dest.Write( pveIdx );
			dest.Write( levelNum );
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
