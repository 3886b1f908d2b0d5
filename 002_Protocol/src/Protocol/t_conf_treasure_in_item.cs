using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Protocol
{
    /**
     * item 对应表
     */
    public sealed class t_conf_treasure_in_item : RushPacket
    {
        // item id
        private int item_idx = -1;
        // 宝箱idx
        private int treasure_idx = -1;
        // 宝箱中的概率
        private int chance_from = -1;
        /// <summary>
        /// chance_from and chance_to are read and written as the last two int32s of the record.
        /// </summary>
        private int chance_to = -1;

        ///<summary>
        ///Default constructor
        ///</summary>
        public t_conf_treasure_in_item()
        {
        }

        /** Copy from another object */
        public t_conf_treasure_in_item Copy( t_conf_treasure_in_item from )
        {
            // Self-copy and null input are both no-ops that return this unchanged.
            if ( this != from && from != null )
            {
                item_idx = from . item_idx;
                treasure_idx = from . treasure_idx;
                chance_from = from . chance_from;
                chance_to = from . chance_to;
            }

            return this;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public int GetChance_from()
        {
            return chance_from;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "3" )]
        public int GetChance_to()
        {
            return chance_to;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "0" )]
        public int GetItem_idx()
        {
            return item_idx;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "1" )]
        public int GetTreasure_idx()
        {
            return treasure_idx;
        }

        /// <summary>
        /// The layout is four consecutive int32s, 16 bytes in total, in the same order Write uses.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            item_idx = from_ . ReadInt32();
            treasure_idx = from_ . ReadInt32();
            chance_from = from_ . ReadInt32();
            chance_to = from_ . ReadInt32();
            // Logging runs after all fields are filled, so the logged object shows the values that
            // were just read.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /** Resets this object to default state without allocating heap memory. */
        public t_conf_treasure_in_item Reuse()
        {
            // Each field returns to -1, its initial value.
            item_idx = -1;
            treasure_idx = -1;
            chance_from = -1;
            chance_to = -1;

            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public t_conf_treasure_in_item SetChance_from( int value )
        {
            chance_from = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "3" )]
        public t_conf_treasure_in_item SetChance_to( int value )
        {
            chance_to = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "0" )]
        public t_conf_treasure_in_item SetItem_idx( int value )
        {
            item_idx = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "1" )]
        public t_conf_treasure_in_item SetTreasure_idx( int value )
        {
            treasure_idx = value;
            return this;
        }

        /** Returns text representation of this object. Useful for debugging. */
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb . Append( "{ " );
            sb . Append( GetType().ToString() );
            sb . Append( ", item_idx:" );
            sb . Append( item_idx . ToString() );
            sb . Append( ", treasure_idx:" );
            sb . Append( treasure_idx . ToString() );
            sb . Append( ", chance_from:" );
            sb . Append( chance_from . ToString() );
            sb . Append( ", chance_to:" );
            sb . Append( chance_to . ToString() );
            sb . Append( " }" );
            return sb . ToString();
        }

        /** Returns XML representation of this object. Useful for XML serialization. */
        public String ToStringXml( string name )
        {
            StringBuilder header = new StringBuilder();
            StringBuilder attributes = new StringBuilder();
            StringBuilder childElems = new StringBuilder();
            attributes . Append( " item_idx=\"" );
            attributes . Append( item_idx . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " treasure_idx=\"" );
            attributes . Append( treasure_idx . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " chance_from=\"" );
            attributes . Append( chance_from . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " chance_to=\"" );
            attributes . Append( chance_to . ToString() );
            attributes . Append( "\"" );
            header . Append( "<" );
            header . Append( name );
            header . Append( attributes );
            // No child elements are ever added, so the output is always self-closing.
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
        /// The field order must match Read, which expects item, treasure, chance_from and
        /// chance_to.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest . Write( item_idx );
            dest . Write( treasure_idx );
            dest . Write( chance_from );
            dest . Write( chance_to );
            // Logging happens after the fields are written to dest.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }   // class t_conf_treasure_in_item
}   // namespace Protocol
