/*
 * Holds six numeric fields and moves them to and from a binary stream in one fixed order:
 * item_type and attri_level as single bytes, then lucci, gem and treasure_idx as 32-bit integers,
 * then success_probability as a byte, 15 bytes in all. Read and Write must keep that order in step
 * with each other, and the second InvarRule argument on each accessor counts 0 to 5 along the same
 * order. Setters, Copy and Reuse return the instance, so calls can be chained. Read and Write pass
 * the packet to the WriteLogToFile singleton once every field has moved, and ToString and
 * ToStringXml render the same six fields as text.
 */
namespace Protocol
{
    using BinaryWriter = System.IO.BinaryWriter;
    using BinaryReader = System.IO.BinaryReader;
    using StringBuilder = System.Text.StringBuilder;
    
        // Creating class t_conf_item_upgrade
    public sealed class t_conf_item_upgrade : RushPacket
    {
        // Method: GetItem_type, Params: ()
        [Invar.InvarRule("uint8", "0")]
        public byte GetItem_type()
        {
            return this.item_type;
        }

        // Method: SetItem_type, Params: (byte value)
        [Invar.InvarRule("uint8", "0")]
        public t_conf_item_upgrade SetItem_type(byte value)
        {
            // Returns this rather than void, so a packet can be built in one chain, for example
            // new t_conf_item_upgrade().SetItem_type(2).SetGem(10).
            this.item_type = value;
            return this;
        }

        // Method: GetAttri_level, Params: ()
        [Invar.InvarRule("uint8", "1")]
        public byte GetAttri_level()
        {
            return this.attri_level;
        }

        // Method: SetAttri_level, Params: (byte value)
        [Invar.InvarRule("uint8", "1")]
        public t_conf_item_upgrade SetAttri_level(byte value)
        {
            this.attri_level = value;
            return this;
        }

        // Method: GetLucci, Params: ()
        [Invar.InvarRule("int32", "2")]
        public int GetLucci()
        {
            return this.lucci;
        }

        // Method: SetLucci, Params: (int value)
        [Invar.InvarRule("int32", "2")]
        public t_conf_item_upgrade SetLucci(int value)
        {
            this.lucci = value;
            return this;
        }

        // Method: GetGem, Params: ()
        [Invar.InvarRule("int32", "3")]
        public int GetGem()
        {
            return this.gem;
        }

        // Method: SetGem, Params: (int value)
        [Invar.InvarRule("int32", "3")]
        public t_conf_item_upgrade SetGem(int value)
        {
            this.gem = value;
            return this;
        }

        // Method: GetTreasure_idx, Params: ()
        [Invar.InvarRule("int32", "4")]
        public int GetTreasure_idx()
        {
            return this.treasure_idx;
        }

        // Method: SetTreasure_idx, Params: (int value)
        [Invar.InvarRule("int32", "4")]
        public t_conf_item_upgrade SetTreasure_idx(int value)
        {
            this.treasure_idx = value;
            return this;
        }

        // Method: GetSuccess_probability, Params: ()
        [Invar.InvarRule("uint8", "5")]
        public byte GetSuccess_probability()
        {
            return this.success_probability;
        }

        // Method: SetSuccess_probability, Params: (byte value)
        [Invar.InvarRule("uint8", "5")]
        public t_conf_item_upgrade SetSuccess_probability(byte value)
        {
            this.success_probability = value;
            return this;
        }

        // Vars
        byte item_type = 0;
        /// <summary>
        /// These initial values, 0 for the bytes and -1 for the three ints, are repeated in Reuse.
        /// A change here must be made there too, or a reused packet will differ from a new one.
        /// </summary>
        byte attri_level = 0;
        int lucci = -1;
        int gem = -1;
        int treasure_idx = -1;
        byte success_probability = 0;


        // Creating constructor t_conf_item_upgrade
        public t_conf_item_upgrade()
        {
        }

        // Method: Copy, Params: (t_conf_item_upgrade from)
        public t_conf_item_upgrade Copy(t_conf_item_upgrade from)
        {
            // Copying onto itself would change nothing, and a null source leaves every field as it
            // was. Either way the method still returns this.
            if (this != from && from != null)
            {
                // The fields are all value types, so each assignment copies the value, and the two
                // packets stay independent afterwards.
                this.item_type = from.item_type;
                this.attri_level = from.attri_level;
                this.lucci = from.lucci;
                this.gem = from.gem;
                this.treasure_idx = from.treasure_idx;
                this.success_probability = from.success_probability;
            }
            return this;
        }
        
