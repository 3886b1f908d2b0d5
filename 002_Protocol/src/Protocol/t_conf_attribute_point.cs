/*
 * Holds three int32 settings values that start at -1, with chainable setters, Copy and Reuse.
 * Write sends them in a fixed order and both Read overloads take them back in that same order.
 * Each read or write is passed to WriteLogToFile after the fields are handled. ToString and
 * ToStringXml render the current values as text.
 */
using System.Text;
using System.IO;
using SelriRex;
using Invar;
namespace Protocol
{
    public sealed class t_conf_attribute_point : RushPacket
    {
        public t_conf_attribute_point () {
        }
        /// <summary>
        /// Copies all three fields from the source and returns this; a null source or copying onto
        /// itself leaves the instance unchanged.
        /// </summary>
        public t_conf_attribute_point Copy(t_conf_attribute_point from) {
            if (this != from && from != null) {
                attri_point_group = from.attri_point_group;
                item_level = from.item_level;
                item_point = from.item_point;
            }
            return this;
        }
        
        /// <summary>
        /// Starts at -1, the same value Reuse restores.
        /// </summary>
        private int attri_point_group = -1;
        
        /// <summary>
        /// The second attribute argument ("0", "1", "2" across the getters and setters) matches the
        /// field's position in the Read and Write order.
        /// </summary>
        [InvarRule("int32", "0")]
        public int GetAttri_point_group () {
            return this.attri_point_group;
        }
        
        private int item_level = -1;
        
        [InvarRule("int32", "1")]
        public int GetItem_level () {
            return this.item_level;
        }
        
        private int item_point = -1;
        
        [InvarRule("int32", "2")]
        public int GetItem_point () {
            return this.item_point;
        }
        
        /// <summary>
        /// Reads three int32 values, overwriting the current fields, in exactly the order Write
        /// emits them; changing either order alone would swap values on the wire.
        /// </summary>
        public override RushPacket Read (BinaryReader from_) {
            this.attri_point_group = from_.ReadInt32();
            this.item_level = from_.ReadInt32();
            this.item_point = from_.ReadInt32();
            // Logging happens after all three fields are filled, so the log sees the received
            // values.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        
        /// <summary>
        /// Returns the instance to its freshly constructed state so one object can be read into
        /// again.
        /// </summary>
        public t_conf_attribute_point Reuse () {
            this.attri_point_group = -1;
            this.item_level = -1;
            this.item_point = -1;
            return this;
        }
        
        /// <summary>
        /// Setters return this, so calls chain, e.g. new
        /// t_conf_attribute_point().SetItem_level(3).SetItem_point(10).
        /// </summary>
        [InvarRule("int32", "0")]
        public t_conf_attribute_point SetAttri_point_group (int value) {
            this.attri_point_group = value;
            return this;
        }
        
        [InvarRule("int32", "1")]
        public t_conf_attribute_point SetItem_level (int value) {
            this.item_level = value;
            return this;
        }
        
        [InvarRule("int32", "2")]
        public t_conf_attribute_point SetItem_point (int value) {
            this.item_point = value;
            return this;
        }
        
        /// <summary>
        /// Fresh instance gives "{ Protocol.t_conf_attribute_point, attri_point_group:-1,
        /// item_level:-1, item_point:-1 }".
        /// </summary>
        public override string ToString () {
            StringBuilder __dest = new StringBuilder();
            __dest.Append("{ ");
            __dest.Append(this.GetType().ToString());
            __dest.Append(", attri_point_group:");
			__dest.Append(this.attri_point_group.ToString());
            __dest.Append(", item_level:");
			__dest.Append(this.item_level.ToString());
            __dest.Append(", item_point:");
			__dest.Append(this.item_point.ToString());
            __dest.Append(" }");return __dest.ToString();
        }
        
        /// <summary>
        /// Nothing is ever appended to labels__, so output is self-closing: ToStringXml("p") with
        /// values 1, 2, 3 gives &lt;p attri_point_group="1" item_level="2" item_point="3"/&gt;.
        /// </summary>
        public string ToStringXml (string name) {
            StringBuilder __dest = new StringBuilder();
            StringBuilder attribs__ = new StringBuilder();
            StringBuilder labels__ = new StringBuilder();
            attribs__.Append(" attri_point_group=\"");
			attribs__.Append(this.attri_point_group.ToString());
            attribs__.Append("\"");
            attribs__.Append(" item_level=\"");
			attribs__.Append(this.item_level.ToString());
            attribs__.Append("\"");
            attribs__.Append(" item_point=\"");
			attribs__.Append(this.item_point.ToString());
            attribs__.Append("\"");
            __dest.Append("<");
            __dest.Append(name);
            __dest.Append(attribs__);if (labels__.Length == 0) {
            __dest.Append("/>");
            } else {
            __dest.Append(">");
            __dest.Append(labels__);
            __dest.Append("</");
            __dest.Append(name);
            __dest.Append(">");
            }return __dest.ToString();
        }
        
        /// <summary>
        /// Writes twelve bytes, four per field, in the order both Read overloads expect.
        /// </summary>
        public override RushPacket Write (BinaryWriter dest) {
            dest.Write(this.attri_point_group);
            dest.Write(this.item_level);
            dest.Write(this.item_point);
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
        
        /// <summary>
        /// Same field order as the BinaryReader overload, so both sources decode the layout Write
        /// produces.
        /// </summary>
        public override RushPacket Read (DataStreamReader from_) {
            this.attri_point_group = from_.ReadInt32();
            this.item_level = from_.ReadInt32();
            this.item_point = from_.ReadInt32();
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        
    }
}
