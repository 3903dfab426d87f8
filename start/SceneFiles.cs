// The host's part of the game: what the scene and prefab files hold that a blank placeholder can't guess,
// declared beside the scene's or prefab's name for the engine stand-in to apply when it fills them.
using System;
using UnityEngine;

namespace Start
{
	public static class SceneFiles
	{
		/// <summary>The declarations: each from the code that indexes the field.</summary>
		public static void Declare()
		{
			// CardListScene.SetCardListSubType picks entry N for the CardListInfoSubType of value N; the
			// four synthesize types share one sub screen kind past the recipe list (CardListInfoQRareBurn.Initialize).
			EngineLoop.Declare("LandscapeCardList", "CardListScene.CardCardListObjects.CardListInfoSubList",
				typeof(CardListInfoEnhanceBase), typeof(CardListInfoEnhanceBurn), typeof(CardListInfoEvolveBase), typeof(CardListInfoEvolveBurn),
				typeof(CardListInfoSell), typeof(CardListInfoGrowCard), typeof(CardListInfoCraftBreak), typeof(CardListInfoGetInStorage),
				typeof(CardListInfoGetOutStorage), typeof(CardListInfoQRareBase), typeof(CardListInfoQRareBurn), typeof(CardListInfoQRareBurn),
				typeof(CardListInfoQRareBurn));
			// ItemListScene.SetItemListSubType the same by ItemListInfoSubType (WornCard = 0).
			EngineLoop.Declare("LandscapeItemList", "ItemListScene.ItemListObjects.CardListInfoSubList", typeof(ItemListInfoRecoveryWorn));
			// JPBasicPopupPanelManager indexes Panels by UiType (inquiry, help, announce, code: the coupon and referrer entry)
			// and Popups by the same values (cash check, then the four rule popups, set up as PopupAgreementComponent).
			EngineLoop.Declare("Prefab/JPBasicPopupPanel", "JPBasicPopupPanelManager.Panels",
				typeof(PopupInquiryComponent), typeof(PopupHelpComponent), typeof(PopupAnnounceComponent), typeof(PopupRecommenderComponent));
			// PopupRecommenderComponent.Update enables a code's button only when its spaced text fills the input's maxChars:
			// a coupon of seven characters ("WELC OME"), a user code of six digits ("100 001").
			EngineLoop.Declare("Prefab/JPBasicPopupPanel", "PopupRecommenderComponent.CouponCodeLabel.maxChars", 8);
			EngineLoop.Declare("Prefab/JPBasicPopupPanel", "PopupRecommenderComponent.RecommenderCodeLabel.maxChars", 7);
			EngineLoop.Declare("Prefab/JPBasicPopupPanel", "JPBasicPopupPanelManager.Popups",
				typeof(MonoBehaviour), typeof(PopupAgreementComponent), typeof(PopupAgreementComponent), typeof(PopupAgreementComponent),
				typeof(PopupAgreementComponent));
			// Every scene's base menu: BaseMenuTemplateComponent.SetBoosterInfoUi indexes one sprite per non-None BoosterType.
			int boosters = Enum.GetValues(typeof(Shared.DataClass.BoosterType)).Length - 1;
			foreach (string[] scene in Host.Scenes)
			{
				EngineLoop.Declare(scene[0], "BaseMenuTemplateComponent.BoosterOnSprites", boosters);
				EngineLoop.Declare(scene[0], "BaseMenuTemplateComponent.BoosterOffSprites", boosters);
			}
			// HomeScene.MakeEggAccelResultTime: panel 0 and one for each speed-up of 30 to 1440 minutes (1 to 6).
			EngineLoop.Declare("LandscapeBasic", "HomeScene.EggAccelObjects.EggAccelTimePanel", 7);
			// CardEnhanceScene.RefreshGauge: a cell per enhance count (the card table's EnhanceCount is 5) and the over cell last.
			EngineLoop.Declare("LandscapeEnhance", "CardEnhanceScene.CardEnhanceInfos.EnhanceGaugeButtons", 6);
			// CardDetailPopupComponent.RefreshGauge: the same gauge on the card detail popup (a hold on a card).
			EngineLoop.Declare("Prefab/CardDetailPopup", "CardDetailPopupComponent.CardDetailObjects.EnhanceGaugeButtons", 6);
			// DeckSettingScene.Awake: five active and five passive deck slots, each card built under its slot's panel (GetDeckPanel).
			EngineLoop.Declare("LandscapeDeckSetting", "DeckSettingScene.DeckSettingObjects.DeckPanelList1", 5);
			EngineLoop.Declare("LandscapeDeckSetting", "DeckSettingScene.DeckSettingObjects.DeckPanelList2", 5);
			// GachaShowScene.IsUiCoveredAll: the cover over the whole UI is held hidden, shown only over the owner's results
			// (BuildGachaResultComponent); shown, no card of the show is ever built.
			EngineLoop.Declare("LandscapeGachaShow", "GachaShowScene.CubeRoomObjects.CoverAllUiObject", false);
		}
	}
}
