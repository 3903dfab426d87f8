// The host's part of the game: `dotnet run --project start` launches the game as Unity would and
// reads typed lines (tap PATH, hold PATH, type NAME TEXT, screen, wait SECONDS, cheat, console, quit)
// until quit or the input ends; it starts the server stand-in in this process when nothing answers on
// the Config's port.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace Start
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string serverHost = (string)GameServer.Tables.Config()["ServerHost"];
			Host.EnsureServer(serverHost);
			Host.Setup(Path.Combine(Path.GetTempPath(), "card-rpg-start"), serverHost);
			if (args.Length > 0 && args[0] == "android")
			{
				// The Android device: the SDK's login and billing through its plugin's stand-in.
				UnityEngine.Application.platform = UnityEngine.RuntimePlatform.Android;
			}
			Host.Boot();

			var lines = new BlockingCollection<string>();
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					lines.Add(line);
				}
				lines.Add("quit");
			}) { IsBackground = true }.Start();

			while (true)
			{
				string line;
				if (lines.TryTake(out line))
				{
					if (!Host.Execute(line, Console.Out))
					{
						break;
					}
				}
				else
				{
					Host.Wait(0.02f);
				}
			}
		}
	}
}
