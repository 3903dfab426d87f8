// Stand-in for the game's server: `dotnet run --project stubs/GameServer [port]` serves it on
// 127.0.0.1 (port 10000 unless given) until Ctrl+C or a typed line `quit`.
using System;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 10000;
			var server = new Server();
			server.Start(port);
			Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + Server.ServicePrefix);
			string line;
			while ((line = Console.ReadLine()) != "quit")
			{
				if (line == null)
				{
					System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
				}
			}
			server.Stop();
		}
	}
}
