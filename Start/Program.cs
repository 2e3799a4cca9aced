// The start program: boots the game under the engine stand-in, with the game's server stand-in on
// the port the shipped config names, and reads commands from standard input (see Host.Execute).
using System;

namespace Start
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			using (var server = StandIn.GameServer.Start(Host.ServerPort()))
			{
				// The requests the game sends, as the server's log shows them.
				server.Log = request => Console.WriteLine("server: " + request);
				Host.Boot();
				Console.WriteLine(Host.Execute("frames 1"));
				string line;
				while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				{
					Console.WriteLine(Host.Execute(line));
				}
				UnityEngine.StandIn.Engine.Quit();
			}
			return 0;
		}
	}
}
