// Stand-in for the game's server: the command-line entry. Usage: GameServer <port> [data folder]
using System;
using System.Threading;

namespace StandIn
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: GameServer <port> [data folder]");
				return 2;
			}
			using (var server = args.Length > 1 ? GameServer.Start(port, args[1]) : GameServer.Start(port))
			{
				server.Log = Console.WriteLine;
				Console.WriteLine("Stand-in game server listening on " + server.BaseUrl + " (Ctrl+C stops it)");
				var stop = new ManualResetEvent(false);
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
				stop.WaitOne();
			}
			return 0;
		}
	}
}
