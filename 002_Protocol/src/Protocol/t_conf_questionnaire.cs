/*
 * Holds one questionnaire row, an integer index plus a question text and four answer texts, and
 * moves it to and from a binary stream. Write emits the index as a 4-byte integer, then each
 * string as a 4-byte UTF-8 byte count followed by those bytes. Read consumes the same sequence in
 * the same order, so the two must change together. Both hand the instance to
 * WriteLogToFile.Instance once every field is handled. Copy and Reuse refill an instance in place,
 * and the setters return it for chaining.
 */
using System.Text;
using System.IO;

namespace Protocol
{
    public sealed class t_conf_questionnaire : RushPacket
    {
        /// <summary>
        /// Starts at -1, the value Reuse also restores, so a row never read or set reports -1
        /// rather than 0.
        /// </summary>
        private int idx = -1;
        /// <summary>
        /// The five strings start empty rather than null, so Write can encode a fresh instance
        /// without a null check.
        /// </summary>
        private string questionnaire_str = string.Empty;
        private string answer_a = string.Empty;
        private string answer_b = string.Empty;
        private string answer_c = string.Empty;
        private string answer_d = string.Empty;

        public t_conf_questionnaire()
        {
        }

        /// <summary>
        /// Copies every field from another instance and returns this. Copying from itself or from
        /// null leaves the fields unchanged.
        /// </summary>
        public t_conf_questionnaire Copy(t_conf_questionnaire from)
        {
            if (this != from && from != null)
            {
                idx = from.idx;
                questionnaire_str = from.questionnaire_str;
                answer_a = from.answer_a;
                answer_b = from.answer_b;
                answer_c = from.answer_c;
                answer_d = from.answer_d;
            }
            return this;
        }

        /// <summary>
        /// The attribute pairs a wire type name with a position, and the numbers 0 through 5 follow
        /// the order in which Read and Write handle the fields.
        /// </summary>
        [Invar.InvarRule("string", "2")]
        public string GetAnswer_a()
        {
            return answer_a;
        }

        [Invar.InvarRule("string", "3")]
        public string GetAnswer_b()
        {
            return answer_b;
        }

        [Invar.InvarRule("string", "4")]
        public string GetAnswer_c()
        {
            return answer_c;
        }

