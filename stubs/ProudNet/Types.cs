// Replacement for the ProudNet library: host and message ids, send contexts, error and connection types.
using System;

namespace Nettention.Proud
{
	public enum HostID : int { HostID_None = 0, HostID_Server = 1 }

	public enum RmiID : ushort { RmiID_None = 0 }

	public enum EncryptMode { EM_None, EM_Secure, EM_Fast }

	public enum CompressMode { CM_None }

	public enum MessageReliability { Reliable, Unreliable }

	public class RmiContext
	{
		public static readonly RmiContext ReliableSend = new RmiContext(MessageReliability.Reliable, EncryptMode.EM_None);
		public static readonly RmiContext UnreliableSend = new RmiContext(MessageReliability.Unreliable, EncryptMode.EM_None);
		public static readonly RmiContext SecureReliableSend = new RmiContext(MessageReliability.Reliable, EncryptMode.EM_Secure);
		public static readonly RmiContext FastEncryptedReliableSend = new RmiContext(MessageReliability.Reliable, EncryptMode.EM_Fast);

		public MessageReliability reliability;
		public HostID sentFrom = HostID.HostID_None;
		public bool relayed;
		public object hostTag;
		public EncryptMode encryptMode;
		public CompressMode compressMode;

		public RmiContext() { }

		public RmiContext(MessageReliability reliability, EncryptMode encryptMode)
		{
			this.reliability = reliability;
			this.encryptMode = encryptMode;
		}
	}

	/// <summary>Bytes carried inside a message as one field (length, then the bytes).</summary>
	public class ByteArray
	{
		public byte[] data;

		public ByteArray() { data = new byte[0]; }
		public ByteArray(byte[] bytes) { data = bytes ?? new byte[0]; }

		public int Count { get { return data.Length; } }
	}

	/// <summary>The protocol version both sides compare at join.</summary>
	public class Guid
	{
		public System.Guid value;

		public Guid() { }
		public Guid(System.Guid value) { this.value = value; }
		/// <summary>Takes the registry form "{0x...,0x...,0x...,{0x..,...}}" or any form System.Guid parses.</summary>
		public Guid(string text) { value = System.Guid.Parse(text); }

		public override bool Equals(object obj) { Guid g = obj as Guid; return g != null && g.value == value; }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return value.ToString(); }
	}

	public enum ErrorType
	{
		Ok = 0,
		ErrorType_Ok = 0,
		Unexpected,
		ServerConnectionFailure,
		ProtocolVersionMismatch,
		DisconnectFromRemote,
		DisconnectFromLocal,
		TCPConnectFailure,
	}

	public class ErrorInfo
	{
		public ErrorType errorType;
		public string comment = string.Empty;
		public HostID remote = HostID.HostID_None;

		public ErrorInfo() { }
		public ErrorInfo(ErrorType errorType, string comment) { this.errorType = errorType; this.comment = comment; }

		public override string ToString() { return errorType + ": " + comment; }
	}

	public class NetConnectionParam
	{
		public string serverIP = "127.0.0.1";
		public ushort serverPort;
		public Guid protocolVersion = new Guid();
		public bool enableAutoConnectionRecovery;
	}

	public class NamedAddrPort
	{
		public string addr;
		public ushort port;
	}

	public class RemoteOfflineEventArgs
	{
		public HostID remoteHostID = HostID.HostID_Server;
		public ErrorInfo errorInfo;
	}

	public class RemoteOnlineEventArgs
	{
		public HostID remoteHostID = HostID.HostID_Server;
	}

	public class ReceivedMessage
	{
		public HostID RemoteHostID;
		public Message ReadOnlyMessage;
		public bool IsRelayed;
		public EncryptMode EncryptMode;
		public CompressMode CompressMode;
	}

	public class BeforeRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
	}

	public class AfterRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
		public long elapsedTime;
	}

	public static class PreciseCurrentTime
	{
		static readonly System.Diagnostics.Stopwatch s_watch = System.Diagnostics.Stopwatch.StartNew();

		public static long GetTimeMs() { return s_watch.ElapsedMilliseconds; }
	}
}
