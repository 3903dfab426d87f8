// Stand-in for the game's server: the in-memory account a registeraccount creates and later
// requests read and change (partial, so a feature area adds its own state in its own file).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Shared;
using Shared.DataClass;

namespace GameServer
{
	public partial class Account
	{
		public AccountInfo Info;
		public string SessionId;
		public List<UserCardInfo> Cards = new List<UserCardInfo>();
		public List<CardDeckInfo> Decks = new List<CardDeckInfo>();
		public List<UserItemData> Items = new List<UserItemData>();
		public List<FriendInfo> Friends = new List<FriendInfo>();

		/// <summary>The last user code given: each account made gets the next (six digits, from 100001).</summary>
		static int lastUserCode = 100000;

		/// <summary>A new player: level 1, a name set, the first cards of the shipped card table in deck 0, in slots from 1 (the client reads slot 0 as no card).</summary>
		public static Account Create(string loginId)
		{
			long now = Server.NowMs;
			var account = new Account
			{
				Info = new AccountInfo
				{
					LoginId = loginId,
					UserCode = System.Threading.Interlocked.Increment(ref lastUserCode),
					NickName = "Player" + loginId,
					Level = 1,
					Money = 1000,
					Sp = new TimeStatInfoWithMax { Value = 10, MaxValue = 10, LastUpdatedTimeMs = now },
					Bp = new TimeStatInfoWithMax { Value = 3, MaxValue = 3, LastUpdatedTimeMs = now },
					MaxCost = 50,
					MaxFriendCount = 20,
					AccountFlag = AccountFlags.NameSet,
					AvatarSkinIndics = new int[0],
				},
			};
			foreach (CardData card in Tables.Cards().Take(3))
			{
				account.Cards.Add(new UserCardInfo
				{
					SlotIndex = account.Cards.Count + 1, CardNumber = card.Number, Level = 1, CreatedTimeMs = now,
				});
			}
			account.Decks.Add(new CardDeckInfo
			{
				ActiveIndices = account.Cards.Select(c => c.SlotIndex).ToArray(), PassiveIndices = new int[0],
			});
			// The deck screen steps through four decks (DeckSettingScene.OnClickNextDeck); the other three are empty.
			account.Deck(3);
			return account;
		}

		public CardCollection[] Collections()
		{
			return Cards.Select(c => c.CardNumber).Distinct()
				.Select(n => new CardCollection { CardNumber = n, CollectionBit = 1 }).ToArray();
		}
	}

	public static class AccountFlags
	{
		/// <summary>The AccountFlag text with the name-set bit (AccountFlagType.NickNameSet) on.</summary>
		public static readonly string NameSet = ((long)AccountFlagType.NickNameSet).ToString();
	}

	/// <summary>The shipped data the server reads: Resources/Config and the table files.</summary>
	public static class Tables
	{
		public static IDictionary Config()
		{
			string dir = Path.Combine(Server.RootPath, "Resources");
			string file = Directory.GetFiles(dir, "Config.*").First();
			return (IDictionary)MiniJSON.Json.Deserialize(File.ReadAllText(file));
		}

		/// <summary>The rows of a table file (UTF-16LE with BOM, comma-separated JSON objects) of the common table folder.</summary>
		public static List<IDictionary> Rows(string fileName)
		{
			var rows = new List<IDictionary>();
			string file = Directory.GetFiles(Path.Combine(Server.RootPath, "Assetbundle", "assetbundles", "Common"), fileName, SearchOption.AllDirectories).FirstOrDefault();
			if (file == null)
			{
				return rows;
			}
			var parser = new MiniJSON.Json.JsonArrayParser(File.ReadAllText(file, Encoding.Unicode).TrimEnd().TrimEnd(','));
			for (var row = parser.GetNextData() as IDictionary; row != null; row = parser.GetNextData() as IDictionary)
			{
				rows.Add(row);
			}
			return rows;
		}

		/// <summary>The rows of a table file read into its data class; a row that doesn't read is passed over.</summary>
		public static List<T> Parse<T>(string fileName)
		{
			var list = new List<T>();
			foreach (IDictionary row in Rows(fileName))
			{
				T data;
				if (JsonDeserializer.ParseJsonObject(row, out data, false))
				{
					list.Add(data);
				}
			}
			return list;
		}

		public static IEnumerable<CardData> Cards()
		{
			return Parse<CardData>("CardInfoScript.txt");
		}
	}
}
