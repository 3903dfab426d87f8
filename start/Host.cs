// The host's part of the game: what Unity does when the game is launched (platform and paths, the
// scenes of the build, the boot scene "Persistent" with PersistentScene, the frames), and the
// touch screen and display as typed lines: tap PATH, hold PATH, type NAME TEXT, screen, wait SECONDS,
// cheat, console, quit.
using System;
using System.Collections.Generic;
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
			new[] { "CheatScene", "CheatScene" },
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
			SceneFiles.Declare();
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

		/// <summary>How long a `hold` presses: past the hold times the code waits for (a card list's 1 s, the tutorial's 0.7 s).</summary>
		public const float HoldSeconds = 1.5f;

		/// <summary>
		/// The active object at a typed path: names split by '/', the first matching an object of that name
		/// anywhere, each next one a child of that name; every object of a name counts, not only the first.
		/// A trailing #N picks the Nth match (from 1) in hierarchy order (roots as they were made, each
		/// object before its children), else the first. Null, with what is wrong written to output, when
		/// there is none.
		/// </summary>
		public static GameObject FindAt(string path, TextWriter output)
		{
			int nth = 1;
			int hash = path.LastIndexOf('#');
			if (hash >= 0 && int.TryParse(path.Substring(hash + 1), out int picked))
			{
				nth = picked;
				path = path.Substring(0, hash).TrimEnd();
			}
			string[] names = path.Trim('/').Split('/');
			var found = new List<GameObject>();
			foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
			{
				Collect(root, names, found);
			}
			if (found.Count == 0 || nth < 1 || nth > found.Count)
			{
				output.WriteLine(found.Count == 0 ? "no active object named " + (path.Length > 0 ? path : "(none)")
					: path + " #" + nth + ": it has " + found.Count + " active match(es), #1 to #" + found.Count + " in hierarchy order");
				return null;
			}
			return found[nth - 1];
		}

		private static void Collect(Transform t, string[] names, List<GameObject> found)
		{
			if (!t.gameObject.activeInHierarchy)
			{
				return;
			}
			Transform at = t;
			int i = names.Length - 1;
			while (i >= 0 && at != null && at.name == names[i])
			{
				at = at.parent;
				i--;
			}
			if (i < 0)
			{
				found.Add(t.gameObject);
			}
			foreach (Transform child in t)
			{
				Collect(child, names, found);
			}
		}

		/// <summary>Carries out one typed line; false once it is quit.</summary>
		public static bool Execute(string line, TextWriter output)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : string.Empty;
			// tap and hold take the rest of the line as the path, spaces included.
			string rest = words.Length > 1 ? line.Trim().Substring(command.Length).Trim() : string.Empty;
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
					// A slider shows its knob where its value sits (the option screen's volumes).
					foreach (UISlider slider in UnityEngine.Object.FindObjectsOfType<UISlider>())
					{
						output.WriteLine("  " + slider.gameObject.name + ": " + slider.sliderValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
					}
					break;
				case "tap":
				case "hold":
				{
					var quiet = new StringWriter();
					GameObject target = FindAt(rest, quiet);
					if (target == null && command == "tap" && TapSceneButton(rest))
					{
						break;
					}
					output.Write(quiet);
					if (target != null && command == "tap")
					{
						UICamera.Tap(target);
					}
					else if (target != null)
					{
						UICamera.Press(target);
						Wait(HoldSeconds);
						UICamera.Release(target);
					}
					break;
				}
				case "type":
				{
					GameObject target = words.Length > 1 ? FindAt(words[1], output) : null;
					if (target == null)
					{
						break;
					}
					// What the object carries (a placeholder's GetComponent would give it a blank one).
					UIInput input = target.GetComponents<UIInput>().FirstOrDefault();
					UISlider slider = target.GetComponents<UISlider>().FirstOrDefault();
					string text = words.Length > 2 ? words[2] : string.Empty;
					float value;
					if (input != null)
					{
						input.text = text;
						input.Submit();
					}
					else if (slider != null && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
					{
						// A drag sets the slider's value; the screen reads it on its next frame.
						slider.sliderValue = value;
					}
					else
					{
						output.WriteLine(words[1] + (slider != null ? " takes a value from 0 to 1" : " has no input"));
					}
					break;
				}
				case "cheat":
					// The cheat screen over the current scene; nothing in the game moves there.
					EngineLoop.LoadScene("CheatScene");
					break;
				case "console":
					PersistentScene.Static.GameDebugManager.ToggleConsoleWindow();
					break;
				default:
					output.WriteLine("commands: tap PATH[#N], hold PATH[#N], type NAME TEXT, screen, wait SECONDS, cheat, console, quit");
					break;
			}
			return true;
		}
	}
}
