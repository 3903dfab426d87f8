// The host's part of the game: what Unity does when the game is launched (platform and paths, the
// scenes of the build, the boot scene "Persistent" with PersistentScene, the frames), and the
// touch screen and display as typed lines: tap NAME, type NAME TEXT, screen, wait SECONDS, quit.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;

namespace Start
{
	public static class Host
	{
		/// <summary>SceneType name (the scene file's name) and the class its scene carries; a class not in the build leaves its name unregistered.</summary>
		public static readonly string[][] Scenes =
		{
			new[] { "Persistent", "PersistentScene" }, new[] { "Title", "TitleScene" }, new[] { "Update", "UpdateScene" },
			new[] { "LandscapeLogin", "LoginScene" }, new[] { "LandscapeRegisterAccount", "RegieterAccountScene" },
			new[] { "LandScapeNickName", "NickNameScene" }, new[] { "LandscapeBasic", "HomeScene" },
			new[] { "LandscapeAreaList", "AreaListScene" }, new[] { "LandscapeAdventure", "AdventureScene" },
			new[] { "LandscapeDimension", "DimensionScene" }, new[] { "LandscapeEndlessArea", "EndlessAreaScene" },
			new[] { "LandscapeChallengeArea", "ChallengeAreaScene" }, new[] { "LandscapeBattleSummon", "SummonScene" },
			new[] { "LandscapeRaidList", "RaidScene" }, new[] { "LandscapeWorldBoss", "WorldBossScene" },
			new[] { "LandscapePartyBattle", "PartyBattleScene" }, new[] { "LandscapeRanking", "RankScene" },
			new[] { "LandscapeRankingSummary", "RankSummaryScene" }, new[] { "LandscapeGacha", "GachaScene" },
			new[] { "LandscapeGachaShow", "GachaShowScene" }, new[] { "LandscapeAuctionGacha", "AuctionGachaScene" },
			new[] { "LandscapeCardList", "CardListScene" }, new[] { "LandscapeEnhance", "CardEnhanceScene" },
			new[] { "LandscapeEvolve", "CardEvolveScene" }, new[] { "LandscapeSell", "CardSellScene" },
			new[] { "LandscapeCardStorage", "CardStorageScene" }, new[] { "LandscapeSynthesize", "CardSynthesizeScene" },
			new[] { "LandscapeCraftBreak", "CraftBreakScene" }, new[] { "LandscapeDeckSetting", "DeckSettingScene" },
			new[] { "LandscapeItemList", "ItemListScene" }, new[] { "LandscapeInventory", "InventoryScene" },
			new[] { "LandscapeRecoveryList", "RecoveryListScene" }, new[] { "LandscapeRecovery", "RecoveryScene" },
			new[] { "LandscapeFriend", "FriendScene" }, new[] { "LandscapeMailNew", "MailScene" },
			new[] { "LandscapeMission", "MissionScene" }, new[] { "LandscapeUserInfo", "UserInfoScene" },
			new[] { "LandscapeSelectAvatar", "SelectAvatarScene" }, new[] { "LandscapeOption", "OptionScene" },
		};

		/// <summary>The project folder (the one holding Game.sln).</summary>
		public static string RootPath
		{
			get
			{
				var dir = new DirectoryInfo(AppContext.BaseDirectory);
				while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Game.sln")))
				{
					dir = dir.Parent;
				}
				return dir == null ? Directory.GetCurrentDirectory() : dir.FullName;
			}
		}

		/// <summary>Platform, paths, the saved server choice and the scene registry, as the player has them before the boot scene.</summary>
		public static void Setup(string persistentDataPath, string serverHost)
		{
			string root = RootPath;
			Application.platform = RuntimePlatform.WindowsEditor;
			Resources.RootPath = Path.Combine(root, "Resources");
			// The Windows-editor branch reads tables from dataPath/StreamingAssets and from
			// dataPath/../../Assetbundle/assetbundles/Common; both sit under Assetbundle/.
			Application.dataPath = Path.Combine(root, "Assetbundle", "Assets");
			Application.persistentDataPath = persistentDataPath;
			Directory.CreateDirectory(persistentDataPath);
			PlayerPrefs.SetString("ServerUrl", serverHost);
			PlayerPrefs.Save();

			var game = typeof(Shared.JsonDeserializer).Assembly;
			foreach (string[] scene in Scenes)
			{
				Type type = game.GetType(scene[1]);
				if (type != null)
				{
					EngineLoop.RegisterScene(scene[0], type);
				}
			}
		}

