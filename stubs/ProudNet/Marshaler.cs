// Replacement for the ProudNet library: the static field writers and readers that generated proxies and stubs call (Epic.Marshaler derives from it).
namespace Nettention.Proud
{
	public class Marshaler
	{
		public static void Write(Message msg, bool v) { msg.Write(v); }
		public static void Write(Message msg, byte v) { msg.Write(v); }
		public static void Write(Message msg, sbyte v) { msg.Write(v); }
		public static void Write(Message msg, short v) { msg.Write(v); }
		public static void Write(Message msg, ushort v) { msg.Write(v); }
		public static void Write(Message msg, int v) { msg.Write(v); }
		public static void Write(Message msg, uint v) { msg.Write(v); }
		public static void Write(Message msg, long v) { msg.Write(v); }
		public static void Write(Message msg, ulong v) { msg.Write(v); }
		public static void Write(Message msg, float v) { msg.Write(v); }
		public static void Write(Message msg, double v) { msg.Write(v); }
		public static void Write(Message msg, string v) { msg.Write(v); }
		public static void Write(Message msg, ByteArray v) { msg.Write(v); }
		public static void Write(Message msg, HostID v) { msg.Write(v); }
		public static void Write(Message msg, RmiID v) { msg.Write(v); }
		public static void Write(Message msg, System.Guid v) { msg.Write(v); }

		public static bool Read(Message msg, out bool v) { return msg.Read(out v); }
		public static bool Read(Message msg, out byte v) { return msg.Read(out v); }
		public static bool Read(Message msg, out sbyte v) { return msg.Read(out v); }
		public static bool Read(Message msg, out short v) { return msg.Read(out v); }
		public static bool Read(Message msg, out ushort v) { return msg.Read(out v); }
		public static bool Read(Message msg, out int v) { return msg.Read(out v); }
		public static bool Read(Message msg, out uint v) { return msg.Read(out v); }
		public static bool Read(Message msg, out long v) { return msg.Read(out v); }
		public static bool Read(Message msg, out ulong v) { return msg.Read(out v); }
		public static bool Read(Message msg, out float v) { return msg.Read(out v); }
		public static bool Read(Message msg, out double v) { return msg.Read(out v); }
		public static bool Read(Message msg, out string v) { return msg.Read(out v); }
		public static bool Read(Message msg, out ByteArray v) { return msg.Read(out v); }
		public static bool Read(Message msg, out HostID v) { return msg.Read(out v); }
		public static bool Read(Message msg, out RmiID v) { return msg.Read(out v); }
		public static bool Read(Message msg, out System.Guid v) { return msg.Read(out v); }
	}
}
