// Replacement for the ProudNet library: a message buffer, written at the end and read from ReadOffset (little-endian; strings as an int count of UTF-16 chars, then the chars).
using System;
using System.Text;

namespace Nettention.Proud
{
	public class Message
	{
		byte[] m_buf;
		int m_length;

		public bool SimplePacketMode;
		public int ReadOffset;

		public Message() { m_buf = new byte[64]; }

		/// <summary>Reads the bytes of a ByteArray field as a message of their own.</summary>
		public Message(ByteArray data) : this(data == null ? null : data.data) { }

		public Message(byte[] bytes)
		{
			m_buf = bytes == null ? new byte[0] : (byte[])bytes.Clone();
			m_length = m_buf.Length;
		}

		public int Length { get { return m_length; } }

		/// <summary>The written bytes, e.g. to send them as a ByteArray field.</summary>
		public ByteArray data { get { return new ByteArray(ToArray()); } }

		public byte[] ToArray()
		{
			byte[] r = new byte[m_length];
			Buffer.BlockCopy(m_buf, 0, r, 0, m_length);
			return r;
		}

		internal void Put(byte[] bytes, int count)
		{
			if (m_length + count > m_buf.Length)
				Array.Resize(ref m_buf, Math.Max(m_buf.Length * 2, m_length + count));
			Buffer.BlockCopy(bytes, 0, m_buf, m_length, count);
			m_length += count;
		}

		/// <summary>Takes count bytes at ReadOffset; false (offset unchanged) when fewer remain.</summary>
		bool Take(int count, out int at)
		{
			at = ReadOffset;
			if (count < 0 || ReadOffset + count > m_length)
				return false;
			ReadOffset += count;
			return true;
		}

		public void Write(byte v) { Put(new byte[] { v }, 1); }
		public void Write(sbyte v) { Write((byte)v); }
		public void Write(bool v) { Write((byte)(v ? 1 : 0)); }
		public void Write(short v) { Put(BitConverter.GetBytes(v), 2); }
		public void Write(ushort v) { Put(BitConverter.GetBytes(v), 2); }
		public void Write(int v) { Put(BitConverter.GetBytes(v), 4); }
		public void Write(uint v) { Put(BitConverter.GetBytes(v), 4); }
		public void Write(long v) { Put(BitConverter.GetBytes(v), 8); }
		public void Write(ulong v) { Put(BitConverter.GetBytes(v), 8); }
		public void Write(float v) { Put(BitConverter.GetBytes(v), 4); }
		public void Write(double v) { Put(BitConverter.GetBytes(v), 8); }
		public void Write(RmiID v) { Write((ushort)v); }
		public void Write(HostID v) { Write((int)v); }
		public void Write(System.Guid v) { Put(v.ToByteArray(), 16); }
		public void Write(Guid v) { Write(v == null ? System.Guid.Empty : v.value); }

		public void Write(string v)
		{
			byte[] b = Encoding.Unicode.GetBytes(v ?? string.Empty);
			Write(b.Length / 2);
			Put(b, b.Length);
		}

		public void Write(ByteArray v)
		{
			byte[] b = v == null ? new byte[0] : v.data;
			Write(b.Length);
			Put(b, b.Length);
		}

		public bool Read(out byte v) { int at; bool ok = Take(1, out at); v = ok ? m_buf[at] : (byte)0; return ok; }
		public bool Read(out sbyte v) { byte b; bool ok = Read(out b); v = (sbyte)b; return ok; }
		public bool Read(out bool v) { byte b; bool ok = Read(out b); v = b != 0; return ok; }
		public bool Read(out short v) { int at; bool ok = Take(2, out at); v = ok ? BitConverter.ToInt16(m_buf, at) : (short)0; return ok; }
		public bool Read(out ushort v) { int at; bool ok = Take(2, out at); v = ok ? BitConverter.ToUInt16(m_buf, at) : (ushort)0; return ok; }
		public bool Read(out int v) { int at; bool ok = Take(4, out at); v = ok ? BitConverter.ToInt32(m_buf, at) : 0; return ok; }
		public bool Read(out uint v) { int at; bool ok = Take(4, out at); v = ok ? BitConverter.ToUInt32(m_buf, at) : 0; return ok; }
		public bool Read(out long v) { int at; bool ok = Take(8, out at); v = ok ? BitConverter.ToInt64(m_buf, at) : 0; return ok; }
		public bool Read(out ulong v) { int at; bool ok = Take(8, out at); v = ok ? BitConverter.ToUInt64(m_buf, at) : 0; return ok; }
		public bool Read(out float v) { int at; bool ok = Take(4, out at); v = ok ? BitConverter.ToSingle(m_buf, at) : 0; return ok; }
		public bool Read(out double v) { int at; bool ok = Take(8, out at); v = ok ? BitConverter.ToDouble(m_buf, at) : 0; return ok; }
		public bool Read(out RmiID v) { ushort u; bool ok = Read(out u); v = (RmiID)u; return ok; }
		public bool Read(out HostID v) { int i; bool ok = Read(out i); v = (HostID)i; return ok; }

		public bool Read(out System.Guid v)
		{
			int at; bool ok = Take(16, out at);
			v = System.Guid.Empty;
			if (ok)
			{
				byte[] b = new byte[16];
				Buffer.BlockCopy(m_buf, at, b, 0, 16);
				v = new System.Guid(b);
			}
			return ok;
		}

		public bool Read(out Guid v) { System.Guid g; bool ok = Read(out g); v = new Guid(g); return ok; }

		/// <summary>A failed read leaves an empty string and the offset where it was.</summary>
		public bool Read(out string v)
		{
			int start = ReadOffset, count, at;
			v = string.Empty;
			if (!Read(out count) || !Take(count * 2, out at))
			{
				ReadOffset = start;
				return false;
			}
			v = Encoding.Unicode.GetString(m_buf, at, count * 2);
			return true;
		}

		public bool Read(out ByteArray v)
		{
			int start = ReadOffset, count, at;
			v = new ByteArray();
			if (!Read(out count) || !Take(count, out at))
			{
				ReadOffset = start;
				return false;
			}
			byte[] b = new byte[count];
			Buffer.BlockCopy(m_buf, at, b, 0, count);
			v = new ByteArray(b);
			return true;
		}
	}
}
