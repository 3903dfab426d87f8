// Stand-in for the game's server: the world map, adventure and dimension handlers (arealist,
// areaenter, adventure, dimension, reviewreward) and the account's progress through the areas.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shared;
using Shared.BaseSocketItem;
using Shared.DataClass;
using static GameServer.Reply;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The small zone entered last and the player's place in it.</summary>
		public UserAreaMapData AreaMap;
		/// <summary>The reached small zone of each middle zone, by middle zone number.</summary>
		public Dictionary<int, UserAdventureDataSub> AdventureProgress = new Dictionary<int, UserAdventureDataSub>();
	}

	public static class MapHandlers
	{
		/// <summary>How long a trigger zone (a dimension) stays open from the area list that shows it.</summary>
		public const long TriggerEventTimeMs = 24L * 60 * 60 * 1000;
		public const int ReviewRewardCash = 50;

		[Handler]
		public static Shared.AreaList.Response AreaList(Shared.AreaList.Request request, Session session)
		{
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(new Shared.AreaList.Response(), ErrorMessageKey.SESSION_EXPIRED);
			}
			List<MiddleZoneData> middleZones = Tables.Parse<MiddleZoneData>("MiddlezoneInfoScript.txt");
			foreach (MiddleZoneData middleZone in middleZones.Where(z => !z.IsTriggerZone()))
			{
				Progress(account, middleZone.ZoneNumber);
			}
			long now = Server.NowMs;
			return new Shared.AreaList.Response
			{
				UserAreaMapData = account.AreaMap,
				AreaInfo = new UserAdventureData { SubDatas = account.AdventureProgress.Values.ToArray() },
				InactiveSmallzoneIds = new int[0],
				TriggerEvent = Tables.Parse<SmallZoneData>("SmallzoneInfoScript.txt").Where(z => z.IsTriggerZone())
					.Select(z => new TriggerEventAdventureData
					{
						ZoneNumber = z.ZoneNumber, EndTimeMs = now + TriggerEventTimeMs, Type = EventTriggerByType.None,
						EventKey = "rift" + z.ZoneNumber,
					}).ToArray(),
				IsActivedEndlessArea = true,
				// Each challenge middle zone lists the one mission battlechallengeinfo describes.
				ChallengeMission = middleZones.Where(z => z.ZoneSubType == (int)ZoneSubType.Challenge)
					.Select(z => new ChallengeMissionListData { MiddleZone = z.ZoneNumber, List = new[] { BattleHandlers.ChallengeMission } }).ToArray(),
				CompletedChallengeIndex = new int[0],
				DailyZoneInfo = new DailyZoneEnterCountInfo[0],
				BlockButton = new int[0],
			};
		}

		/// <summary>
		/// Entering a zone costs its EnterSp. A zone not finished is taken up where the player left
		/// it; any other entry starts a new map at the start cell.
		/// </summary>
		[Handler]
		public static Shared.AreaEnter.Response AreaEnter(Shared.AreaEnter.Request request, Session session)
		{
			var response = new Shared.AreaEnter.Response { Cash = -1, FreeCash = -1 };
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			SmallZoneData zone = SmallZone(request.AreaId);
			if (zone == null)
			{
				response.ErrorCode = Shared.AreaEnter.ErrorCode.Reload;
				return Refuse(response, ErrorMessageKey.AREAENTER_ERROR_DATA);
			}
			if (zone.LimitLevel > account.Info.Level)
			{
				return Refuse(response, ErrorMessageKey.AREAENTER_LEVEL_LIMIT);
			}

			bool isNewMap = account.AreaMap == null || account.AreaMap.ZoneNumber != zone.ZoneNumber || account.AreaMap.Completed;
			if (isNewMap)
			{
				if (account.Info.Sp.Value < zone.EnterSp)
				{
					response.ErrorCode = Shared.AreaEnter.ErrorCode.NotEnoughSp;
					response.Sp = account.Info.Sp;
					return Refuse(response, ErrorMessageKey.AREAENTER_NOT_ENOUGH_SP);
				}
				account.Info.Sp.Value -= zone.EnterSp;
				account.Info.Sp.LastUpdatedTimeMs = Server.NowMs;
				account.AreaMap = new UserAreaMapData
				{
					ZoneNumber = zone.ZoneNumber, EventKey = request.EventKey, EventType = request.Type,
					ActiveTriggerEvents = new int[0], PrevLevel = account.Info.Level, PostLevel = account.Info.Level,
				};
				Stats(account, account.AreaMap);
			}
			response.UserAreaMapData = account.AreaMap;
			response.IsNewMap = isNewMap;
			response.Sp = account.Info.Sp;
			return response;
		}

		/// <summary>
		/// One step: forward (+Y), or left (-X) on a branch. The event on the cell reached is the
		/// step's result; the step onto a cell with nothing ahead clears the zone.
		/// </summary>
		[Handler]
		public static Shared.Adventure.Response Adventure(Shared.Adventure.Request request, Session session)
		{
			var response = new Shared.Adventure.Response { IsBranching = request.IsBranching };
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			UserAreaMapData map = account.AreaMap;
			SmallZoneData zone = map == null ? null : SmallZone(map.ZoneNumber);
			if (zone == null || map.Completed)
			{
				response.ErrorCode = Shared.Adventure.ErrorCode.Reload;
				return Refuse(response, ErrorMessageKey.ADV_ZONE_NONACTIVE);
			}
			AreaMap area = AreaMap.Load(zone.MapFileName);
			int cellX = request.IsBranching ? map.CellX - 1 : map.CellX;
			int cellY = request.IsBranching ? map.CellY : map.CellY + 1;
			if (!area.HasTile(cellX, cellY))
			{
				response.ErrorCode = Shared.Adventure.ErrorCode.Reload;
				return Refuse(response, ErrorMessageKey.ADV_ZONE_NONACTIVE);
			}

			map.CellX = cellX;
			map.CellY = cellY;
			map.MoveCount++;
			AreaMap.Event met = area.EventAt(cellX, cellY);
			if (met != null)
			{
				response.MapEvenType = met.Type;
				response.MapEvenValue = met.Type == MapEventType.EncounterMonster ? BattleHandlers.Encounter(session, met.Value) : Apply(account, met);
			}
			if (!area.HasTile(cellX, cellY + 1))
			{
				Clear(account, zone);
			}
			Stats(account, map);
			response.AreaMapData = map;
			response.AdventureData = Progress(account, zone.ParentZoneNumber);
			response.Sp = account.Info.Sp;
			return response;
		}

		/// <summary>
		/// One flight of a dimension: the rewards of the next cell. MoveCount counts the moves of the
		/// run; the move onto the last cell ends the run, clears the zone and reports 0.
		/// </summary>
		[Handler]
		public static Shared.Dimension.Response Dimension(Shared.Dimension.Request request, Session session)
		{
			var response = new Shared.Dimension.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			UserAreaMapData map = account.AreaMap;
			SmallZoneData zone = map == null ? null : SmallZone(map.ZoneNumber);
			if (zone == null || !zone.IsTriggerZone() || map.Completed)
			{
				response.ErrorCode = Shared.Dimension.ErrorCode.Reload;
				return Refuse(response, ErrorMessageKey.ADV_ZONE_NONACTIVE);
			}
			AreaMap area = AreaMap.Load(zone.MapFileName);
			map.CellY++;
			map.MoveCount++;
			AreaMap.Event met = area.EventAt(map.CellX, map.CellY);
			response.DimensionRewardDatas = met == null ? new DimensionRewardData[0] : new[]
			{
				new DimensionRewardData { MapEventType = met.Type, EventValueJsonString = Apply(account, met) },
			};
			if (!area.HasTile(map.CellX, map.CellY + 1))
			{
				Clear(account, zone);
				map.MoveCount = 0;
			}
			Stats(account, map);
			response.UserAreaMapData = map;
			response.Sp = account.Info.Sp;
			return response;
		}

		[Handler]
		public static Shared.ReviewReward.Response ReviewReward(Shared.ReviewReward.Request request, Session session)
		{
			var response = new Shared.ReviewReward.Response();
			Account account = session.Account;
			if (account == null)
			{
				return Refuse(response, ErrorMessageKey.SESSION_EXPIRED);
			}
			if (account.Info.ReviewRewardTime != 0)
			{
				response.ErrorCode = Shared.ReviewReward.ErrorCode.AlreadyReceived;
				return Refuse(response, ErrorMessageKey.FAIL);
			}
			account.Info.ReviewRewardTime = Server.NowMs / 1000;
			if (request.Reviewed)
			{
				account.Info.FreeCash += ReviewRewardCash;
			}
			return response;
		}

		/// <summary>The event's stat change on the account, as the JSON text of the step's event value.</summary>
		private static string Apply(Account account, AreaMap.Event met)
		{
			switch (met.Type)
			{
				case MapEventType.GetMoney:
					account.Info.Money += met.Value;
					return StatUp(met.Value, account.Info.Money);
				case MapEventType.GetExp:
					account.Info.Exp += met.Value;
					return StatUp(met.Value, account.Info.Exp);
				case MapEventType.RecoverSp:
					account.Info.Sp.Value = Math.Min(account.Info.Sp.MaxValue, account.Info.Sp.Value + met.Value);
					return StatUp(met.Value, account.Info.Sp.Value);
				case MapEventType.Speak:
					return MiniJSON.Json.Serialize(new Dictionary<string, object> { { "EventValue", met.Value } });
				case MapEventType.GetItem:
					UserItemData item = account.Items.FirstOrDefault(i => i.Number == met.Value);
					if (item == null)
					{
						account.Items.Add(item = new UserItemData { Number = met.Value });
					}
					item.Stack++;
					return JsonDeserializer.EncodeJsonString(new RewardItemData { Number = item.Number, Stack = item.Stack, Count = 1 }, true);
			}
			return string.Empty;
		}

		private static string StatUp(int added, long final)
		{
			return JsonDeserializer.EncodeJsonString(new Shared.Adventure.EventStatUp { AddedValue = added, FinalValue = final }, true);
		}

		/// <summary>The zone's clear: its clear rewards, and the middle zone's progress past it.</summary>
		private static void Clear(Account account, SmallZoneData zone)
		{
			UserAreaMapData map = account.AreaMap;
			map.Completed = true;
			map.ClearExp = zone.ClearExp;
			map.ClearMoney = zone.ClearMoney;
			account.Info.Exp += zone.ClearExp;
			account.Info.Money += zone.ClearMoney;

			MiddleZoneData middleZone = Tables.Parse<MiddleZoneData>("MiddlezoneInfoScript.txt").FirstOrDefault(z => z.ZoneNumber == zone.ParentZoneNumber);
			if (middleZone != null && !middleZone.IsTriggerZone())
			{
				UserAdventureDataSub progress = Progress(account, middleZone.ZoneNumber);
				progress.ZoneIndex = Math.Max(progress.ZoneIndex, zone.ZoneNumber - middleZone.SmallzoneStartNumber + 1);
				progress.NewIndex = Math.Max(progress.NewIndex, progress.ZoneIndex);
			}
		}

		private static void Stats(Account account, UserAreaMapData map)
		{
			map.Exp = account.Info.Exp;
			map.Money = account.Info.Money;
		}

		private static UserAdventureDataSub Progress(Account account, int middleZoneNumber)
		{
			UserAdventureDataSub progress;
			if (!account.AdventureProgress.TryGetValue(middleZoneNumber, out progress))
			{
				progress = new UserAdventureDataSub { ZoneNumber = middleZoneNumber };
				account.AdventureProgress.Add(middleZoneNumber, progress);
			}
			return progress;
		}

		private static SmallZoneData SmallZone(int zoneNumber)
		{
			return Tables.Parse<SmallZoneData>("SmallzoneInfoScript.txt").FirstOrDefault(z => z.ZoneNumber == zoneNumber);
		}

		/// <summary>A small zone's map file (Area/&lt;MapFileName&gt; beside the tables): its tiles and events.</summary>
		private class AreaMap
		{
			public class Event
			{
				public MapEventType Type;
				public int Value;
			}

			private readonly HashSet<long> _tiles = new HashSet<long>();
			private readonly Dictionary<long, Event> _events = new Dictionary<long, Event>();

			private static long Cell(long x, long y)
			{
				return (x << 32) ^ (y & 0xffffffffL);
			}

			public static AreaMap Load(string mapFileName)
			{
				string file = Path.Combine(Server.RootPath, "Assetbundle", "assetbundles", "Common", "Area", mapFileName);
				var json = (IDictionary)MiniJSON.Json.Deserialize(File.ReadAllText(file));
				var area = new AreaMap();
				foreach (IDictionary tile in (IList)json["Tiles"])
				{
					area._tiles.Add(Cell(Convert.ToInt64(tile["CellX"]), Convert.ToInt64(tile["CellY"])));
				}
				foreach (IDictionary row in (IList)json["Events"])
				{
					var type = (MapEventType)Enum.Parse(typeof(MapEventType), (string)row["MapEventType"]);
					var cells = (IList)row["TileList"];
					for (int i = 0; i + 1 < cells.Count && type != MapEventType.Start; i += 2)
					{
						area._events[Cell(Convert.ToInt64(cells[i]), Convert.ToInt64(cells[i + 1]))] =
							new Event { Type = type, Value = row.Contains("MapEventValue1") ? Convert.ToInt32(row["MapEventValue1"]) : 0 };
					}
				}
				return area;
			}

			public bool HasTile(int x, int y)
			{
				return _tiles.Contains(Cell(x, y));
			}

			public Event EventAt(int x, int y)
			{
				Event met;
				return _events.TryGetValue(Cell(x, y), out met) ? met : null;
			}
		}
	}
}