        [Invar.InvarRule("string", "5")]
        public string GetAnswer_d()
        {
            return answer_d;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetIdx()
        {
            return idx;
        }

        [Invar.InvarRule("string", "1")]
        public string GetQuestionnaire_str()
        {
            return questionnaire_str;
        }

        public override RushPacket Read(BinaryReader from_)
        {
            // The field order here must mirror Write exactly. On a stream that ends early,
            // ReadInt32 throws EndOfStreamException and leaves the fields already read
            // overwritten.
            this.idx = from_.ReadInt32();
            // Each string is a 4-byte length counting UTF-8 bytes, not characters, followed by
            // that many bytes; a length of 2 followed by the two bytes of "é" decodes to one
            // character. A negative length makes ReadBytes throw, and a length past the end of the
            // stream returns fewer bytes instead.
            this.questionnaire_str = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            this.answer_a = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            this.answer_b = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            this.answer_c = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            this.answer_d = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Restores the initializer defaults, -1 and empty strings, so a pooled instance can be
        /// read into again without stale values.
        /// </summary>
        public t_conf_questionnaire Reuse()
        {
            this.idx = -1;
            this.questionnaire_str = string.Empty;
            this.answer_a = string.Empty;
            this.answer_b = string.Empty;
            this.answer_c = string.Empty;
            this.answer_d = string.Empty;
            return this;
        }

        /// <summary>
        /// The setters store values as given, including null, but Write needs non-null strings
        /// because Encoding.UTF8.GetBytes throws ArgumentNullException on null.
        /// </summary>
        [Invar.InvarRule("string", "2")]
        public t_conf_questionnaire SetAnswer_a(string value)
        {
            answer_a = value;            return this;
        }

        [Invar.InvarRule("string", "3")]
        public t_conf_questionnaire SetAnswer_b(string value)
        {
            answer_b = value;            return this;
        }

        [Invar.InvarRule("string", "4")]
        public t_conf_questionnaire SetAnswer_c(string value)
        {
            answer_c = value;            return this;
        }

        [Invar.InvarRule("string", "5")]
        public t_conf_questionnaire SetAnswer_d(string value)
        {
            answer_d = value;            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public t_conf_questionnaire SetIdx(int value)
        {
            idx = value;            return this;
        }

        [Invar.InvarRule("string", "1")]
        public t_conf_questionnaire SetQuestionnaire_str(string value)
        {
            questionnaire_str = value;            return this;
        }

        /// <summary>
        /// Builds a debug line with the full type name and quoted strings, e.g. {
        /// Protocol.t_conf_questionnaire, idx:-1, questionnaire_str:"", answer_a:"", ... } for a
        /// reset instance.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder s_ = new System.Text.StringBuilder();
            s_.Append("{");
            s_.Append(" ");
            s_.Append(this.GetType().ToString());
            s_.Append(", " + "idx:");
            s_.Append(idx.ToString());
            s_.Append(", " + "questionnaire_str:");
            s_.Append("\"" + questionnaire_str + "\"");
            s_.Append(", " + "answer_a:");
            s_.Append("\"" + answer_a + "\"");
            s_.Append(", " + "answer_b:");
            s_.Append("\"" + answer_b + "\"");
            s_.Append(", " + "answer_c:");
            s_.Append("\"" + answer_c + "\"");
            s_.Append(", " + "answer_d:");
            s_.Append("\"" + answer_d + "\"");
            s_.Append(" ");
            s_.Append("}");
            return s_.ToString();
        }

        /// <summary>
        /// Renders one element named by the caller, with every field as an attribute value inserted
        /// as it stands, so ToStringXml("q") on a reset instance gives &lt;q idx="-1"
        /// questionnaire_str="" answer_a="" answer_b="" answer_c="" answer_d=""/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder s_ = new System.Text.StringBuilder();
            System.Text.StringBuilder attr_ = new System.Text.StringBuilder();
            System.Text.StringBuilder child_ = new System.Text.StringBuilder();
            attr_.Append(" ");
            attr_.Append("idx");
            attr_.Append("=\"");
            attr_.Append(idx.ToString());
            attr_.Append("\"");
            attr_.Append(" ");
            attr_.Append("questionnaire_str");
            attr_.Append("=\"");
            attr_.Append(questionnaire_str);
            attr_.Append("\"");
            attr_.Append(" ");
            attr_.Append("answer_a");
            attr_.Append("=\"");
            attr_.Append(answer_a);
            attr_.Append("\"");
            attr_.Append(" ");
            attr_.Append("answer_b");
            attr_.Append("=\"");
            attr_.Append(answer_b);
            attr_.Append("\"");
            attr_.Append(" ");
            attr_.Append("answer_c");
            attr_.Append("=\"");
            attr_.Append(answer_c);
            attr_.Append("\"");
            attr_.Append(" ");
            attr_.Append("answer_d");
            attr_.Append("=\"");
            attr_.Append(answer_d);
            attr_.Append("\"");
            s_.Append("<");
            s_.Append(name);
            s_.Append(attr_);
            if (child_.Length == 0)
                s_.Append("/>");
            else
            {
                s_.Append(">");
                s_.Append(child_);
                s_.Append("</");
                s_.Append(name);
                s_.Append(">");
            }
            return s_.ToString();
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(idx);
            // The prefix is the UTF-8 byte count from GetBytes, not questionnaire_str.Length, so
            // "é" writes 2 and then two bytes, which is the count Read expects.
            byte[] questionnaire_str_xx = Encoding.UTF8.GetBytes(questionnaire_str);
            dest.Write(questionnaire_str_xx.Length);
            dest.Write(questionnaire_str_xx);
            byte[] answer_a_xx = Encoding.UTF8.GetBytes(answer_a);
            dest.Write(answer_a_xx.Length);
            dest.Write(answer_a_xx);
            byte[] answer_b_xx = Encoding.UTF8.GetBytes(answer_b);
            dest.Write(answer_b_xx.Length);
            dest.Write(answer_b_xx);
            byte[] answer_c_xx = Encoding.UTF8.GetBytes(answer_c);
            dest.Write(answer_c_xx.Length);
            dest.Write(answer_c_xx);
            byte[] answer_d_xx = Encoding.UTF8.GetBytes(answer_d);
            dest.Write(answer_d_xx.Length);
            dest.Write(answer_d_xx);
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