        // Method: Reuse, Params: ()
        public t_conf_item_upgrade Reuse()
        {
            // Puts the fields back to the same values as a freshly constructed packet, so one
            // instance can be reused for another message.
            this.item_type = 0;
            this.attri_level = 0;
            this.lucci = -1;
            this.gem = -1;
            this.treasure_idx = -1;
            this.success_probability = 0;
            return this;
        }
        
        // Method: Read, Params: (BinaryReader from_)
        public override RushPacket Read(BinaryReader from_)
        {
            // The reads consume 1+1+4+4+4+1 = 15 bytes in the order Write emits them. If the
            // stream ends partway, ReadByte or ReadInt32 throws, and the fields read before that
            // point keep their new values.
            this.item_type = from_.ReadByte();
            this.attri_level = from_.ReadByte();
            this.lucci = from_.ReadInt32();
            this.gem = from_.ReadInt32();
            this.treasure_idx = from_.ReadInt32();
            this.success_probability = from_.ReadByte();
            // The log call runs only after all six fields are filled, so the logged packet shows
            // the complete received values.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        
        // Method: Write, Params: (BinaryWriter dest)
        public override RushPacket Write(BinaryWriter dest)
        {
            // Writes two single bytes, three 4-byte ints and one byte, in the same order as Read.
            // BinaryWriter writes the ints little-endian, so -1 goes out as four 0xFF bytes.
            dest.Write(this.item_type);
            dest.Write(this.attri_level);
            dest.Write(this.lucci);
            dest.Write(this.gem);
            dest.Write(this.treasure_idx);
            dest.Write(this.success_probability);
            // As in Read, the packet is logged only after its whole body has been written.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
        
        // Method: ToString, Params: ()
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ");
            // GetType includes the namespace. A fresh packet prints as {
            // Protocol.t_conf_item_upgrade, item_type:0, attri_level:0, lucci:-1, gem:-1,
            // treasure_idx:-1, success_probability:0 }.
            b.Append(this.GetType().ToString());
            b.Append(", ");
            b.Append("item_type:");
            b.Append(this.item_type.ToString());
            b.Append(", ");
            b.Append("attri_level:");
            b.Append(this.attri_level.ToString());
            b.Append(", ");
            b.Append("lucci:");
            b.Append(this.lucci.ToString());
            b.Append(", ");
            b.Append("gem:");
            b.Append(this.gem.ToString());
            b.Append(", ");
            b.Append("treasure_idx:");
            b.Append(this.treasure_idx.ToString());
            b.Append(", ");
            b.Append("success_probability:");
            b.Append(this.success_probability.ToString());
            b.Append(" }");
            return b.ToString();
        }
        
        // Method: ToStringXml, Params: (string name)
        public string ToStringXml(string name)
        {
            // Builds one XML element named by the caller, with each field as a quoted attribute in
            // wire order. The name is inserted exactly as given.
            StringBuilder b = new StringBuilder();
            StringBuilder attribs = new StringBuilder();
            StringBuilder body = new StringBuilder();
            attribs.Append(" ");
            attribs.Append("item_type=\"");
            attribs.Append(this.item_type.ToString());
            attribs.Append("\"");
            attribs.Append(" ");
            attribs.Append("attri_level=\"");
            attribs.Append(this.attri_level.ToString());
            attribs.Append("\"");
            attribs.Append(" ");
            attribs.Append("lucci=\"");
            attribs.Append(this.lucci.ToString());
            attribs.Append("\"");
            attribs.Append(" ");
            attribs.Append("gem=\"");
            attribs.Append(this.gem.ToString());
            attribs.Append("\"");
            attribs.Append(" ");
            attribs.Append("treasure_idx=\"");
            attribs.Append(this.treasure_idx.ToString());
            attribs.Append("\"");
            attribs.Append(" ");
            attribs.Append("success_probability=\"");
            attribs.Append(this.success_probability.ToString());
            attribs.Append("\"");
            b.Append("<");
            b.Append(name);
            b.Append(attribs);
            // Nothing is appended to body in this class, so the element always closes itself. With
            // name "row", a fresh packet gives <row item_type="0" attri_level="0" lucci="-1"
            // gem="-1" treasure_idx="-1" success_probability="0"/>.
            if (body.Length == 0)
                b.Append("/>");
            else
            {
                b.Append(">");
                b.Append(body);
                b.Append("</");
                b.Append(name);
                b.Append(">");
            }
            return b.ToString();
        } // ToStringXml
    } // t_conf_item_upgrade
} // Protocol
