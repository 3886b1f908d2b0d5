/*
 * Holds a PVE ranking reply (a code, two records and a user name) and serializes it for
 * BinaryWriter or the SelriRex stream in the order code, singleRecord, worldRecord, userName. It
 * has no nested packet, so its XML form is always a self-closing element. Only the SelriRex Read
 * and Write overloads pass the packet to WriteLogToFile; the BinaryReader and BinaryWriter
 * overloads do not. PveRankingReq nests it and calls its Read, Write, Copy and Reuse.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class PveRankingRep : RushPacket
	{
		/// <summary>
		/// All three integers start at -1 and the name empty; Reuse restores exactly these values.
		/// </summary>
		private int code = -1;
		private int singleRecord = -1;
		private int worldRecord = -1;
		private string userName = string.Empty;

		public PveRankingRep()
		{
		}

		/// <summary>
		/// Copies each field directly; a null source or the same instance leaves this unchanged.
		/// </summary>
		public PveRankingRep Copy(PveRankingRep from)
		{
			if ( this != from && from != null )
			{
				code = from.code;
				singleRecord = from.singleRecord;
				worldRecord = from.worldRecord;
				userName = from.userName;
			}
			return this;
		}

		/// <summary>
		/// The index argument follows the wire order: code 0, singleRecord 1, worldRecord 2,
		/// userName 3.
		/// </summary>
		[Invar.InvarRule( "int32", "0" )]
		public int GetCode()
		{
			return code;
		}

		[Invar.InvarRule( "int32", "1" )]
		public int GetSingleRecord()
		{
			return singleRecord;
		}

		[Invar.InvarRule( "string", "3" )]
		public string GetUserName()
		{
			return userName;
		}

		[Invar.InvarRule( "int32", "2" )]
		public int GetWorldRecord()
		{
			return worldRecord;
		}

		/// <summary>
		/// Reads the name last, as a 4-byte UTF-8 byte count followed by the bytes; the order must
		/// stay in step with Write.
		/// </summary>
		public override RushPacket Read( BinaryReader from_ )
		{
			code = from_.ReadInt32();
			singleRecord = from_.ReadInt32();
			worldRecord = from_.ReadInt32();
			userName = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			return this;
		}

		public PveRankingRep Reuse()
		{
			code = -1;
			singleRecord = -1;
			worldRecord = -1;
			userName = string.Empty;
			return this;
		}

		[Invar.InvarRule( "int32", "0" )]
		public PveRankingRep SetCode( int value )
		{
			code = value;
			return this;
		}

		[Invar.InvarRule( "int32", "1" )]
		public PveRankingRep SetSingleRecord( int value )
		{
			singleRecord = value;
			return this;
		}

		[Invar.InvarRule( "string", "3" )]
		public PveRankingRep SetUserName( string value )
		{
			userName = value;
			return this;
		}

		[Invar.InvarRule( "int32", "2" )]
		public PveRankingRep SetWorldRecord( int value )
		{
			worldRecord = value;
			return this;
		}

		public override string ToString()
		{
			var value = new StringBuilder();
			value.Append( "{ " );
			value.Append( GetType().ToString() );
			value.Append( ", code:" );
			value.Append( code.ToString() );
			value.Append( ", singleRecord:" );
			value.Append( singleRecord.ToString() );
			value.Append( ", worldRecord:" );
			value.Append( worldRecord.ToString() );
			value.Append( ", userName:" );
			value.Append( "\"" + userName + "\"" );
			value.Append( " }" );
			return value.ToString();
		}

		/// <summary>
		/// vbody is never filled here, so a fresh instance always gives &lt;name code="-1"
		/// singleRecord="-1" worldRecord="-1" userName=""/&gt;.
		/// </summary>
		public string ToStringXml( string name )
		{
			var value = new StringBuilder();
			var vbegin = new StringBuilder();
			var vbody = new StringBuilder();
			vbegin.Append( " code=\"" );
			vbegin.Append( code.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " singleRecord=\"" );
			vbegin.Append( singleRecord.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " worldRecord=\"" );
			vbegin.Append( worldRecord.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " userName=\"" );
			vbegin.Append( userName );
			vbegin.Append( "\"" );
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
			dest.Write( code );
			dest.Write( singleRecord );
			dest.Write( worldRecord );
			// The prefix is the UTF-8 byte length; an empty name writes 0 and no bytes.
			var userName_val = Encoding.UTF8.GetBytes( userName );
			dest.Write( userName_val.Length );
			dest.Write( userName_val );
			return this;
		}

		/// <summary>
		/// Same layout as the BinaryReader overload, and it also logs the received packet.
		/// </summary>
		public override RushPacket Read( SelriRex.DataStreamReader from_ )
		{
			code = from_.ReadInt32();
			singleRecord = from_.ReadInt32();
			worldRecord = from_.ReadInt32();
			userName = Encoding.UTF8.GetString( from_.ReadBytes( from_.ReadInt32() ) );
			WriteLogToFile.Instance.ReceiveMessage( this );
			return this;
		}

		public override RushPacket Write( SelriRex.DataStreamWriter dest )
		{
			dest.Write( code );
			dest.Write( singleRecord );
			dest.Write( worldRecord );
			var userName_val = Encoding.UTF8.GetBytes( userName );
			dest.Write( userName_val.Length );
			dest.Write( userName_val );
			WriteLogToFile.Instance.SendMessage( this );
			return this;
		}
	}
}
