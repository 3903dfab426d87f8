// Fourteen client files in the global namespace name SceneType without importing Shared (others
// qualify it as Shared.SceneType); this alias lets both forms bind.
global using SceneType = Shared.SceneType;

namespace Shared
{
	/// <summary>
	/// The scenes the client moves between; each member's name is the name of its scene. None means
	/// no scene.
	/// </summary>
	public enum SceneType
	{
		None,
		Persistent,
		Title,
		Update,
		LandscapeLogin,
		LandscapeRegisterAccount,
		LandScapeNickName,
		LandscapeBasic,
		LandscapeAreaList,
		LandscapeAdventure,
		LandscapeDimension,
		LandscapeEndlessArea,
		LandscapeChallengeArea,
		LandscapeBattleSummon,
		LandscapeRaidList,
		LandscapeWorldBoss,
		LandscapePartyBattle,
		LandscapeRanking,
		LandscapeRankingSummary,
		LandscapeGacha,
		LandscapeGachaShow,
		LandscapeAuctionGacha,
		LandscapeCardList,
		LandscapeEnhance,
		LandscapeEvolve,
		LandscapeSell,
		LandscapeCardStorage,
		LandscapeSynthesize,
		LandscapeCraftBreak,
		LandscapeCraftCreate,
		LandscapeDeckSetting,
		LandscapeCardCollection,
		LandscapeCardDetail,
		LandscapeItemList,
		LandscapeInventory,
		LandscapeRecoveryList,
		LandscapeRecovery,
		LandscapeFriend,
		LandscapeMailNew,
		LandscapeMission,
		LandscapeUserInfo,
		LandscapeSelectAvatar,
		LandscapeOption,
		LandscapeShop,
		LandscapePreset,
		LandscapeMyInfo,
	}
}
