using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using SelriRex;

namespace Protocol
{
    /**
     * 对应表配置文件
     */
    public sealed class t_conf_user_level : RushPacket
    {
        // 等级
        private short level = -1;
        // 升到下一级所需经验
        private int experience = -1;
        // 累计总经验
        private int total_exp = -1;
        // 资源
        private string asset = string.Empty;
        // 汽油上限
        private int max_oil = -1;

        ///<summary>
        ///Default constructor
        ///</summary>
        public t_conf_user_level()
        {
        }

        /** Copy from another object */
        public t_conf_user_level Copy( t_conf_user_level from )
        {
            // Does nothing when from is null or is this object.
            if ( this != from && from != null )
            {
                level = from . level;
                experience = from . experience;
                total_exp = from . total_exp;
                asset = from . asset;
                max_oil = from . max_oil;
            }

            return this;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "3" )]
        public string GetAsset()
        {
            return asset;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "1" )]
        public int GetExperience()
        {
            return experience;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int16", "0" )]
        public short GetLevel()
        {
            return level;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "4" )]
        public int GetMax_oil()
        {
            return max_oil;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public int GetTotal_exp()
        {
            return total_exp;
        }

        /// <summary>
        /// level is an int16, so the record starts with 2 bytes, not 4; reading it as int32 would
        /// shift every later field.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            level = from_ . ReadInt16();
            experience = from_ . ReadInt32();
            total_exp = from_ . ReadInt32();
            // asset is an int32 UTF-8 byte count followed by the bytes. A count of 0 gives an
            // empty asset.
            asset = System.Text . Encoding . UTF8 . GetString( from_ . ReadBytes( from_ . ReadInt32() ) );
            max_oil = from_ . ReadInt32();
            return this;
        }

        /** Resets this object to default state without allocating heap memory. */
        public t_conf_user_level Reuse()
        {
            // The reset values match the initialisers, -1 for numbers and empty for asset.
            level = -1;
            experience = -1;
            total_exp = -1;
            asset = string.Empty;
            max_oil = -1;

            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "3" )]
        public t_conf_user_level SetAsset( string value )
        {
            asset = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "1" )]
        public t_conf_user_level SetExperience( int value )
        {
            experience = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int16", "0" )]
        public t_conf_user_level SetLevel( short value )
        {
            level = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "4" )]
        public t_conf_user_level SetMax_oil( int value )
        {
            max_oil = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public t_conf_user_level SetTotal_exp( int value )
        {
            total_exp = value;
            return this;
        }

        /** Returns text representation of this object. Useful for debugging. */
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb . Append( "{ " );
            sb . Append( GetType().ToString() );
            sb . Append( ", level:" );
            sb . Append( level . ToString() );
            sb . Append( ", experience:" );
            sb . Append( experience . ToString() );
            sb . Append( ", total_exp:" );
            sb . Append( total_exp . ToString() );
            sb . Append( ", asset:" );
            sb . Append( "\"" + asset + "\"" );
            sb . Append( ", max_oil:" );
            sb . Append( max_oil . ToString() );
            sb . Append( " }" );
            return sb . ToString();
        }

        /** Returns XML representation of this object. Useful for XML serialization. */
        public String ToStringXml( string name )
        {
            StringBuilder header = new StringBuilder();
            StringBuilder attributes = new StringBuilder();
            StringBuilder childElems = new StringBuilder();
            attributes . Append( " level=\"" );
            attributes . Append( level . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " experience=\"" );
            attributes . Append( experience . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " total_exp=\"" );
            attributes . Append( total_exp . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " asset=\"" );
            // asset is appended without escaping, so quotes in it would break the attribute.
            attributes . Append( asset );
            attributes . Append( "\"" );
            attributes . Append( " max_oil=\"" );
            attributes . Append( max_oil . ToString() );
            attributes . Append( "\"" );
            header . Append( "<" );
            header . Append( name );
            header . Append( attributes );
            if ( childElems . Length == 0 )
            {
                header . Append( "/>" );
            }
            else
            {
                header . Append( ">" );
                header . Append( childElems );
                header . Append( "</" );
                header . Append( name );
                header . Append( ">" );
            }

            return header . ToString();
        }

        /// <summary>
        /// The short level makes Write emit an int16 here, which keeps it in line with ReadInt16 in
        /// both Read overloads.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest . Write( level );
            dest . Write( experience );
            dest . Write( total_exp );
            // The length written is the encoded byte count, which differs from asset.Length for
            // non-ASCII text.
            byte[] asset_bytes = System.Text . Encoding . UTF8 . GetBytes( asset );
            dest . Write( asset_bytes . Length );
            dest . Write( asset_bytes );
            dest . Write( max_oil );
            return this;
        }

        /// <summary>
        /// This overload must keep the same order and widths as the BinaryReader version, with
        /// int16 first.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            level = from_.ReadInt16();
            experience = from_.ReadInt32();
            total_exp = from_.ReadInt32();
            asset = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            max_oil = from_.ReadInt32();
            return this;
        }
    }   // class t_conf_user_level
}   // namespace Protocol
