/*
 * Holds an int code and a bool result. They are written in that fixed order to a BinaryWriter or a
 * DataStreamWriter, read back in the same order, and shown as a log line or an XML element.
 * FaceReq nests one of these as its optional reply.
 */
using Log;
using System;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;

namespace Protocol
{
	using global::System;
	using BindingFlags = System.Reflection.BindingFlags;
	using Debug = System.Diagnostics.Debug;
	using Enum = System.Enum;
	using MethodInfo = System.Reflection.MethodInfo;
	using StackFrame = System.Diagnostics.StackFrame;
	using StackTrace = System.Diagnostics.StackTrace;
	using StringBuffer = System.Text.StringBuilder;
	using Type = System.Type;

	public sealed class FaceRep : RushPacket
	{
		public FaceRep()
		{
		}

		/// <summary>
		/// Copies each field unless from is null or this same object, and returns this so calls can
		/// be chained.
		/// </summary>
		public FaceRep Copy(FaceRep from)
		{
			if (this != from && from != null) {
				code = from.code;
				res = from.res;
			}
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return code;
		}

		[Invar.InvarRule("bool", "1")]
		public bool GetRes()
		{
			return res;
		}

		/// <summary>
		/// This order must match Write: a four-byte code, then a one-byte bool. There is no length
		/// prefix or presence flag, so the caller must already know that a FaceRep follows.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			code = from_.ReadInt32();
			res = from_.ReadBoolean();
			return this;
		}

		/// <summary>
		/// Restores the same defaults the fields start with, code -1 and res false, so the object
		/// can be filled again.
		/// </summary>
		public FaceRep Reuse()
		{
			code = -1;
			res = false;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public FaceRep SetCode(int value)
		{
			code = value;
			return this;
		}

		[Invar.InvarRule("bool", "1")]
		public FaceRep SetRes(bool value)
		{
			res = value;
			return this;
		}

		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("{ ");
			buffer.Append(base.GetType().ToString());
			buffer.Append(", code:");
			buffer.Append(code.ToString());
			buffer.Append(", res:");
			buffer.Append(res.ToString());
			buffer.Append(" }");
			return buffer.ToString();
		}

		public string ToStringXml(string name)
		{
			StringBuilder all = new StringBuilder();
			StringBuilder att = new StringBuilder();
			StringBuilder cont = new StringBuilder();
			att.Append(" code=\"");
			att.Append(code.ToString());
			att.Append("\"");
			att.Append(" res=\"");
			att.Append(res.ToString());
			att.Append("\"");
			all.Append("<");
			all.Append(name);
			all.Append(att);
			// cont is never appended to in this class, so the output is always self-closing, for
			// example <rep code="0" res="True"/>.
			if (cont.Length == 0) {
				all.Append("/>");
			} else {
				all.Append(">");
				all.Append(cont);
				all.Append("</");
				all.Append(name);
				all.Append(">");
			}
			return all.ToString();
		}

		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(code);
			dest.Write(res);
			return this;
		}

		/// <summary>
		/// Mirrors the BinaryReader overload field for field, so all four Read and Write overloads
		/// must keep the same order.
		/// </summary>
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			code = from_.ReadInt32();
			res = from_.ReadBoolean();
			return this;
		}

		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(code);
			dest.Write(res);
			return this;
		}

        /// <summary>
        /// -1 is the unset value that Reuse also restores, while res starts false.
        /// </summary>
        private int code = -1;

		private bool res;
	}
}
