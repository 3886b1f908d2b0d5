/*
 * Carries a PVE ranking request (session key, user index, point index) with an optional
 * PveRankingRep nested after them. Unlike the other request types here, the session key goes first
 * on the wire. The full order is sessionKey, userIdx, pvePointIdx, then a presence byte and the
 * reply body. Copy and Reuse refill an instance in place and keep an existing reply object. Only
 * the SelriRex overloads log through WriteLogToFile.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class PveRankingReq : RushPacket
	{
		private string sessionKey = string.Empty;
		private int userIdx = -1;
		private int pvePointIdx = -1;
		/// <summary>
		/// Null means no reply; Write then emits only a 0 presence byte.
		/// </summary>
		private PveRankingRep rep;

		public PveRankingReq()
		{
		}

		/// <summary>
		/// Copying from itself or from null does nothing. Otherwise the nested reply is copied into
		/// the current object, which is created if missing, or rep is set to null when the source
		/// has none.
		/// </summary>
		public PveRankingReq Copy(PveRankingReq from)
		{
			if ( this != from && from != null )
			{
				sessionKey = from.sessionKey;
				userIdx = from.userIdx;
				pvePointIdx = from.pvePointIdx;
				if ( from.rep != null )
				{
					if ( rep == null )
					{
						rep = new PveRankingRep();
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

		[Invar.InvarRule( "int32", "2" )]
		public int GetPvePointIdx()
		{
			return pvePointIdx;
		}

		[Invar.InvarRule( "Protocol.PveRankingRep", "3" )]
		public PveRankingRep GetRep()
		{
			return rep;
		}

		/// <summary>
		/// sessionKey has slot 0, matching its place first in Read and Write.
		/// </summary>
		[Invar.InvarRule( "string", "0" )]
		public string GetSessionKey()
		{
			return sessionKey;
		}

		[Invar.InvarRule( "int32", "1" )]
		public int GetUserIdx()
		{
			return userIdx;
		}

		public override RushPacket Read( BinaryReader from_ )
		{
			// The session key is read before the integers, so a stream laid out like PveEndReq,
			// with userIdx first, would be misread here.
			sessionKey = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			userIdx = from_.ReadInt32();
			pvePointIdx = from_.ReadInt32();
			// Any flag other than 1 skips the body and leaves rep as it was, so a reused instance
			// may keep a reply from an earlier read.
			if ( from_.ReadSByte() == 1 )
			{
				if ( rep == null )
				{
					rep = new PveRankingRep();
				}
				rep.Read( from_ );
			}
			return this;
		}

		/// <summary>
		/// The rep object is reset but kept, so the next Write still sends it as present.
		/// </summary>
		public PveRankingReq Reuse()
		{
			sessionKey = string.Empty;
			userIdx = -1;
			pvePointIdx = -1;
			if ( rep != null )
			{
				rep.Reuse();
			}
			return this;
		}

		[Invar.InvarRule( "int32", "2" )]
		public PveRankingReq SetPvePointIdx( int value )
		{
			pvePointIdx = value;
			return this;
		}

		/// <summary>
		/// Keeps the caller's object itself; no copy is made.
		/// </summary>
		[Invar.InvarRule( "Protocol.PveRankingRep", "3" )]
		public PveRankingReq SetRep( PveRankingRep value )
		{
			rep = value;
			return this;
		}

		[Invar.InvarRule( "string", "0" )]
		public PveRankingReq SetSessionKey( string value )
		{
			sessionKey = value;
			return this;
		}

		[Invar.InvarRule( "int32", "1" )]
		public PveRankingReq SetUserIdx( int value )
		{
			userIdx = value;
			return this;
		}

		public override string ToString()
		{
			var value = new StringBuilder();
			value.Append( "{ " );
			value.Append( GetType().ToString() );
			value.Append( ", sessionKey:" );
			value.Append( "\"" + sessionKey + "\"" );
			value.Append( ", userIdx:" );
			value.Append( userIdx.ToString() );
			value.Append( ", pvePointIdx:" );
			value.Append( pvePointIdx.ToString() );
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
		/// …/&gt;&lt;/name&gt;; otherwise the element closes itself.
		/// </summary>
		public string ToStringXml( string name )
		{
			var value = new StringBuilder();
			var vbegin = new StringBuilder();
			var vbody = new StringBuilder();
			vbegin.Append( " sessionKey=\"" );
			vbegin.Append( sessionKey );
			vbegin.Append( "\"" );
			vbegin.Append( " userIdx=\"" );
			vbegin.Append( userIdx.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " pvePointIdx=\"" );
			vbegin.Append( pvePointIdx.ToString() );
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
			// The length prefix counts UTF-8 bytes, and the key bytes follow with no terminator.
			var sessionKey_val = Encoding.UTF8.GetBytes( sessionKey );
			dest.Write( sessionKey_val.Length );
			dest.Write( sessionKey_val );
			dest.Write( userIdx );
			dest.Write( pvePointIdx );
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
			sessionKey = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			userIdx = from_.ReadInt32();
			pvePointIdx = from_.ReadInt32();
			// The SelriRex overload reads the flag as unsigned, while the BinaryReader overload
			// reads it as signed; both read one byte and only 1 means present.
			if ( from_.ReadByte() == 1 )
			{
				if ( rep == null )
				{
					rep = new PveRankingRep();
				}
				rep.Read( from_ );
			}
			WriteLogToFile.Instance.ReceiveMessage( this );
			return this;
		}

		public override RushPacket Write( SelriRex.DataStreamWriter dest )
		{
			var sessionKey_val = Encoding.UTF8.GetBytes( sessionKey );
			dest.Write( sessionKey_val.Length );
			dest.Write( sessionKey_val );
			dest.Write( userIdx );
			dest.Write( pvePointIdx );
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
