using System;
using System.Collections.Generic;
namespace EpicHeroS2C
{
	internal partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// The base RmiStub checks incoming message IDs against this list, so it must be the same
		/// table the server uses to number its messages. A message whose ID is missing from
		/// Common.RmiIDList never reaches any handler here, even if its delegate type is declared
		/// in Stub.2.cs.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }

		#region process received RMI.
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			if(remote==Nettention.Proud.HostID.HostID_None)
			{
				ShowUnknownHostIDWarning(remote);
			}

			Nettention.Proud.Message __msg = pa.ReadOnlyMessage;
			int __msg_orginal_offset = __msg.ReadOffset;
			Nettention.Proud.RmiID rmiID = Nettention.Proud.RmiID.RmiID_None;
			if(!__msg.Read(out rmiID))
			{
				__msg.ReadOffset = __msg_orginal_offset;
				return false;
			}

			switch(rmiID)
			{

			case Common.ReplySystemVersion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplySystemVersion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplySystemVersion, RmiName_ReplySystemVersion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySystemVersion;
						summary.rmiName = RmiName_ReplySystemVersion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySystemVersion(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySystemVersion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySystemVersion;
						summary.rmiName = RmiName_ReplySystemVersion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyError:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_NotifyError);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.NotifyError, RmiName_NotifyError, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyError;
						summary.rmiName = RmiName_NotifyError;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyError(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyError);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyError;
						summary.rmiName = RmiName_NotifyError;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyLogin:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					Byte LoginType;
					Nettention.Proud.Marshaler.Read(__msg, out LoginType);
					core.PostCheckReadMessage(__msg, RmiName_ReplyLogin);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Nick.ToString() + ",";
						str += LoginType.ToString() + ",";
						NotifyCallFromStub(Common.ReplyLogin, RmiName_ReplyLogin, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyLogin;
						summary.rmiName = RmiName_ReplyLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyLogin(remote, __rmiContext, Result, Nick, LoginType );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyLogin);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyLogin;
						summary.rmiName = RmiName_ReplyLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyGooglePlusLogin:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					Byte LoginType;
					Nettention.Proud.Marshaler.Read(__msg, out LoginType);
					core.PostCheckReadMessage(__msg, RmiName_ReplyGooglePlusLogin);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Nick.ToString() + ",";
						str += LoginType.ToString() + ",";
						NotifyCallFromStub(Common.ReplyGooglePlusLogin, RmiName_ReplyGooglePlusLogin, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyGooglePlusLogin;
						summary.rmiName = RmiName_ReplyGooglePlusLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyGooglePlusLogin(remote, __rmiContext, Result, Nick, LoginType );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyGooglePlusLogin);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyGooglePlusLogin;
						summary.rmiName = RmiName_ReplyGooglePlusLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyGuestLogin:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					String GuestNick;
					Nettention.Proud.Marshaler.Read(__msg, out GuestNick);
					Byte LoginType;
					Nettention.Proud.Marshaler.Read(__msg, out LoginType);
					core.PostCheckReadMessage(__msg, RmiName_ReplyGuestLogin);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += GuestNick.ToString() + ",";
						str += LoginType.ToString() + ",";
						NotifyCallFromStub(Common.ReplyGuestLogin, RmiName_ReplyGuestLogin, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyGuestLogin;
						summary.rmiName = RmiName_ReplyGuestLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyGuestLogin(remote, __rmiContext, Result, GuestNick, LoginType );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyGuestLogin);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyGuestLogin;
						summary.rmiName = RmiName_ReplyGuestLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUserNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					Byte LoginType;
					Nettention.Proud.Marshaler.Read(__msg, out LoginType);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUserNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Nick.ToString() + ",";
						str += LoginType.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUserNew, RmiName_ReplyUserNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUserNew;
						summary.rmiName = RmiName_ReplyUserNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUserNew(remote, __rmiContext, Result, Nick, LoginType );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUserNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUserNew;
						summary.rmiName = RmiName_ReplyUserNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUserNewGuest:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					String GuestNick;
					Nettention.Proud.Marshaler.Read(__msg, out GuestNick);
					Byte LoginType;
					Nettention.Proud.Marshaler.Read(__msg, out LoginType);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUserNewGuest);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += GuestNick.ToString() + ",";
						str += LoginType.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUserNewGuest, RmiName_ReplyUserNewGuest, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUserNewGuest;
						summary.rmiName = RmiName_ReplyUserNewGuest;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUserNewGuest(remote, __rmiContext, Result, GuestNick, LoginType );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUserNewGuest);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUserNewGuest;
						summary.rmiName = RmiName_ReplyUserNewGuest;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyCreateNick:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyCreateNick);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyCreateNick, RmiName_ReplyCreateNick, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyCreateNick;
						summary.rmiName = RmiName_ReplyCreateNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyCreateNick(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyCreateNick);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyCreateNick;
						summary.rmiName = RmiName_ReplyCreateNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyChangeNick:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyChangeNick);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyChangeNick, RmiName_ReplyChangeNick, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyChangeNick;
						summary.rmiName = RmiName_ReplyChangeNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyChangeNick(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyChangeNick);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyChangeNick;
						summary.rmiName = RmiName_ReplyChangeNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyChangeNickCheck:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Boolean CheckResult;
					Nettention.Proud.Marshaler.Read(__msg, out CheckResult);
					core.PostCheckReadMessage(__msg, RmiName_ReplyChangeNickCheck);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += CheckResult.ToString() + ",";
						NotifyCallFromStub(Common.ReplyChangeNickCheck, RmiName_ReplyChangeNickCheck, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyChangeNickCheck;
						summary.rmiName = RmiName_ReplyChangeNickCheck;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyChangeNickCheck(remote, __rmiContext, Result, CheckResult );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyChangeNickCheck);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyChangeNickCheck;
						summary.rmiName = RmiName_ReplyChangeNickCheck;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyAccountTransfer:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyAccountTransfer);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyAccountTransfer, RmiName_ReplyAccountTransfer, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyAccountTransfer;
						summary.rmiName = RmiName_ReplyAccountTransfer;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyAccountTransfer(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyAccountTransfer);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyAccountTransfer;
						summary.rmiName = RmiName_ReplyAccountTransfer;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyAccountTransferToGoogle:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Byte TransResult;
					Nettention.Proud.Marshaler.Read(__msg, out TransResult);
					core.PostCheckReadMessage(__msg, RmiName_ReplyAccountTransferToGoogle);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += TransResult.ToString() + ",";
						NotifyCallFromStub(Common.ReplyAccountTransferToGoogle, RmiName_ReplyAccountTransferToGoogle, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyAccountTransferToGoogle;
						summary.rmiName = RmiName_ReplyAccountTransferToGoogle;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyAccountTransferToGoogle(remote, __rmiContext, Result, TransResult );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyAccountTransferToGoogle);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyAccountTransferToGoogle;
						summary.rmiName = RmiName_ReplyAccountTransferToGoogle;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyGreetings:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyGreetings);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyGreetings, RmiName_ReplyGreetings, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyGreetings;
						summary.rmiName = RmiName_ReplyGreetings;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyGreetings(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyGreetings);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyGreetings;
						summary.rmiName = RmiName_ReplyGreetings;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUserBaseInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					AccountInfo BaseInfo;
					Epic.Marshaler.Read(__msg, out BaseInfo);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUserBaseInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += BaseInfo.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUserBaseInformation, RmiName_ReplyUserBaseInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUserBaseInformation;
						summary.rmiName = RmiName_ReplyUserBaseInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUserBaseInformation(remote, __rmiContext, Result, BaseInfo );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUserBaseInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUserBaseInformation;
						summary.rmiName = RmiName_ReplyUserBaseInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUserGetDailyCount:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					NetDailyInfoData DailyData;
					Epic.Marshaler.Read(__msg, out DailyData);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUserGetDailyCount);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += DailyData.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUserGetDailyCount, RmiName_ReplyUserGetDailyCount, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUserGetDailyCount;
						summary.rmiName = RmiName_ReplyUserGetDailyCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUserGetDailyCount(remote, __rmiContext, Result, DailyData );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUserGetDailyCount);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUserGetDailyCount;
						summary.rmiName = RmiName_ReplyUserGetDailyCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyVIPInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					NetVIPData VIPInfo;
					Epic.Marshaler.Read(__msg, out VIPInfo);
					core.PostCheckReadMessage(__msg, RmiName_ReplyVIPInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += VIPInfo.ToString() + ",";
						NotifyCallFromStub(Common.ReplyVIPInfomation, RmiName_ReplyVIPInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyVIPInfomation;
						summary.rmiName = RmiName_ReplyVIPInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyVIPInfomation(remote, __rmiContext, Result, VIPInfo );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyVIPInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyVIPInfomation;
						summary.rmiName = RmiName_ReplyVIPInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTutorialInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<Int32> vecClearList;
					Epic.Marshaler.Read(__msg, out vecClearList);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTutorialInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecClearList.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTutorialInfomation, RmiName_ReplyTutorialInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTutorialInfomation;
						summary.rmiName = RmiName_ReplyTutorialInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTutorialInfomation(remote, __rmiContext, Result, vecClearList );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTutorialInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTutorialInfomation;
						summary.rmiName = RmiName_ReplyTutorialInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTutorialClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTutorialClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTutorialClear, RmiName_ReplyTutorialClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTutorialClear;
						summary.rmiName = RmiName_ReplyTutorialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTutorialClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTutorialClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTutorialClear;
						summary.rmiName = RmiName_ReplyTutorialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTutorialStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTutorialStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTutorialStart, RmiName_ReplyTutorialStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTutorialStart;
						summary.rmiName = RmiName_ReplyTutorialStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTutorialStart(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTutorialStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTutorialStart;
						summary.rmiName = RmiName_ReplyTutorialStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTutorialDraw:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTutorialDraw);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTutorialDraw, RmiName_ReplyTutorialDraw, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTutorialDraw;
						summary.rmiName = RmiName_ReplyTutorialDraw;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTutorialDraw(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTutorialDraw);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTutorialDraw;
						summary.rmiName = RmiName_ReplyTutorialDraw;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTutorialSkip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTutorialSkip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTutorialSkip, RmiName_ReplyTutorialSkip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTutorialSkip;
						summary.rmiName = RmiName_ReplyTutorialSkip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTutorialSkip(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTutorialSkip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTutorialSkip;
						summary.rmiName = RmiName_ReplyTutorialSkip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTeamInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<TeamInfo> vecTeam;
					Epic.Marshaler.Read(__msg, out vecTeam);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTeamInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecTeam.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTeamInformation, RmiName_ReplyTeamInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTeamInformation;
						summary.rmiName = RmiName_ReplyTeamInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTeamInformation(remote, __rmiContext, Result, vecTeam );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTeamInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTeamInformation;
						summary.rmiName = RmiName_ReplyTeamInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTeamHeroChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					TeamInfo Team;
					Epic.Marshaler.Read(__msg, out Team);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTeamHeroChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Team.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTeamHeroChange, RmiName_ReplyTeamHeroChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTeamHeroChange;
						summary.rmiName = RmiName_ReplyTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTeamHeroChange(remote, __rmiContext, Result, Team );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTeamHeroChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTeamHeroChange;
						summary.rmiName = RmiName_ReplyTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTeamTransformerChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					TeamInfo Team;
					Epic.Marshaler.Read(__msg, out Team);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTeamTransformerChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Team.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTeamTransformerChange, RmiName_ReplyTeamTransformerChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTeamTransformerChange;
						summary.rmiName = RmiName_ReplyTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTeamTransformerChange(remote, __rmiContext, Result, Team );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTeamTransformerChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTeamTransformerChange;
						summary.rmiName = RmiName_ReplyTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTeamMercenaryChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					TeamInfo Team;
					Epic.Marshaler.Read(__msg, out Team);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTeamMercenaryChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Team.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTeamMercenaryChange, RmiName_ReplyTeamMercenaryChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTeamMercenaryChange;
						summary.rmiName = RmiName_ReplyTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTeamMercenaryChange(remote, __rmiContext, Result, Team );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTeamMercenaryChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTeamMercenaryChange;
						summary.rmiName = RmiName_ReplyTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyEquipMercenaryForTeamBuff:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					TeamInfo Team;
					Epic.Marshaler.Read(__msg, out Team);
					core.PostCheckReadMessage(__msg, RmiName_ReplyEquipMercenaryForTeamBuff);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Team.ToString() + ",";
						NotifyCallFromStub(Common.ReplyEquipMercenaryForTeamBuff, RmiName_ReplyEquipMercenaryForTeamBuff, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyEquipMercenaryForTeamBuff;
						summary.rmiName = RmiName_ReplyEquipMercenaryForTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyEquipMercenaryForTeamBuff(remote, __rmiContext, Result, Team );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyEquipMercenaryForTeamBuff);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyEquipMercenaryForTeamBuff;
						summary.rmiName = RmiName_ReplyEquipMercenaryForTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPVPTeamHeroChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPVPTeamHeroChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPVPTeamHeroChange, RmiName_ReplyPVPTeamHeroChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPVPTeamHeroChange;
						summary.rmiName = RmiName_ReplyPVPTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPVPTeamHeroChange(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPVPTeamHeroChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPVPTeamHeroChange;
						summary.rmiName = RmiName_ReplyPVPTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPVPTeamTransformerChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					TeamInfo Team;
					Epic.Marshaler.Read(__msg, out Team);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPVPTeamTransformerChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Team.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPVPTeamTransformerChange, RmiName_ReplyPVPTeamTransformerChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPVPTeamTransformerChange;
						summary.rmiName = RmiName_ReplyPVPTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPVPTeamTransformerChange(remote, __rmiContext, Result, Team );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPVPTeamTransformerChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPVPTeamTransformerChange;
						summary.rmiName = RmiName_ReplyPVPTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPVPTeamMercenaryChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					TeamInfo Team;
					Epic.Marshaler.Read(__msg, out Team);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPVPTeamMercenaryChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Team.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPVPTeamMercenaryChange, RmiName_ReplyPVPTeamMercenaryChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPVPTeamMercenaryChange;
						summary.rmiName = RmiName_ReplyPVPTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPVPTeamMercenaryChange(remote, __rmiContext, Result, Team );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPVPTeamMercenaryChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPVPTeamMercenaryChange;
						summary.rmiName = RmiName_ReplyPVPTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyEquipMercenaryForPVPTeamBuff:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					TeamInfo Team;
					Epic.Marshaler.Read(__msg, out Team);
					core.PostCheckReadMessage(__msg, RmiName_ReplyEquipMercenaryForPVPTeamBuff);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Team.ToString() + ",";
						NotifyCallFromStub(Common.ReplyEquipMercenaryForPVPTeamBuff, RmiName_ReplyEquipMercenaryForPVPTeamBuff, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyEquipMercenaryForPVPTeamBuff;
						summary.rmiName = RmiName_ReplyEquipMercenaryForPVPTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyEquipMercenaryForPVPTeamBuff(remote, __rmiContext, Result, Team );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyEquipMercenaryForPVPTeamBuff);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyEquipMercenaryForPVPTeamBuff;
						summary.rmiName = RmiName_ReplyEquipMercenaryForPVPTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTeamBuffSlotOpen:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTeamBuffSlotOpen);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTeamBuffSlotOpen, RmiName_ReplyTeamBuffSlotOpen, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTeamBuffSlotOpen;
						summary.rmiName = RmiName_ReplyTeamBuffSlotOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTeamBuffSlotOpen(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTeamBuffSlotOpen);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTeamBuffSlotOpen;
						summary.rmiName = RmiName_ReplyTeamBuffSlotOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					ItemInfo NewItem;
					Epic.Marshaler.Read(__msg, out NewItem);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += NewItem.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemNew, RmiName_ReplyItemNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemNew;
						summary.rmiName = RmiName_ReplyItemNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemNew(remote, __rmiContext, Result, NewItem );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemNew;
						summary.rmiName = RmiName_ReplyItemNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<ItemInfo> vecItems;
					Epic.Marshaler.Read(__msg, out vecItems);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecItems.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemInformation, RmiName_ReplyItemInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemInformation;
						summary.rmiName = RmiName_ReplyItemInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemInformation(remote, __rmiContext, Result, vecItems );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemInformation;
						summary.rmiName = RmiName_ReplyItemInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemBuy:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					ItemInfo NewItem;
					Epic.Marshaler.Read(__msg, out NewItem);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemBuy);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += NewItem.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemBuy, RmiName_ReplyItemBuy, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemBuy;
						summary.rmiName = RmiName_ReplyItemBuy;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemBuy(remote, __rmiContext, Result, NewItem );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemBuy);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemBuy;
						summary.rmiName = RmiName_ReplyItemBuy;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemCompound:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemCompound);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemCompound, RmiName_ReplyItemCompound, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemCompound;
						summary.rmiName = RmiName_ReplyItemCompound;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemCompound(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemCompound);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemCompound;
						summary.rmiName = RmiName_ReplyItemCompound;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemDecomposition:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemDecomposition);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemDecomposition, RmiName_ReplyItemDecomposition, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemDecomposition;
						summary.rmiName = RmiName_ReplyItemDecomposition;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemDecomposition(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemDecomposition);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemDecomposition;
						summary.rmiName = RmiName_ReplyItemDecomposition;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemSell:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemSell);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemSell, RmiName_ReplyItemSell, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemSell;
						summary.rmiName = RmiName_ReplyItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemSell(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemSell);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemSell;
						summary.rmiName = RmiName_ReplyItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySelectedItemSell:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySelectedItemSell);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySelectedItemSell, RmiName_ReplySelectedItemSell, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySelectedItemSell;
						summary.rmiName = RmiName_ReplySelectedItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySelectedItemSell(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySelectedItemSell);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySelectedItemSell;
						summary.rmiName = RmiName_ReplySelectedItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemLevelUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemLevelUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemLevelUp, RmiName_ReplyItemLevelUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemLevelUp;
						summary.rmiName = RmiName_ReplyItemLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemLevelUp(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemLevelUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemLevelUp;
						summary.rmiName = RmiName_ReplyItemLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemEnchantUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemEnchantUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemEnchantUp, RmiName_ReplyItemEnchantUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemEnchantUp;
						summary.rmiName = RmiName_ReplyItemEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemEnchantUp(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemEnchantUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemEnchantUp;
						summary.rmiName = RmiName_ReplyItemEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemUseExpPotion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemUseExpPotion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemUseExpPotion, RmiName_ReplyItemUseExpPotion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemUseExpPotion;
						summary.rmiName = RmiName_ReplyItemUseExpPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemUseExpPotion(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemUseExpPotion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemUseExpPotion;
						summary.rmiName = RmiName_ReplyItemUseExpPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemUseUseHPPotion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemUseUseHPPotion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemUseUseHPPotion, RmiName_ReplyItemUseUseHPPotion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemUseUseHPPotion;
						summary.rmiName = RmiName_ReplyItemUseUseHPPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemUseUseHPPotion(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemUseUseHPPotion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemUseUseHPPotion;
						summary.rmiName = RmiName_ReplyItemUseUseHPPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUseDrawTicket:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUseDrawTicket);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUseDrawTicket, RmiName_ReplyUseDrawTicket, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUseDrawTicket;
						summary.rmiName = RmiName_ReplyUseDrawTicket;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUseDrawTicket(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUseDrawTicket);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUseDrawTicket;
						summary.rmiName = RmiName_ReplyUseDrawTicket;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUsePackageItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUsePackageItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUsePackageItem, RmiName_ReplyUsePackageItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUsePackageItem;
						summary.rmiName = RmiName_ReplyUsePackageItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUsePackageItem(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUsePackageItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUsePackageItem;
						summary.rmiName = RmiName_ReplyUsePackageItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyHeroNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Int32 TotalCash;
					Nettention.Proud.Marshaler.Read(__msg, out TotalCash);
					List<HeroInfo> Packet;
					Epic.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyHeroNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += TotalCash.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyHeroNew, RmiName_ReplyHeroNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyHeroNew;
						summary.rmiName = RmiName_ReplyHeroNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyHeroNew(remote, __rmiContext, Result, TotalCash, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyHeroNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyHeroNew;
						summary.rmiName = RmiName_ReplyHeroNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyHeroInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<HeroInfo> Packet;
					Epic.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyHeroInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyHeroInformation, RmiName_ReplyHeroInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyHeroInformation;
						summary.rmiName = RmiName_ReplyHeroInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyHeroInformation(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyHeroInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyHeroInformation;
						summary.rmiName = RmiName_ReplyHeroInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyHeroEquip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyHeroEquip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyHeroEquip, RmiName_ReplyHeroEquip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyHeroEquip;
						summary.rmiName = RmiName_ReplyHeroEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyHeroEquip(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyHeroEquip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyHeroEquip;
						summary.rmiName = RmiName_ReplyHeroEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenaryNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenaryNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenaryNew, RmiName_ReplyMercenaryNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenaryNew;
						summary.rmiName = RmiName_ReplyMercenaryNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenaryNew(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenaryNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenaryNew;
						summary.rmiName = RmiName_ReplyMercenaryNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenaryInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<MercenaryInfo> vecMercenarys;
					Epic.Marshaler.Read(__msg, out vecMercenarys);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenaryInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecMercenarys.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenaryInformation, RmiName_ReplyMercenaryInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenaryInformation;
						summary.rmiName = RmiName_ReplyMercenaryInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenaryInformation(remote, __rmiContext, Result, vecMercenarys );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenaryInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenaryInformation;
						summary.rmiName = RmiName_ReplyMercenaryInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenaryEquip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenaryEquip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenaryEquip, RmiName_ReplyMercenaryEquip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenaryEquip;
						summary.rmiName = RmiName_ReplyMercenaryEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenaryEquip(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenaryEquip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenaryEquip;
						summary.rmiName = RmiName_ReplyMercenaryEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenaryEnchantUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenaryEnchantUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenaryEnchantUp, RmiName_ReplyMercenaryEnchantUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenaryEnchantUp;
						summary.rmiName = RmiName_ReplyMercenaryEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenaryEnchantUp(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenaryEnchantUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenaryEnchantUp;
						summary.rmiName = RmiName_ReplyMercenaryEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenaryGradeUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenaryGradeUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenaryGradeUp, RmiName_ReplyMercenaryGradeUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenaryGradeUp;
						summary.rmiName = RmiName_ReplyMercenaryGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenaryGradeUp(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenaryGradeUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenaryGradeUp;
						summary.rmiName = RmiName_ReplyMercenaryGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenaryFusion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenaryFusion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenaryFusion, RmiName_ReplyMercenaryFusion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenaryFusion;
						summary.rmiName = RmiName_ReplyMercenaryFusion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenaryFusion(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenaryFusion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenaryFusion;
						summary.rmiName = RmiName_ReplyMercenaryFusion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenarySell:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenarySell);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenarySell, RmiName_ReplyMercenarySell, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenarySell;
						summary.rmiName = RmiName_ReplyMercenarySell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenarySell(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenarySell);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenarySell;
						summary.rmiName = RmiName_ReplyMercenarySell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTransNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTransNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTransNew, RmiName_ReplyTransNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTransNew;
						summary.rmiName = RmiName_ReplyTransNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTransNew(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTransNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTransNew;
						summary.rmiName = RmiName_ReplyTransNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTransInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<TransformerInfo> vecTrans;
					Epic.Marshaler.Read(__msg, out vecTrans);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTransInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecTrans.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTransInformation, RmiName_ReplyTransInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTransInformation;
						summary.rmiName = RmiName_ReplyTransInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTransInformation(remote, __rmiContext, Result, vecTrans );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTransInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTransInformation;
						summary.rmiName = RmiName_ReplyTransInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTransEnchantUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTransEnchantUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTransEnchantUp, RmiName_ReplyTransEnchantUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTransEnchantUp;
						summary.rmiName = RmiName_ReplyTransEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTransEnchantUp(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTransEnchantUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTransEnchantUp;
						summary.rmiName = RmiName_ReplyTransEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyTransGradeUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyTransGradeUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyTransGradeUp, RmiName_ReplyTransGradeUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTransGradeUp;
						summary.rmiName = RmiName_ReplyTransGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyTransGradeUp(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTransGradeUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTransGradeUp;
						summary.rmiName = RmiName_ReplyTransGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyShopNormalGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyShopNormalGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyShopNormalGetList, RmiName_ReplyShopNormalGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyShopNormalGetList;
						summary.rmiName = RmiName_ReplyShopNormalGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyShopNormalGetList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyShopNormalGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyShopNormalGetList;
						summary.rmiName = RmiName_ReplyShopNormalGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyShopNormalBuyItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyShopNormalBuyItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyShopNormalBuyItem, RmiName_ReplyShopNormalBuyItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyShopNormalBuyItem;
						summary.rmiName = RmiName_ReplyShopNormalBuyItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyShopNormalBuyItem(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyShopNormalBuyItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyShopNormalBuyItem;
						summary.rmiName = RmiName_ReplyShopNormalBuyItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyShopNormalRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyShopNormalRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyShopNormalRefreshList_CASH, RmiName_ReplyShopNormalRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyShopNormalRefreshList_CASH;
						summary.rmiName = RmiName_ReplyShopNormalRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyShopNormalRefreshList_CASH(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyShopNormalRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyShopNormalRefreshList_CASH;
						summary.rmiName = RmiName_ReplyShopNormalRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawHeroItemFreeTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Int32 RemainTime;
					Nettention.Proud.Marshaler.Read(__msg, out RemainTime);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawHeroItemFreeTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += RemainTime.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawHeroItemFreeTime, RmiName_ReplyDrawHeroItemFreeTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawHeroItemFreeTime;
						summary.rmiName = RmiName_ReplyDrawHeroItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawHeroItemFreeTime(remote, __rmiContext, Result, RemainTime );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawHeroItemFreeTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawHeroItemFreeTime;
						summary.rmiName = RmiName_ReplyDrawHeroItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawMercenaryItemFreeTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Int32 RemainTime;
					Nettention.Proud.Marshaler.Read(__msg, out RemainTime);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawMercenaryItemFreeTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += RemainTime.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawMercenaryItemFreeTime, RmiName_ReplyDrawMercenaryItemFreeTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryItemFreeTime;
						summary.rmiName = RmiName_ReplyDrawMercenaryItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawMercenaryItemFreeTime(remote, __rmiContext, Result, RemainTime );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawMercenaryItemFreeTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryItemFreeTime;
						summary.rmiName = RmiName_ReplyDrawMercenaryItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawFreeHeroItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawFreeHeroItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawFreeHeroItem, RmiName_ReplyDrawFreeHeroItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawFreeHeroItem;
						summary.rmiName = RmiName_ReplyDrawFreeHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawFreeHeroItem(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawFreeHeroItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawFreeHeroItem;
						summary.rmiName = RmiName_ReplyDrawFreeHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawHeroItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawHeroItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawHeroItem, RmiName_ReplyDrawHeroItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawHeroItem;
						summary.rmiName = RmiName_ReplyDrawHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawHeroItem(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawHeroItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawHeroItem;
						summary.rmiName = RmiName_ReplyDrawHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawFreeMercenaryItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawFreeMercenaryItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawFreeMercenaryItem, RmiName_ReplyDrawFreeMercenaryItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawFreeMercenaryItem;
						summary.rmiName = RmiName_ReplyDrawFreeMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawFreeMercenaryItem(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawFreeMercenaryItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawFreeMercenaryItem;
						summary.rmiName = RmiName_ReplyDrawFreeMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawMercenaryItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawMercenaryItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawMercenaryItem, RmiName_ReplyDrawMercenaryItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryItem;
						summary.rmiName = RmiName_ReplyDrawMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawMercenaryItem(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawMercenaryItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryItem;
						summary.rmiName = RmiName_ReplyDrawMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawMercenaryGetFreeTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Int32 RemainTime;
					Nettention.Proud.Marshaler.Read(__msg, out RemainTime);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawMercenaryGetFreeTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += RemainTime.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawMercenaryGetFreeTime, RmiName_ReplyDrawMercenaryGetFreeTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryGetFreeTime;
						summary.rmiName = RmiName_ReplyDrawMercenaryGetFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawMercenaryGetFreeTime(remote, __rmiContext, Result, RemainTime );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawMercenaryGetFreeTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryGetFreeTime;
						summary.rmiName = RmiName_ReplyDrawMercenaryGetFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawFreeMercenary:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawFreeMercenary);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawFreeMercenary, RmiName_ReplyDrawFreeMercenary, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawFreeMercenary;
						summary.rmiName = RmiName_ReplyDrawFreeMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawFreeMercenary(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawFreeMercenary);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawFreeMercenary;
						summary.rmiName = RmiName_ReplyDrawFreeMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawMercenary:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawMercenary);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawMercenary, RmiName_ReplyDrawMercenary, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenary;
						summary.rmiName = RmiName_ReplyDrawMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawMercenary(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawMercenary);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenary;
						summary.rmiName = RmiName_ReplyDrawMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDrawMercenaryVIP:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDrawMercenaryVIP);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDrawMercenaryVIP, RmiName_ReplyDrawMercenaryVIP, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryVIP;
						summary.rmiName = RmiName_ReplyDrawMercenaryVIP;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDrawMercenaryVIP(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDrawMercenaryVIP);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDrawMercenaryVIP;
						summary.rmiName = RmiName_ReplyDrawMercenaryVIP;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyStagePlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyStagePlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyStagePlayStart, RmiName_ReplyStagePlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyStagePlayStart;
						summary.rmiName = RmiName_ReplyStagePlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyStagePlayStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyStagePlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyStagePlayStart;
						summary.rmiName = RmiName_ReplyStagePlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyStageGetSave:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyStageGetSave);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyStageGetSave, RmiName_ReplyStageGetSave, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyStageGetSave;
						summary.rmiName = RmiName_ReplyStageGetSave;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyStageGetSave(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyStageGetSave);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyStageGetSave;
						summary.rmiName = RmiName_ReplyStageGetSave;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyStageUseTreasure:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyStageUseTreasure);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyStageUseTreasure, RmiName_ReplyStageUseTreasure, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyStageUseTreasure;
						summary.rmiName = RmiName_ReplyStageUseTreasure;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyStageUseTreasure(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyStageUseTreasure);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyStageUseTreasure;
						summary.rmiName = RmiName_ReplyStageUseTreasure;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyStageClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyStageClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyStageClear, RmiName_ReplyStageClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyStageClear;
						summary.rmiName = RmiName_ReplyStageClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyStageClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyStageClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyStageClear;
						summary.rmiName = RmiName_ReplyStageClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyStageClearFastAuto:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyStageClearFastAuto);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyStageClearFastAuto, RmiName_ReplyStageClearFastAuto, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyStageClearFastAuto;
						summary.rmiName = RmiName_ReplyStageClearFastAuto;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyStageClearFastAuto(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyStageClearFastAuto);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyStageClearFastAuto;
						summary.rmiName = RmiName_ReplyStageClearFastAuto;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyStageClearCheat:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyStageClearCheat);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyStageClearCheat, RmiName_ReplyStageClearCheat, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyStageClearCheat;
						summary.rmiName = RmiName_ReplyStageClearCheat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyStageClearCheat(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyStageClearCheat);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyStageClearCheat;
						summary.rmiName = RmiName_ReplyStageClearCheat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyStageClearFastAutoFiveTimes:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyStageClearFastAutoFiveTimes);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyStageClearFastAutoFiveTimes, RmiName_ReplyStageClearFastAutoFiveTimes, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyStageClearFastAutoFiveTimes;
						summary.rmiName = RmiName_ReplyStageClearFastAutoFiveTimes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyStageClearFastAutoFiveTimes(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyStageClearFastAutoFiveTimes);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyStageClearFastAutoFiveTimes;
						summary.rmiName = RmiName_ReplyStageClearFastAutoFiveTimes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyRandomMonsterReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyRandomMonsterReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyRandomMonsterReward, RmiName_ReplyRandomMonsterReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyRandomMonsterReward;
						summary.rmiName = RmiName_ReplyRandomMonsterReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyRandomMonsterReward(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyRandomMonsterReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyRandomMonsterReward;
						summary.rmiName = RmiName_ReplyRandomMonsterReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyHeroRevive:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyHeroRevive);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyHeroRevive, RmiName_ReplyHeroRevive, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyHeroRevive;
						summary.rmiName = RmiName_ReplyHeroRevive;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyHeroRevive(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyHeroRevive);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyHeroRevive;
						summary.rmiName = RmiName_ReplyHeroRevive;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPvpMyRecord:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPvpMyRecord);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPvpMyRecord, RmiName_ReplyPvpMyRecord, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPvpMyRecord;
						summary.rmiName = RmiName_ReplyPvpMyRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPvpMyRecord(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPvpMyRecord);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPvpMyRecord;
						summary.rmiName = RmiName_ReplyPvpMyRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPvpRankList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPvpRankList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPvpRankList, RmiName_ReplyPvpRankList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPvpRankList;
						summary.rmiName = RmiName_ReplyPvpRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPvpRankList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPvpRankList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPvpRankList;
						summary.rmiName = RmiName_ReplyPvpRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPvp4List:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPvp4List);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPvp4List, RmiName_ReplyPvp4List, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPvp4List;
						summary.rmiName = RmiName_ReplyPvp4List;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPvp4List(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPvp4List);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPvp4List;
						summary.rmiName = RmiName_ReplyPvp4List;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPVPPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPVPPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPVPPlayStart, RmiName_ReplyPVPPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPVPPlayStart;
						summary.rmiName = RmiName_ReplyPVPPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPVPPlayStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPVPPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPVPPlayStart;
						summary.rmiName = RmiName_ReplyPVPPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPvpSendResult:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPvpSendResult);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPvpSendResult, RmiName_ReplyPvpSendResult, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPvpSendResult;
						summary.rmiName = RmiName_ReplyPvpSendResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPvpSendResult(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPvpSendResult);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPvpSendResult;
						summary.rmiName = RmiName_ReplyPvpSendResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPvpRankReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPvpRankReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPvpRankReward, RmiName_ReplyPvpRankReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPvpRankReward;
						summary.rmiName = RmiName_ReplyPvpRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPvpRankReward(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPvpRankReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPvpRankReward;
						summary.rmiName = RmiName_ReplyPvpRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyPvpOpen:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Boolean bOpen;
					Nettention.Proud.Marshaler.Read(__msg, out bOpen);
					core.PostCheckReadMessage(__msg, RmiName_NotifyPvpOpen);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += bOpen.ToString() + ",";
						NotifyCallFromStub(Common.NotifyPvpOpen, RmiName_NotifyPvpOpen, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyPvpOpen;
						summary.rmiName = RmiName_NotifyPvpOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyPvpOpen(remote, __rmiContext, bOpen );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyPvpOpen);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyPvpOpen;
						summary.rmiName = RmiName_NotifyPvpOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPvpTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPvpTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPvpTime, RmiName_ReplyPvpTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPvpTime;
						summary.rmiName = RmiName_ReplyPvpTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPvpTime(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPvpTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPvpTime;
						summary.rmiName = RmiName_ReplyPvpTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySpecialPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySpecialPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySpecialPlayStart, RmiName_ReplySpecialPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySpecialPlayStart;
						summary.rmiName = RmiName_ReplySpecialPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySpecialPlayStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySpecialPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySpecialPlayStart;
						summary.rmiName = RmiName_ReplySpecialPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySpecialClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySpecialClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySpecialClear, RmiName_ReplySpecialClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySpecialClear;
						summary.rmiName = RmiName_ReplySpecialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySpecialClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySpecialClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySpecialClear;
						summary.rmiName = RmiName_ReplySpecialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDailyPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDailyPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDailyPlayStart, RmiName_ReplyDailyPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDailyPlayStart;
						summary.rmiName = RmiName_ReplyDailyPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDailyPlayStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDailyPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDailyPlayStart;
						summary.rmiName = RmiName_ReplyDailyPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDailyClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDailyClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDailyClear, RmiName_ReplyDailyClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDailyClear;
						summary.rmiName = RmiName_ReplyDailyClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDailyClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDailyClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDailyClear;
						summary.rmiName = RmiName_ReplyDailyClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyInfinityPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyInfinityPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyInfinityPlayStart, RmiName_ReplyInfinityPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyInfinityPlayStart;
						summary.rmiName = RmiName_ReplyInfinityPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyInfinityPlayStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyInfinityPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyInfinityPlayStart;
						summary.rmiName = RmiName_ReplyInfinityPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyInfinityClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyInfinityClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyInfinityClear, RmiName_ReplyInfinityClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyInfinityClear;
						summary.rmiName = RmiName_ReplyInfinityClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyInfinityClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyInfinityClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyInfinityClear;
						summary.rmiName = RmiName_ReplyInfinityClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyInfinityInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyInfinityInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyInfinityInfo, RmiName_ReplyInfinityInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyInfinityInfo;
						summary.rmiName = RmiName_ReplyInfinityInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyInfinityInfo(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyInfinityInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyInfinityInfo;
						summary.rmiName = RmiName_ReplyInfinityInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyInfinityPointRewardInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyInfinityPointRewardInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyInfinityPointRewardInfo, RmiName_ReplyInfinityPointRewardInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyInfinityPointRewardInfo;
						summary.rmiName = RmiName_ReplyInfinityPointRewardInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyInfinityPointRewardInfo(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyInfinityPointRewardInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyInfinityPointRewardInfo;
						summary.rmiName = RmiName_ReplyInfinityPointRewardInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyInfinityPointRewardGet:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyInfinityPointRewardGet);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyInfinityPointRewardGet, RmiName_ReplyInfinityPointRewardGet, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyInfinityPointRewardGet;
						summary.rmiName = RmiName_ReplyInfinityPointRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyInfinityPointRewardGet(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyInfinityPointRewardGet);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyInfinityPointRewardGet;
						summary.rmiName = RmiName_ReplyInfinityPointRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyInfinityRankRewardGet:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyInfinityRankRewardGet);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyInfinityRankRewardGet, RmiName_ReplyInfinityRankRewardGet, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyInfinityRankRewardGet;
						summary.rmiName = RmiName_ReplyInfinityRankRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyInfinityRankRewardGet(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyInfinityRankRewardGet);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyInfinityRankRewardGet;
						summary.rmiName = RmiName_ReplyInfinityRankRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyInfinityRankList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyInfinityRankList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyInfinityRankList, RmiName_ReplyInfinityRankList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyInfinityRankList;
						summary.rmiName = RmiName_ReplyInfinityRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyInfinityRankList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyInfinityRankList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyInfinityRankList;
						summary.rmiName = RmiName_ReplyInfinityRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySpecialLowStageEnterClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySpecialLowStageEnterClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySpecialLowStageEnterClear, RmiName_ReplySpecialLowStageEnterClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySpecialLowStageEnterClear;
						summary.rmiName = RmiName_ReplySpecialLowStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySpecialLowStageEnterClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySpecialLowStageEnterClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySpecialLowStageEnterClear;
						summary.rmiName = RmiName_ReplySpecialLowStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySpecialHighStageEnterClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySpecialHighStageEnterClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySpecialHighStageEnterClear, RmiName_ReplySpecialHighStageEnterClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySpecialHighStageEnterClear;
						summary.rmiName = RmiName_ReplySpecialHighStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySpecialHighStageEnterClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySpecialHighStageEnterClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySpecialHighStageEnterClear;
						summary.rmiName = RmiName_ReplySpecialHighStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyDailyStageEnterClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyDailyStageEnterClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyDailyStageEnterClear, RmiName_ReplyDailyStageEnterClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyDailyStageEnterClear;
						summary.rmiName = RmiName_ReplyDailyStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyDailyStageEnterClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyDailyStageEnterClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyDailyStageEnterClear;
						summary.rmiName = RmiName_ReplyDailyStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopMahonGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopMahonGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopMahonGetList, RmiName_ReplyExShopMahonGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopMahonGetList;
						summary.rmiName = RmiName_ReplyExShopMahonGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopMahonGetList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopMahonGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopMahonGetList;
						summary.rmiName = RmiName_ReplyExShopMahonGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopMahonRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopMahonRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopMahonRefreshList_CASH, RmiName_ReplyExShopMahonRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopMahonRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopMahonRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopMahonRefreshList_CASH(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopMahonRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopMahonRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopMahonRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopMahonChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopMahonChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopMahonChange, RmiName_ReplyExShopMahonChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopMahonChange;
						summary.rmiName = RmiName_ReplyExShopMahonChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopMahonChange(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopMahonChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopMahonChange;
						summary.rmiName = RmiName_ReplyExShopMahonChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExMahon:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExMahon);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExMahon, RmiName_ReplyExMahon, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExMahon;
						summary.rmiName = RmiName_ReplyExMahon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExMahon(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExMahon);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExMahon;
						summary.rmiName = RmiName_ReplyExMahon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopItemGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopItemGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopItemGetList, RmiName_ReplyExShopItemGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopItemGetList;
						summary.rmiName = RmiName_ReplyExShopItemGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopItemGetList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopItemGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopItemGetList;
						summary.rmiName = RmiName_ReplyExShopItemGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopItemRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopItemRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopItemRefreshList_CASH, RmiName_ReplyExShopItemRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopItemRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopItemRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopItemRefreshList_CASH(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopItemRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopItemRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopItemRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopItemChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopItemChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopItemChange, RmiName_ReplyExShopItemChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopItemChange;
						summary.rmiName = RmiName_ReplyExShopItemChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopItemChange(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopItemChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopItemChange;
						summary.rmiName = RmiName_ReplyExShopItemChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopStadiumGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopStadiumGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopStadiumGetList, RmiName_ReplyExShopStadiumGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopStadiumGetList;
						summary.rmiName = RmiName_ReplyExShopStadiumGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopStadiumGetList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopStadiumGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopStadiumGetList;
						summary.rmiName = RmiName_ReplyExShopStadiumGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopStadiumRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopStadiumRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopStadiumRefreshList_CASH, RmiName_ReplyExShopStadiumRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopStadiumRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopStadiumRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopStadiumRefreshList_CASH(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopStadiumRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopStadiumRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopStadiumRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopStadiumChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopStadiumChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopStadiumChange, RmiName_ReplyExShopStadiumChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopStadiumChange;
						summary.rmiName = RmiName_ReplyExShopStadiumChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopStadiumChange(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopStadiumChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopStadiumChange;
						summary.rmiName = RmiName_ReplyExShopStadiumChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopWorldbossGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopWorldbossGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopWorldbossGetList, RmiName_ReplyExShopWorldbossGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopWorldbossGetList;
						summary.rmiName = RmiName_ReplyExShopWorldbossGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopWorldbossGetList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopWorldbossGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopWorldbossGetList;
						summary.rmiName = RmiName_ReplyExShopWorldbossGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopWorldbossRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopWorldbossRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopWorldbossRefreshList_CASH, RmiName_ReplyExShopWorldbossRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopWorldbossRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopWorldbossRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopWorldbossRefreshList_CASH(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopWorldbossRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopWorldbossRefreshList_CASH;
						summary.rmiName = RmiName_ReplyExShopWorldbossRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopWorldbossChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopWorldbossChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopWorldbossChange, RmiName_ReplyExShopWorldbossChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopWorldbossChange;
						summary.rmiName = RmiName_ReplyExShopWorldbossChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopWorldbossChange(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopWorldbossChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopWorldbossChange;
						summary.rmiName = RmiName_ReplyExShopWorldbossChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopBuyVIPGiftBox:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopBuyVIPGiftBox);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopBuyVIPGiftBox, RmiName_ReplyExShopBuyVIPGiftBox, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyVIPGiftBox;
						summary.rmiName = RmiName_ReplyExShopBuyVIPGiftBox;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopBuyVIPGiftBox(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopBuyVIPGiftBox);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyVIPGiftBox;
						summary.rmiName = RmiName_ReplyExShopBuyVIPGiftBox;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopBuyCash:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopBuyCash);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopBuyCash, RmiName_ReplyExShopBuyCash, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyCash;
						summary.rmiName = RmiName_ReplyExShopBuyCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopBuyCash(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopBuyCash);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyCash;
						summary.rmiName = RmiName_ReplyExShopBuyCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopBuyCashConfirm:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopBuyCashConfirm);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopBuyCashConfirm, RmiName_ReplyExShopBuyCashConfirm, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyCashConfirm;
						summary.rmiName = RmiName_ReplyExShopBuyCashConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopBuyCashConfirm(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopBuyCashConfirm);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyCashConfirm;
						summary.rmiName = RmiName_ReplyExShopBuyCashConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopBuyGoldByCash:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopBuyGoldByCash);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopBuyGoldByCash, RmiName_ReplyExShopBuyGoldByCash, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyGoldByCash;
						summary.rmiName = RmiName_ReplyExShopBuyGoldByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopBuyGoldByCash(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopBuyGoldByCash);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyGoldByCash;
						summary.rmiName = RmiName_ReplyExShopBuyGoldByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopBuyStaminaByCash:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopBuyStaminaByCash);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopBuyStaminaByCash, RmiName_ReplyExShopBuyStaminaByCash, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyStaminaByCash;
						summary.rmiName = RmiName_ReplyExShopBuyStaminaByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopBuyStaminaByCash(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopBuyStaminaByCash);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyStaminaByCash;
						summary.rmiName = RmiName_ReplyExShopBuyStaminaByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopBuyPackage:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					NetTotalShopInfoData totalshopData;
					Epic.Marshaler.Read(__msg, out totalshopData);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopBuyPackage);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += totalshopData.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopBuyPackage, RmiName_ReplyExShopBuyPackage, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyPackage;
						summary.rmiName = RmiName_ReplyExShopBuyPackage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopBuyPackage(remote, __rmiContext, Result, totalshopData );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopBuyPackage);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyPackage;
						summary.rmiName = RmiName_ReplyExShopBuyPackage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyExShopBuyPackageConfirm:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					NetTotalShopInfoData totalshopData;
					Epic.Marshaler.Read(__msg, out totalshopData);
					core.PostCheckReadMessage(__msg, RmiName_ReplyExShopBuyPackageConfirm);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += totalshopData.ToString() + ",";
						NotifyCallFromStub(Common.ReplyExShopBuyPackageConfirm, RmiName_ReplyExShopBuyPackageConfirm, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyPackageConfirm;
						summary.rmiName = RmiName_ReplyExShopBuyPackageConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyExShopBuyPackageConfirm(remote, __rmiContext, Result, totalshopData );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyExShopBuyPackageConfirm);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyExShopBuyPackageConfirm;
						summary.rmiName = RmiName_ReplyExShopBuyPackageConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySkillGetlist:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<NetSkillData> vecSkills;
					Epic.Marshaler.Read(__msg, out vecSkills);
					core.PostCheckReadMessage(__msg, RmiName_ReplySkillGetlist);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecSkills.ToString() + ",";
						NotifyCallFromStub(Common.ReplySkillGetlist, RmiName_ReplySkillGetlist, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySkillGetlist;
						summary.rmiName = RmiName_ReplySkillGetlist;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySkillGetlist(remote, __rmiContext, Result, vecSkills );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySkillGetlist);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySkillGetlist;
						summary.rmiName = RmiName_ReplySkillGetlist;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySkillLevelUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySkillLevelUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySkillLevelUp, RmiName_ReplySkillLevelUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySkillLevelUp;
						summary.rmiName = RmiName_ReplySkillLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySkillLevelUp(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySkillLevelUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySkillLevelUp;
						summary.rmiName = RmiName_ReplySkillLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySkillEquip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					HeroInfo pHero;
					Epic.Marshaler.Read(__msg, out pHero);
					core.PostCheckReadMessage(__msg, RmiName_ReplySkillEquip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += pHero.ToString() + ",";
						NotifyCallFromStub(Common.ReplySkillEquip, RmiName_ReplySkillEquip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySkillEquip;
						summary.rmiName = RmiName_ReplySkillEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySkillEquip(remote, __rmiContext, Result, pHero );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySkillEquip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySkillEquip;
						summary.rmiName = RmiName_ReplySkillEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyWorldUserBossGetBaseInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					WorldUserBossInfo UserBossInfo;
					Epic.Marshaler.Read(__msg, out UserBossInfo);
					core.PostCheckReadMessage(__msg, RmiName_ReplyWorldUserBossGetBaseInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += UserBossInfo.ToString() + ",";
						NotifyCallFromStub(Common.ReplyWorldUserBossGetBaseInfo, RmiName_ReplyWorldUserBossGetBaseInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossGetBaseInfo;
						summary.rmiName = RmiName_ReplyWorldUserBossGetBaseInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyWorldUserBossGetBaseInfo(remote, __rmiContext, Result, UserBossInfo );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyWorldUserBossGetBaseInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossGetBaseInfo;
						summary.rmiName = RmiName_ReplyWorldUserBossGetBaseInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyWorldUserBossGetBattleLog:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<WorldUserBossLog> vecLog;
					Epic.Marshaler.Read(__msg, out vecLog);
					core.PostCheckReadMessage(__msg, RmiName_ReplyWorldUserBossGetBattleLog);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecLog.ToString() + ",";
						NotifyCallFromStub(Common.ReplyWorldUserBossGetBattleLog, RmiName_ReplyWorldUserBossGetBattleLog, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossGetBattleLog;
						summary.rmiName = RmiName_ReplyWorldUserBossGetBattleLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyWorldUserBossGetBattleLog(remote, __rmiContext, Result, vecLog );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyWorldUserBossGetBattleLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossGetBattleLog;
						summary.rmiName = RmiName_ReplyWorldUserBossGetBattleLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyWorldUserBossPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyWorldUserBossPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyWorldUserBossPlayStart, RmiName_ReplyWorldUserBossPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossPlayStart;
						summary.rmiName = RmiName_ReplyWorldUserBossPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyWorldUserBossPlayStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyWorldUserBossPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossPlayStart;
						summary.rmiName = RmiName_ReplyWorldUserBossPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyWorldUserBossClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyWorldUserBossClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyWorldUserBossClear, RmiName_ReplyWorldUserBossClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossClear;
						summary.rmiName = RmiName_ReplyWorldUserBossClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyWorldUserBossClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyWorldUserBossClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossClear;
						summary.rmiName = RmiName_ReplyWorldUserBossClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyWorldUserBossEventOpen:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Boolean bOpen;
					Nettention.Proud.Marshaler.Read(__msg, out bOpen);
					core.PostCheckReadMessage(__msg, RmiName_NotifyWorldUserBossEventOpen);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += bOpen.ToString() + ",";
						NotifyCallFromStub(Common.NotifyWorldUserBossEventOpen, RmiName_NotifyWorldUserBossEventOpen, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyWorldUserBossEventOpen;
						summary.rmiName = RmiName_NotifyWorldUserBossEventOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyWorldUserBossEventOpen(remote, __rmiContext, bOpen );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyWorldUserBossEventOpen);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyWorldUserBossEventOpen;
						summary.rmiName = RmiName_NotifyWorldUserBossEventOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyWorldUserBossTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyWorldUserBossTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyWorldUserBossTime, RmiName_ReplyWorldUserBossTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossTime;
						summary.rmiName = RmiName_ReplyWorldUserBossTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyWorldUserBossTime(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyWorldUserBossTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossTime;
						summary.rmiName = RmiName_ReplyWorldUserBossTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyWorldUserBossRankList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyWorldUserBossRankList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyWorldUserBossRankList, RmiName_ReplyWorldUserBossRankList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossRankList;
						summary.rmiName = RmiName_ReplyWorldUserBossRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyWorldUserBossRankList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyWorldUserBossRankList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossRankList;
						summary.rmiName = RmiName_ReplyWorldUserBossRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyWorldUserBossGetRankReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyWorldUserBossGetRankReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyWorldUserBossGetRankReward, RmiName_ReplyWorldUserBossGetRankReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossGetRankReward;
						summary.rmiName = RmiName_ReplyWorldUserBossGetRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyWorldUserBossGetRankReward(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyWorldUserBossGetRankReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyWorldUserBossGetRankReward;
						summary.rmiName = RmiName_ReplyWorldUserBossGetRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMissionClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMissionClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMissionClear, RmiName_ReplyMissionClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMissionClear;
						summary.rmiName = RmiName_ReplyMissionClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMissionClear(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMissionClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMissionClear;
						summary.rmiName = RmiName_ReplyMissionClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMissionExpireUpdate:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMissionExpireUpdate);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMissionExpireUpdate, RmiName_ReplyMissionExpireUpdate, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMissionExpireUpdate;
						summary.rmiName = RmiName_ReplyMissionExpireUpdate;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMissionExpireUpdate(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMissionExpireUpdate);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMissionExpireUpdate;
						summary.rmiName = RmiName_ReplyMissionExpireUpdate;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyMissionInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					List<NetMissionData> vecMissions;
					Epic.Marshaler.Read(__msg, out vecMissions);
					core.PostCheckReadMessage(__msg, RmiName_NotifyMissionInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecMissions.ToString() + ",";
						NotifyCallFromStub(Common.NotifyMissionInfomation, RmiName_NotifyMissionInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyMissionInfomation;
						summary.rmiName = RmiName_NotifyMissionInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyMissionInfomation(remote, __rmiContext, vecMissions );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyMissionInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyMissionInfomation;
						summary.rmiName = RmiName_NotifyMissionInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyPostInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					List<NetPostData> vecPost;
					Epic.Marshaler.Read(__msg, out vecPost);
					core.PostCheckReadMessage(__msg, RmiName_NotifyPostInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecPost.ToString() + ",";
						NotifyCallFromStub(Common.NotifyPostInfomation, RmiName_NotifyPostInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyPostInfomation;
						summary.rmiName = RmiName_NotifyPostInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyPostInfomation(remote, __rmiContext, vecPost );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyPostInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyPostInfomation;
						summary.rmiName = RmiName_NotifyPostInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyReceivePost:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyReceivePost);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyReceivePost, RmiName_ReplyReceivePost, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyReceivePost;
						summary.rmiName = RmiName_ReplyReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyReceivePost(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyReceivePost);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyReceivePost;
						summary.rmiName = RmiName_ReplyReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFriendList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<NetFriendInfo_Game> vecFriendList;
					Epic.Marshaler.Read(__msg, out vecFriendList);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFriendList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecFriendList.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFriendList, RmiName_ReplyFriendList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFriendList;
						summary.rmiName = RmiName_ReplyFriendList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFriendList(remote, __rmiContext, Result, vecFriendList );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFriendList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFriendList;
						summary.rmiName = RmiName_ReplyFriendList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyFriendInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_NotifyFriendInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.NotifyFriendInfomation, RmiName_NotifyFriendInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFriendInfomation;
						summary.rmiName = RmiName_NotifyFriendInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyFriendInfomation(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFriendInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFriendInfomation;
						summary.rmiName = RmiName_NotifyFriendInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyFriendConnectionInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_NotifyFriendConnectionInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.NotifyFriendConnectionInfo, RmiName_NotifyFriendConnectionInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFriendConnectionInfo;
						summary.rmiName = RmiName_NotifyFriendConnectionInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyFriendConnectionInfo(remote, __rmiContext, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFriendConnectionInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFriendConnectionInfo;
						summary.rmiName = RmiName_NotifyFriendConnectionInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFriending:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFriending);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFriending, RmiName_ReplyFriending, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFriending;
						summary.rmiName = RmiName_ReplyFriending;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFriending(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFriending);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFriending;
						summary.rmiName = RmiName_ReplyFriending;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyFriendAdd:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					List<NetFriendInfo_Game> vecFriendList;
					Epic.Marshaler.Read(__msg, out vecFriendList);
					core.PostCheckReadMessage(__msg, RmiName_NotifyFriendAdd);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecFriendList.ToString() + ",";
						NotifyCallFromStub(Common.NotifyFriendAdd, RmiName_NotifyFriendAdd, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFriendAdd;
						summary.rmiName = RmiName_NotifyFriendAdd;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyFriendAdd(remote, __rmiContext, vecFriendList );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFriendAdd);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFriendAdd;
						summary.rmiName = RmiName_NotifyFriendAdd;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyFriendRequestList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					List<NetFriendRequestInfo> vecFriendRequest;
					Epic.Marshaler.Read(__msg, out vecFriendRequest);
					core.PostCheckReadMessage(__msg, RmiName_NotifyFriendRequestList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecFriendRequest.ToString() + ",";
						NotifyCallFromStub(Common.NotifyFriendRequestList, RmiName_NotifyFriendRequestList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFriendRequestList;
						summary.rmiName = RmiName_NotifyFriendRequestList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyFriendRequestList(remote, __rmiContext, vecFriendRequest );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFriendRequestList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFriendRequestList;
						summary.rmiName = RmiName_NotifyFriendRequestList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFriendingReject:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<Int32> vecRequestIdxs;
					Epic.Marshaler.Read(__msg, out vecRequestIdxs);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFriendingReject);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += vecRequestIdxs.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFriendingReject, RmiName_ReplyFriendingReject, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFriendingReject;
						summary.rmiName = RmiName_ReplyFriendingReject;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFriendingReject(remote, __rmiContext, Result, vecRequestIdxs );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFriendingReject);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFriendingReject;
						summary.rmiName = RmiName_ReplyFriendingReject;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyFriendRemove:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Int32 FriendIndex;
					Nettention.Proud.Marshaler.Read(__msg, out FriendIndex);
					core.PostCheckReadMessage(__msg, RmiName_NotifyFriendRemove);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += FriendIndex.ToString() + ",";
						NotifyCallFromStub(Common.NotifyFriendRemove, RmiName_NotifyFriendRemove, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFriendRemove;
						summary.rmiName = RmiName_NotifyFriendRemove;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyFriendRemove(remote, __rmiContext, Result, FriendIndex );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFriendRemove);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFriendRemove;
						summary.rmiName = RmiName_NotifyFriendRemove;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyRecommendFriends:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray RecommandFriends;
					Nettention.Proud.Marshaler.Read(__msg, out RecommandFriends);
					core.PostCheckReadMessage(__msg, RmiName_ReplyRecommendFriends);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += RecommandFriends.ToString() + ",";
						NotifyCallFromStub(Common.ReplyRecommendFriends, RmiName_ReplyRecommendFriends, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyRecommendFriends;
						summary.rmiName = RmiName_ReplyRecommendFriends;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyRecommendFriends(remote, __rmiContext, Result, RecommandFriends );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyRecommendFriends);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyRecommendFriends;
						summary.rmiName = RmiName_ReplyRecommendFriends;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySearchUserByNick:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySearchUserByNick);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySearchUserByNick, RmiName_ReplySearchUserByNick, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySearchUserByNick;
						summary.rmiName = RmiName_ReplySearchUserByNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySearchUserByNick(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySearchUserByNick);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySearchUserByNick;
						summary.rmiName = RmiName_ReplySearchUserByNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifySocialPointGift:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_NotifySocialPointGift);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.NotifySocialPointGift, RmiName_NotifySocialPointGift, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifySocialPointGift;
						summary.rmiName = RmiName_NotifySocialPointGift;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifySocialPointGift(remote, __rmiContext, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifySocialPointGift);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifySocialPointGift;
						summary.rmiName = RmiName_NotifySocialPointGift;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplySocialPointGift:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplySocialPointGift);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplySocialPointGift, RmiName_ReplySocialPointGift, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplySocialPointGift;
						summary.rmiName = RmiName_ReplySocialPointGift;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplySocialPointGift(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplySocialPointGift);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplySocialPointGift;
						summary.rmiName = RmiName_ReplySocialPointGift;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyAttendanceInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_NotifyAttendanceInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.NotifyAttendanceInfo, RmiName_NotifyAttendanceInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyAttendanceInfo;
						summary.rmiName = RmiName_NotifyAttendanceInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyAttendanceInfo(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyAttendanceInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyAttendanceInfo;
						summary.rmiName = RmiName_NotifyAttendanceInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyChatServerInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_NotifyChatServerInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.NotifyChatServerInfo, RmiName_NotifyChatServerInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyChatServerInfo;
						summary.rmiName = RmiName_NotifyChatServerInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyChatServerInfo(remote, __rmiContext, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyChatServerInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyChatServerInfo;
						summary.rmiName = RmiName_NotifyChatServerInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyChatWisper:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					String TargetNick;
					Nettention.Proud.Marshaler.Read(__msg, out TargetNick);
					String Msg;
					Nettention.Proud.Marshaler.Read(__msg, out Msg);
					core.PostCheckReadMessage(__msg, RmiName_ReplyChatWisper);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += TargetNick.ToString() + ",";
						str += Msg.ToString() + ",";
						NotifyCallFromStub(Common.ReplyChatWisper, RmiName_ReplyChatWisper, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyChatWisper;
						summary.rmiName = RmiName_ReplyChatWisper;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyChatWisper(remote, __rmiContext, Result, TargetNick, Msg );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyChatWisper);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyChatWisper;
						summary.rmiName = RmiName_ReplyChatWisper;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyChannelSelect:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyChannelSelect);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyChannelSelect, RmiName_ReplyChannelSelect, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyChannelSelect;
						summary.rmiName = RmiName_ReplyChannelSelect;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyChannelSelect(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyChannelSelect);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyChannelSelect;
						summary.rmiName = RmiName_ReplyChannelSelect;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFarmRecord:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFarmRecord);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFarmRecord, RmiName_ReplyFarmRecord, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFarmRecord;
						summary.rmiName = RmiName_ReplyFarmRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFarmRecord(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFarmRecord);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFarmRecord;
						summary.rmiName = RmiName_ReplyFarmRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyPlunderList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyPlunderList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyPlunderList, RmiName_ReplyPlunderList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyPlunderList;
						summary.rmiName = RmiName_ReplyPlunderList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyPlunderList(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyPlunderList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyPlunderList;
						summary.rmiName = RmiName_ReplyPlunderList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFarmStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFarmStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFarmStart, RmiName_ReplyFarmStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFarmStart;
						summary.rmiName = RmiName_ReplyFarmStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFarmStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFarmStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFarmStart;
						summary.rmiName = RmiName_ReplyFarmStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFarmComplete:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFarmComplete);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFarmComplete, RmiName_ReplyFarmComplete, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFarmComplete;
						summary.rmiName = RmiName_ReplyFarmComplete;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFarmComplete(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFarmComplete);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFarmComplete;
						summary.rmiName = RmiName_ReplyFarmComplete;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFarmPlunderStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFarmPlunderStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFarmPlunderStart, RmiName_ReplyFarmPlunderStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFarmPlunderStart;
						summary.rmiName = RmiName_ReplyFarmPlunderStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFarmPlunderStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFarmPlunderStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFarmPlunderStart;
						summary.rmiName = RmiName_ReplyFarmPlunderStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFarmPlunderResult:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFarmPlunderResult);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFarmPlunderResult, RmiName_ReplyFarmPlunderResult, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFarmPlunderResult;
						summary.rmiName = RmiName_ReplyFarmPlunderResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFarmPlunderResult(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFarmPlunderResult);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFarmPlunderResult;
						summary.rmiName = RmiName_ReplyFarmPlunderResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFarmBuyPlunderAttackCnt:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFarmBuyPlunderAttackCnt);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFarmBuyPlunderAttackCnt, RmiName_ReplyFarmBuyPlunderAttackCnt, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFarmBuyPlunderAttackCnt;
						summary.rmiName = RmiName_ReplyFarmBuyPlunderAttackCnt;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFarmBuyPlunderAttackCnt(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFarmBuyPlunderAttackCnt);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFarmBuyPlunderAttackCnt;
						summary.rmiName = RmiName_ReplyFarmBuyPlunderAttackCnt;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyRevengeStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyRevengeStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyRevengeStart, RmiName_ReplyRevengeStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyRevengeStart;
						summary.rmiName = RmiName_ReplyRevengeStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyRevengeStart(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyRevengeStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyRevengeStart;
						summary.rmiName = RmiName_ReplyRevengeStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyRevengeResult:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyRevengeResult);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyRevengeResult, RmiName_ReplyRevengeResult, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyRevengeResult;
						summary.rmiName = RmiName_ReplyRevengeResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyRevengeResult(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyRevengeResult);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyRevengeResult;
						summary.rmiName = RmiName_ReplyRevengeResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyFarmRevenge:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_NotifyFarmRevenge);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.NotifyFarmRevenge, RmiName_NotifyFarmRevenge, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFarmRevenge;
						summary.rmiName = RmiName_NotifyFarmRevenge;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyFarmRevenge(remote, __rmiContext, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFarmRevenge);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFarmRevenge;
						summary.rmiName = RmiName_NotifyFarmRevenge;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyFarmTimeComplete:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_NotifyFarmTimeComplete);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.NotifyFarmTimeComplete, RmiName_NotifyFarmTimeComplete, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFarmTimeComplete;
						summary.rmiName = RmiName_NotifyFarmTimeComplete;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyFarmTimeComplete(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFarmTimeComplete);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFarmTimeComplete;
						summary.rmiName = RmiName_NotifyFarmTimeComplete;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyFarmPlunderLog:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyFarmPlunderLog);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyFarmPlunderLog, RmiName_ReplyFarmPlunderLog, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyFarmPlunderLog;
						summary.rmiName = RmiName_ReplyFarmPlunderLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyFarmPlunderLog(remote, __rmiContext, Result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyFarmPlunderLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyFarmPlunderLog;
						summary.rmiName = RmiName_ReplyFarmPlunderLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyAccountDropOut:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyAccountDropOut);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyAccountDropOut, RmiName_ReplyAccountDropOut, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyAccountDropOut;
						summary.rmiName = RmiName_ReplyAccountDropOut;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyAccountDropOut(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyAccountDropOut);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyAccountDropOut;
						summary.rmiName = RmiName_ReplyAccountDropOut;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyCouponReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_ReplyCouponReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.ReplyCouponReward, RmiName_ReplyCouponReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyCouponReward;
						summary.rmiName = RmiName_ReplyCouponReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyCouponReward(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyCouponReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyCouponReward;
						summary.rmiName = RmiName_ReplyCouponReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyCouponEventInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<NetCouponEventInfo> couponEventList;
					Epic.Marshaler.Read(__msg, out couponEventList);
					core.PostCheckReadMessage(__msg, RmiName_ReplyCouponEventInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += couponEventList.ToString() + ",";
						NotifyCallFromStub(Common.ReplyCouponEventInfo, RmiName_ReplyCouponEventInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyCouponEventInfo;
						summary.rmiName = RmiName_ReplyCouponEventInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyCouponEventInfo(remote, __rmiContext, Result, couponEventList );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyCouponEventInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyCouponEventInfo;
						summary.rmiName = RmiName_ReplyCouponEventInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyEventInfoURL:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					List<String> URLs;
					Epic.Marshaler.Read(__msg, out URLs);
					core.PostCheckReadMessage(__msg, RmiName_ReplyEventInfoURL);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						str += URLs.ToString() + ",";
						NotifyCallFromStub(Common.ReplyEventInfoURL, RmiName_ReplyEventInfoURL, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyEventInfoURL;
						summary.rmiName = RmiName_ReplyEventInfoURL;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyEventInfoURL(remote, __rmiContext, Result, URLs );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyEventInfoURL);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyEventInfoURL;
						summary.rmiName = RmiName_ReplyEventInfoURL;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyEventStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 eventID;
					Nettention.Proud.Marshaler.Read(__msg, out eventID);
					Int32 clearCondition;
					Nettention.Proud.Marshaler.Read(__msg, out clearCondition);
					core.PostCheckReadMessage(__msg, RmiName_NotifyEventStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += eventID.ToString() + ",";
						str += clearCondition.ToString() + ",";
						NotifyCallFromStub(Common.NotifyEventStart, RmiName_NotifyEventStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyEventStart;
						summary.rmiName = RmiName_NotifyEventStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyEventStart(remote, __rmiContext, eventID, clearCondition );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyEventStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyEventStart;
						summary.rmiName = RmiName_NotifyEventStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyEventEnd:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 eventID;
					Nettention.Proud.Marshaler.Read(__msg, out eventID);
					core.PostCheckReadMessage(__msg, RmiName_NotifyEventEnd);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += eventID.ToString() + ",";
						NotifyCallFromStub(Common.NotifyEventEnd, RmiName_NotifyEventEnd, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyEventEnd;
						summary.rmiName = RmiName_NotifyEventEnd;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyEventEnd(remote, __rmiContext, eventID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyEventEnd);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyEventEnd;
						summary.rmiName = RmiName_NotifyEventEnd;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyEventClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					Int32 rewardGold;
					Nettention.Proud.Marshaler.Read(__msg, out rewardGold);
					Int32 rewardItemID;
					Nettention.Proud.Marshaler.Read(__msg, out rewardItemID);
					Int32 rewardItemCount;
					Nettention.Proud.Marshaler.Read(__msg, out rewardItemCount);
					core.PostCheckReadMessage(__msg, RmiName_ReplyEventClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += rewardGold.ToString() + ",";
						str += rewardItemID.ToString() + ",";
						str += rewardItemCount.ToString() + ",";
						NotifyCallFromStub(Common.ReplyEventClear, RmiName_ReplyEventClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyEventClear;
						summary.rmiName = RmiName_ReplyEventClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyEventClear(remote, __rmiContext, result, rewardGold, rewardItemID, rewardItemCount );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyEventClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyEventClear;
						summary.rmiName = RmiName_ReplyEventClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUserGetTotalShopCount:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					List<NetTotalShopInfoData> totalshopData;
					Epic.Marshaler.Read(__msg, out totalshopData);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUserGetTotalShopCount);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += totalshopData.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUserGetTotalShopCount, RmiName_ReplyUserGetTotalShopCount, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUserGetTotalShopCount;
						summary.rmiName = RmiName_ReplyUserGetTotalShopCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUserGetTotalShopCount(remote, __rmiContext, result, totalshopData );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUserGetTotalShopCount);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUserGetTotalShopCount;
						summary.rmiName = RmiName_ReplyUserGetTotalShopCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyUsePlayPoint:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyUsePlayPoint);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyUsePlayPoint, RmiName_ReplyUsePlayPoint, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyUsePlayPoint;
						summary.rmiName = RmiName_ReplyUsePlayPoint;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyUsePlayPoint(remote, __rmiContext, result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyUsePlayPoint);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyUsePlayPoint;
						summary.rmiName = RmiName_ReplyUsePlayPoint;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyItemInvenExpand:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyItemInvenExpand);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyItemInvenExpand, RmiName_ReplyItemInvenExpand, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyItemInvenExpand;
						summary.rmiName = RmiName_ReplyItemInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyItemInvenExpand(remote, __rmiContext, result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyItemInvenExpand);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyItemInvenExpand;
						summary.rmiName = RmiName_ReplyItemInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyMercenaryInvenExpand:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyMercenaryInvenExpand);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyMercenaryInvenExpand, RmiName_ReplyMercenaryInvenExpand, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyMercenaryInvenExpand;
						summary.rmiName = RmiName_ReplyMercenaryInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyMercenaryInvenExpand(remote, __rmiContext, result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyMercenaryInvenExpand);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyMercenaryInvenExpand;
						summary.rmiName = RmiName_ReplyMercenaryInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.ReplyAllReceivePost:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					Nettention.Proud.ByteArray Packet;
					Nettention.Proud.Marshaler.Read(__msg, out Packet);
					core.PostCheckReadMessage(__msg, RmiName_ReplyAllReceivePost);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += Packet.ToString() + ",";
						NotifyCallFromStub(Common.ReplyAllReceivePost, RmiName_ReplyAllReceivePost, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyAllReceivePost;
						summary.rmiName = RmiName_ReplyAllReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = ReplyAllReceivePost(remote, __rmiContext, result, Packet );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyAllReceivePost);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyAllReceivePost;
						summary.rmiName = RmiName_ReplyAllReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyAllClientKick:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					String Message;
					Nettention.Proud.Marshaler.Read(__msg, out Message);
					core.PostCheckReadMessage(__msg, RmiName_NotifyAllClientKick);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += Message.ToString() + ",";
						NotifyCallFromStub(Common.NotifyAllClientKick, RmiName_NotifyAllClientKick, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyAllClientKick;
						summary.rmiName = RmiName_NotifyAllClientKick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyAllClientKick(remote, __rmiContext, result, Message );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyAllClientKick);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyAllClientKick;
						summary.rmiName = RmiName_NotifyAllClientKick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyAllClientNotify:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 result;
					Nettention.Proud.Marshaler.Read(__msg, out result);
					String Message;
					Nettention.Proud.Marshaler.Read(__msg, out Message);
					core.PostCheckReadMessage(__msg, RmiName_NotifyAllClientNotify);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += result.ToString() + ",";
						str += Message.ToString() + ",";
						NotifyCallFromStub(Common.NotifyAllClientNotify, RmiName_NotifyAllClientNotify, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyAllClientNotify;
						summary.rmiName = RmiName_NotifyAllClientNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyAllClientNotify(remote, __rmiContext, result, Message );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyAllClientNotify);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyAllClientNotify;
						summary.rmiName = RmiName_NotifyAllClientNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}
			default:
				__msg.ReadOffset = __msg_orginal_offset;
				return false;
			}
			return true;
		}
		#endregion
	}
}