		/// <summary>The boot scene: the GameObject "Persistent" carrying PersistentScene.</summary>
		public static void Boot()
		{
			EngineLoop.LoadScene("Persistent");
		}

		/// <summary>Starts the server stand-in in this process when nothing answers on the port of serverHost.</summary>
		public static GameServer.Server EnsureServer(string serverHost)
		{
			int port = new Uri(serverHost).Port;
			try
			{
				using (var client = new TcpClient())
				{
					if (client.ConnectAsync("127.0.0.1", port).Wait(500))
					{
						return null;
					}
				}
			}
			catch (AggregateException)
			{
			}
			var server = new GameServer.Server();
			server.Start(port);
			return server;
		}

		/// <summary>Runs frames for this many seconds of real time, each frame advancing the game's clock by the time it took.</summary>
		public static void Wait(float seconds)
		{
			var clock = Stopwatch.StartNew();
			double last = 0;
			do
			{
				System.Threading.Thread.Sleep(10);
				double now = clock.Elapsed.TotalSeconds;
				EngineLoop.RunFrame((float)(now - last));
				last = now;
			}
			while (last < seconds);
		}

		/// <summary>
		/// A button the scene file holds and no code names (LoginScene's register button): the scene file's
		/// button message sends OnClick + NAME to the scene's own behaviour, so a tap on NAME does that
		/// when the current scene's behaviour has such a method.
		/// </summary>
		private static bool TapSceneButton(string name)
		{
			GameObject scene = GameObject.Find(Application.loadedLevelName);
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			if (scene == null || !scene.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod("OnClick" + name, any, null, Type.EmptyTypes, null) != null))
			{
				return false;
			}
			scene.SendMessage("OnClick" + name);
			return true;
		}

		/// <summary>
		/// The active object at a name or a path from a root object; each name along a path matches every
		/// object of that name (list rows carry their template's name, two lists their grid's), not only the
		/// first, and a trailing #N picks the Nth match.
		/// </summary>
		private static GameObject FindActive(string path)
		{
			int pick = 1;
			int hash = path.LastIndexOf('#');
			if (hash > 0 && int.TryParse(path.Substring(hash + 1), out pick))
			{
				path = path.Substring(0, hash);
			}
			string[] names = path.Trim('/').Split('/');
			var matches = UnityEngine.Object.FindObjectsOfType<Transform>()
				.Where(t => t.gameObject.name == names[0] && t.gameObject.activeInHierarchy && (names.Length == 1 || t.parent == null));
			foreach (string name in names.Skip(1))
			{
				matches = matches.SelectMany(t => t.Cast<Transform>()).Where(t => t.gameObject.name == name && t.gameObject.activeInHierarchy).ToList();
			}
			return matches.Select(t => t.gameObject).Skip(pick - 1).FirstOrDefault();
		}

		/// <summary>Carries out one typed line; false once it is quit.</summary>
		public static bool Execute(string line, TextWriter output)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : string.Empty;
			GameObject target = words.Length > 1 ? FindActive(words[1]) : null;
			switch (command)
			{
				case "":
					break;
				case "quit":
					return false;
				case "wait":
					Wait(words.Length > 1 ? float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) : 0f);
					break;
				case "screen":
					output.WriteLine("scene: " + Application.loadedLevelName);
					foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => !string.IsNullOrEmpty(l.text)))
					{
						output.WriteLine("  " + label.gameObject.name + ": " + label.text);
					}
					break;
				case "tap":
				case "type":
					if (target == null && command == "tap" && TapSceneButton(words[1]))
					{
						break;
					}
					if (target == null)
					{
						output.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "(none)"));
					}
					else if (command == "tap")
					{
						UICamera.Tap(target);
					}
					else
					{
						UIInput input = target.GetComponent<UIInput>();
						if (input == null)
						{
							output.WriteLine(words[1] + " has no input");
							break;
						}
						input.text = words.Length > 2 ? words[2] : string.Empty;
						input.Submit();
					}
					break;
				default:
					output.WriteLine("commands: tap NAME, type NAME TEXT, screen, wait SECONDS, quit");
					break;
			}
			return true;
		}
	}
}
