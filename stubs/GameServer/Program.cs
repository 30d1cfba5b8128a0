// Stand-in game server, as a console program: Program [--port N] [--chat-port N] [--seed FILE]; its
// console takes a line each: kick TEXT, notice TEXT, error CODE (to every logged-in client)
using System;
using System.Threading;

namespace StandInServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 20003, chatPort = 20010;
			string seed = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--chat-port": chatPort = int.Parse(args[i + 1]); break;
					case "--seed": seed = args[i + 1]; break;
				}
			}

			GameServer server = new GameServer(seed);
			server.Start(port, chatPort);
			Console.WriteLine("Game server on 127.0.0.1:" + server.Port + ", chat server on 127.0.0.1:" + server.Chat.Port + ". Ctrl+C stops.");
			// The console's pushes to every logged-in client, a line each: kick TEXT, notice TEXT, error CODE.
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					string[] words = line.Trim().Split(new[] { ' ' }, 2);
					string text = words.Length > 1 ? words[1] : "";
					int code;
					if (words[0] == "kick") server.KickAll(text);
					else if (words[0] == "notice") server.NoticeAll(text);
					else if (words[0] == "error" && int.TryParse(text, out code)) server.NotifyError(code);
					else if (words[0] != "") Console.WriteLine("kick TEXT, notice TEXT or error CODE");
				}
			}) { IsBackground = true }.Start();
			ManualResetEvent quit = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
			quit.WaitOne();
			server.Stop();
			return 0;
		}
	}
}
