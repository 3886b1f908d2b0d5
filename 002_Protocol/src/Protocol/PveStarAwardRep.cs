/*
 * Holds a star-award reply (a code, Lucci and silver amounts and a boolean result) as fixed-size
 * fields in the order code, awardLucci, awardSilver, res. It has no strings or nested packets, so
 * on the BinaryWriter path each Write emits 13 bytes: three 4-byte integers and one boolean byte.
 * PveStarAwardReq nests it. Only the SelriRex overloads log through WriteLogToFile.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class PveStarAwardRep : RushPacket
	{
		/// <summary>
		/// Integers start at -1 and res at false; Reuse writes back the same values.
		/// </summary>
		private int code = -1;
		private int awardLucci = -1;
		private int awardSilver = -1;
		private bool res;

		public PveStarAwardRep()
		{
		}

		/// <summary>
		/// Copies each field; a null or identical source leaves this unchanged.
		/// </summary>
		public PveStarAwardRep Copy(PveStarAwardRep from)
		{
			if ( this != from && from != null )
			{
				code = from.code;
				awardLucci = from.awardLucci;
				awardSilver = from.awardSilver;
				res = from.res;
			}
			return this;
		}

		/// <summary>
		/// The index argument gives the wire slot: code 0, awardLucci 1, awardSilver 2, res 3.
		/// </summary>
		[Invar.InvarRule( "int32", "1" )]
		public int GetAwardLucci()
		{
			return awardLucci;
		}

		[Invar.InvarRule( "int32", "2" )]
		public int GetAwardSilver()
		{
			return awardSilver;
		}

		[Invar.InvarRule( "int32", "0" )]
		public int GetCode()
		{
			return code;
		}

		[Invar.InvarRule( "bool", "3" )]
		public bool GetRes()
		{
			return res;
		}

		/// <summary>
		/// The order must match Write exactly. There are no length prefixes, so this overload
		/// always consumes the same 13 bytes.
		/// </summary>
		public override RushPacket Read( BinaryReader from_ )
		{
			code = from_.ReadInt32();
			awardLucci = from_.ReadInt32();
			awardSilver = from_.ReadInt32();
			res = from_.ReadBoolean();
			return this;
		}

		public PveStarAwardRep Reuse()
		{
			code = -1;
			awardLucci = -1;
			awardSilver = -1;
			res = false;
			return this;
		}

		[Invar.InvarRule( "int32", "1" )]
		public PveStarAwardRep SetAwardLucci( int value )
		{
			awardLucci = value;
			return this;
		}

		[Invar.InvarRule( "int32", "2" )]
		public PveStarAwardRep SetAwardSilver( int value )
		{
			awardSilver = value;
			return this;
		}

		[Invar.InvarRule( "int32", "0" )]
		public PveStarAwardRep SetCode( int value )
		{
			code = value;
			return this;
		}

		[Invar.InvarRule( "bool", "3" )]
		public PveStarAwardRep SetRes( bool value )
		{
			res = value;
			return this;
		}

		public override string ToString()
		{
			var value = new StringBuilder();
			value.Append( "{ " );
			value.Append( GetType().ToString() );
			value.Append( ", code:" );
			value.Append( code.ToString() );
			value.Append( ", awardLucci:" );
			value.Append( awardLucci.ToString() );
			value.Append( ", awardSilver:" );
			value.Append( awardSilver.ToString() );
			value.Append( ", res:" );
			value.Append( res.ToString() );
			value.Append( " }" );
			return value.ToString();
		}

		/// <summary>
		/// vbody stays empty, so the output is always self-closing, for example &lt;rep code="0"
		/// awardLucci="10" awardSilver="5" res="True"/&gt;.
		/// </summary>
		public string ToStringXml( string name )
		{
			var value = new StringBuilder();
			var vbegin = new StringBuilder();
			var vbody = new StringBuilder();
			vbegin.Append( " code=\"" );
			vbegin.Append( code.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " awardLucci=\"" );
			vbegin.Append( awardLucci.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " awardSilver=\"" );
			vbegin.Append( awardSilver.ToString() );
			vbegin.Append( "\"" );
			vbegin.Append( " res=\"" );
			vbegin.Append( res.ToString() );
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
			dest.Write( awardLucci );
			dest.Write( awardSilver );
			dest.Write( res );
			return this;
		}

		/// <summary>
		/// Same layout as the BinaryReader overload, with the received packet logged afterwards.
		/// </summary>
		public override RushPacket Read( SelriRex.DataStreamReader from_ )
		{
			code = from_.ReadInt32();
			awardLucci = from_.ReadInt32();
			awardSilver = from_.ReadInt32();
			res = from_.ReadBoolean();
			WriteLogToFile.Instance.ReceiveMessage( this );
			return this;
		}

		public override RushPacket Write( SelriRex.DataStreamWriter dest )
		{
			dest.Write( code );
			dest.Write( awardLucci );
			dest.Write( awardSilver );
			dest.Write( res );
			WriteLogToFile.Instance.SendMessage( this );
			return this;
		}
	}
}
