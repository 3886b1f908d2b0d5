using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using SelriRex;

namespace Protocol
{
    /**
     * Treasure const info
     */
    public sealed class t_conf_treasure_const : RushPacket
    {
        // idx
        private int idx = -1;
        // 宝箱idx
        private int treasure_idx = -1;
        // 开启花费的货币类型
        private int money_type = -1;
        // 开启花费的货币数量
        private int money_num = -1;
        // 开启10次花费的货币数量
        private int money_num10 = -1;
        // 描述
        private string treasure_desc = string.Empty;
        // 免费次数
        private int free_count = -1;
        // 免费间隔时间
        private int free_time = -1;
        // 开启10次宝箱idx
        private int treasure_idx10 = -1;

        ///<summary>
        ///Default constructor
        ///</summary>
        public t_conf_treasure_const()
        {
        }

        /** Copy from another object */
        public t_conf_treasure_const Copy( t_conf_treasure_const from )
        {
            // Skips self-copy and null input, so either case leaves every field as it was and
            // still returns this.
            if ( this != from && from != null )
            {
                idx = from . idx;
                treasure_idx = from . treasure_idx;
                money_type = from . money_type;
                money_num = from . money_num;
                money_num10 = from . money_num10;
                treasure_desc = from . treasure_desc;
                free_count = from . free_count;
                free_time = from . free_time;
                treasure_idx10 = from . treasure_idx10;
            }

            // Strings are copied by reference, which is fine because C# strings are immutable.
            return this;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "6" )]
        public int GetFree_count()
        {
            return free_count;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "7" )]
        public int GetFree_time()
        {
            return free_time;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "0" )]
        public int GetIdx()
        {
            return idx;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "3" )]
        public int GetMoney_num()
        {
            return money_num;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "4" )]
        public int GetMoney_num10()
        {
            return money_num10;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public int GetMoney_type()
        {
            return money_type;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "5" )]
        public string GetTreasure_desc()
        {
            return treasure_desc;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "1" )]
        public int GetTreasure_idx()
        {
            return treasure_idx;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "8" )]
        public int GetTreasure_idx10()
        {
            return treasure_idx10;
        }

        /// <summary>
        /// Field order here must match Write exactly, since the stream carries no tags: four
        /// int32s, the length-prefixed string, then three more int32s.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            idx = from_ . ReadInt32();
            treasure_idx = from_ . ReadInt32();
            money_type = from_ . ReadInt32();
            money_num = from_ . ReadInt32();
            money_num10 = from_ . ReadInt32();
            // The string is stored as an int32 byte count followed by that many UTF-8 bytes. A
            // count of 0 yields an empty string, and a short stream makes ReadBytes return fewer
            // bytes than asked.
            treasure_desc = System.Text . Encoding . UTF8 . GetString( from_ . ReadBytes( from_ . ReadInt32() ) );
            free_count = from_ . ReadInt32();
            free_time = from_ . ReadInt32();
            treasure_idx10 = from_ . ReadInt32();
            return this;
        }

        /** Resets this object to default state without allocating heap memory. */
        public t_conf_treasure_const Reuse()
        {
            // Every int goes back to -1 and the string to empty, matching the field initialisers,
            // so a reset object looks like a freshly built one.
            idx = -1;
            treasure_idx = -1;
            money_type = -1;
            money_num = -1;
            money_num10 = -1;
            treasure_desc = string.Empty;
            free_count = -1;
            free_time = -1;
            treasure_idx10 = -1;

            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "6" )]
        public t_conf_treasure_const SetFree_count( int value )
        {
            free_count = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "7" )]
        public t_conf_treasure_const SetFree_time( int value )
        {
            free_time = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "0" )]
        public t_conf_treasure_const SetIdx( int value )
        {
            idx = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "3" )]
        public t_conf_treasure_const SetMoney_num( int value )
        {
            money_num = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "4" )]
        public t_conf_treasure_const SetMoney_num10( int value )
        {
            money_num10 = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public t_conf_treasure_const SetMoney_type( int value )
        {
            money_type = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "5" )]
        public t_conf_treasure_const SetTreasure_desc( string value )
        {
            treasure_desc = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "1" )]
        public t_conf_treasure_const SetTreasure_idx( int value )
        {
            treasure_idx = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "8" )]
        public t_conf_treasure_const SetTreasure_idx10( int value )
        {
            treasure_idx10 = value;
            return this;
        }

        /** Returns text representation of this object. Useful for debugging. */
        public override String ToString()
        {
            // Quotes are put around the description so that an empty or space-padded value can
            // still be seen in logs.
            StringBuilder sb = new StringBuilder();
            sb . Append( "{ " );
            sb . Append( GetType().ToString() );
            sb . Append( ", idx:" );
            sb . Append( idx . ToString() );
            sb . Append( ", treasure_idx:" );
            sb . Append( treasure_idx . ToString() );
            sb . Append( ", money_type:" );
            sb . Append( money_type . ToString() );
            sb . Append( ", money_num:" );
            sb . Append( money_num . ToString() );
            sb . Append( ", money_num10:" );
            sb . Append( money_num10 . ToString() );
            sb . Append( ", treasure_desc:" );
            sb . Append( "\"" + treasure_desc + "\"" );
            sb . Append( ", free_count:" );
            sb . Append( free_count . ToString() );
            sb . Append( ", free_time:" );
            sb . Append( free_time . ToString() );
            sb . Append( ", treasure_idx10:" );
            sb . Append( treasure_idx10 . ToString() );
            sb . Append( " }" );
            return sb . ToString();
        }

        /** Returns XML representation of this object. Useful for XML serialization. */
        public String ToStringXml( string name )
        {
            // The attribute values are appended without escaping, so a description containing a
            // quote or an ampersand produces malformed XML.
            StringBuilder header = new StringBuilder();
            StringBuilder attributes = new StringBuilder();
            StringBuilder childElems = new StringBuilder();
            attributes . Append( " idx=\"" );
            attributes . Append( idx . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " treasure_idx=\"" );
            attributes . Append( treasure_idx . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " money_type=\"" );
            attributes . Append( money_type . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " money_num=\"" );
            attributes . Append( money_num . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " money_num10=\"" );
            attributes . Append( money_num10 . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " treasure_desc=\"" );
            attributes . Append( treasure_desc );
            attributes . Append( "\"" );
            attributes . Append( " free_count=\"" );
            attributes . Append( free_count . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " free_time=\"" );
            attributes . Append( free_time . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " treasure_idx10=\"" );
            attributes . Append( treasure_idx10 . ToString() );
            attributes . Append( "\"" );
            header . Append( "<" );
            header . Append( name );
            header . Append( attributes );
            // Nothing is ever added to childElems here, so the result is always a self-closing
            // element.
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
        /// Write mirrors both Read overloads field for field; reordering or retyping any field
        /// breaks every reader of this record.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest . Write( idx );
            dest . Write( treasure_idx );
            dest . Write( money_type );
            dest . Write( money_num );
            dest . Write( money_num10 );
            // The prefix is the UTF-8 byte length, not the character count. For example, a
            // two-character CJK text encodes to 6 bytes, so 6 is written.
            byte[] treasure_desc_bytes = System.Text . Encoding . UTF8 . GetBytes( treasure_desc );
            dest . Write( treasure_desc_bytes . Length );
            dest . Write( treasure_desc_bytes );
            dest . Write( free_count );
            dest . Write( free_time );
            dest . Write( treasure_idx10 );
            return this;
        }

        /// <summary>
        /// This overload must stay in step with the BinaryReader overload above, with the same
        /// order and widths.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            idx = from_.ReadInt32();
            treasure_idx = from_.ReadInt32();
            money_type = from_.ReadInt32();
            money_num = from_.ReadInt32();
            money_num10 = from_.ReadInt32();
            treasure_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            free_count = from_.ReadInt32();
            free_time = from_.ReadInt32();
            treasure_idx10 = from_.ReadInt32();
            return this;
        }
    }   // class t_conf_treasure_const
}   // namespace Protocol
