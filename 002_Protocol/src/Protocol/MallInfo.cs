/*
 * Packet carrying one 32-bit index, read from and written to binary streams as a single Int32,
 * with each transfer reported to the file logger, plus plain-text and XML renderings for display.
 * Instances are mutable and chainable: the setter, Copy and Reuse return the same object, and
 * Reuse restores the -1 value the constructor gives.
 */
using System;
using System.IO;
using System.Text;
using Invar;

namespace Protocol {
public sealed class MallInfo
            : RushPacket
{
    int  idx;

    public MallInfo()
      {
        this.idx = -1;
      }

    public MallInfo Copy(
        MallInfo from)
      {
        // Copying from itself or from null leaves idx unchanged.
        if (this != from && from != null) {
            this.idx = from.idx;
          }
        return (this);
      }

    [InvarRule("int32", "0")]
    public int GetIdx()
      {
        return (this.idx);
      }

    public override RushPacket Read(BinaryReader from_)
      {
        // Consumes exactly four bytes, the same single Int32 that Write emits, so both sides must
        // agree on field order.
        this.idx = from_.ReadInt32();
        WriteLogToFile.Instance.ReceiveMessage(this);
        return (this);
      }

    public MallInfo Reuse()
      {
        this.idx = -1;
        return (this);
      }

    [InvarRule("int32", "0")]
    public MallInfo SetIdx(
        int value)
      {
        this.idx = value;
        return (this);
      }

    public override String ToString()
      {
        StringBuilder buf = new StringBuilder();
        buf.Append("{ ");
        buf.Append(this.GetType().ToString());

        buf.Append(", idx:");
        buf.Append(this.idx.ToString());

        buf.Append(" }");
        return buf.ToString();
      }

    public String ToStringXml(
        String name)
      {
        StringBuilder buf = new StringBuilder();
        StringBuilder attrs = new StringBuilder();
        StringBuilder children = new StringBuilder();
        attrs.Append(" idx=\"");
        attrs.Append(this.idx.ToString());
        attrs.Append("\"");

        buf.Append("<");
        buf.Append(name);
        buf.Append(attrs);
        // children is never filled, so the output is always self-closing; for example, name "m"
        // with idx 5 gives <m idx="5"/>.
        if (children.Length == 0) {
            buf.Append("/>");
          } else {
            buf.Append(">");
            buf.Append(children);
            buf.Append("</");
            buf.Append(name);
            buf.Append(">");
          }
        return buf.ToString();
      }

    public override RushPacket Write(BinaryWriter dest)
      {
        dest.Write(this.idx);
        WriteLogToFile.Instance.SendMessage(this);
        return (this);
      }
  } // class MallInfo
} // namespace Protocol
