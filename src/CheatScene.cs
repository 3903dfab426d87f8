/*
 * Provides a debug panel scene where a tester can send stat, zone, summon, monthly-cash, new-user,
 * account, endless-area and booster requests to the server and see the results. Awake hooks the
 * containers' buttons to handlers. Most handlers read numbers or text from UI inputs, build a
 * Shared request and pass it to PersistentScene.RequestToServer. Success callbacks write returned
 * values into PersistentScene's shared account state, and OnStatModified mirrors stat changes back
 * into this scene's labels. Update polls the background music player every frame to show playback
 * time, and a popup test queue collects random popup commands and replays them in a coroutine,
 * each after its own delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// Derives from BaseScene, which supplies the stat-viewer binding, the stat-change hook and
/// RefreshStatObserver used here.
/// </summary>
public class CheatScene : BaseScene {
    /// <summary>
    /// Groups the scene's main action buttons, set in the inspector; PopupCountLabel shows the size
    /// of the popup test queue and PushSound is played by the popup test callbacks.
    /// </summary>
    [Serializable]
    public class CheatGameObjectContainer {
        public GameObject RecoverSpButton;
        public GameObject MapClearButton;
        public GameObject SummonClearButton;
        public GameObject MonthlyReceiveButton;
        public GameObject NewUserDayPassButton;
        public GameObject NewUserResetButton;
        public GameObject AccountResetButton;
        public GameObject AccountDeleteButton;
        public GameObject DimensionTestButton;
        public GameObject EndlessAreaButton;
        public GameObject BoosterButton;

        public GameObject RegisterPopupButton;
        public GameObject RunPopupButton;
        public GameObject DeleteVoiceButton;
        public UILabel PopupCountLabel;
        public AudioSource PushSound;
	}


    /// <summary>
    /// Controls for the endless area panel: EndlessAreaButton shows or hides RootPanel, and
    /// OnEndlessAreaLevelSet parses LevelInput.
    /// </summary>
    [Serializable]
    public class CheatEndlessAreaObjectContainer {
        public GameObject RootPanel;
        public GameObject ResetButton;
        public UIInput LevelInput;
        public GameObject SetButton;
	}


    /// <summary>
    /// Controls for the booster panel; CurrentBoosterLabel's text doubles as the booster type that
    /// OnBoosterSet sends, and the four choice buttons write it.
    /// </summary>
    [Serializable]
    public class CheatBoosterObjectContainer {
        public GameObject RootPanel;
        public GameObject ResetButton;
        public GameObject AllSetButton;
        public GameObject SetButton;
        public GameObject ExpAccountButton;
        public GameObject ExpCardButton;
        public GameObject GoldButton;
        public GameObject CostButton;

        public UILabel CurrentBoosterLabel;
        public UIInput TimeSecInput;
        public UIInput PercentageInput;
	}


    /// <summary>
    /// Each CheatTemplateComponent row supplies an Input to read, a Value label to show the result
    /// and a Button, all used by RequestCheatStat.
    /// </summary>
    [Serializable]
    public class CheatStatGameObjectContainer {
        public CheatTemplateComponent Cash;
        public CheatTemplateComponent Exp;
        public CheatTemplateComponent Fp;
        public CheatTemplateComponent Level;
        public CheatTemplateComponent Sp;
        public CheatTemplateComponent Bp;
        public CheatTemplateComponent Money;
        public CheatTemplateComponent Nortator;
        public CheatTemplateComponent Localize;
	}


    /// <summary>
    /// Music test controls: MusicNameInput names the clip OnToggleMusic plays, and MusicStatusLabel
    /// is rewritten every frame by UpdateMusicStatus.
    /// </summary>
    [Serializable]
    public class CheatSoundObjectContainer {
        public UIInput MusicNameInput;
        public UILabel MusicStatusLabel;
        public GameObject MusicPlayToggleButton;
	}
    
    public CheatGameObjectContainer CheatGameObjects;
    public CheatStatGameObjectContainer CheatStatGameObjects;
    public CheatSoundObjectContainer CheatSoundObjects;
    public CheatEndlessAreaObjectContainer CheatEndlessAreaObjects;
    public CheatBoosterObjectContainer CheatBoosterObjects;

    /// <summary>
    /// Status label text captured when OnToggleMusic stops the music, so UpdateMusicStatus can keep
    /// showing the stop time while nothing plays.
    /// </summary>
    private string _musicFreezeString;

    /// <summary>
    /// Calls the base hook first, then mirrors only Level, Cash, CurrentSp and CurrentBp into this
    /// scene's rows; other stat types only reach the base handling.
    /// </summary>
    public override void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount) {
        base.OnStatModified(statType, isInitial, value, modifiedAmount);

        switch (statType) {
            case StatType.Level:
                // Reads the level from AccountInfo rather than from the value argument.
                UIHelper.SetUiLabelText(CheatStatGameObjects.Level.Value, PersistentScene.Static.AccountInfo.Level);
                break;
            case StatType.Cash:
                PersistentScene.Static.SetCashUiLabel(CheatStatGameObjects.Cash.Value);
                // Both cash rows are written even though Awake shows only one of them, so either
                // row is current if the account type differs.
                PersistentScene.Static.SetCashUiLabel(CheatStatGameObjects.Nortator.Value);
                break;
            case StatType.CurrentSp:
                UIHelper.SetUiLabelText(CheatStatGameObjects.Sp.Value, PersistentScene.Static.AccountInfo.Sp.Value);
                break;
            case StatType.CurrentBp:
                UIHelper.SetUiLabelText(CheatStatGameObjects.Bp.Value, PersistentScene.Static.AccountInfo.Bp.Value);
                break;
        }
	}

    private void Awake() {
        // stat을 관찰하도록 등록
        BindStatViewer(this.BaseStatTemplateComponent.StatGameObjectContainer);

        // The Localize button is hooked to OnLocalize, which has an empty body, so pressing it
        // changes nothing.
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Level.Button, gameObject, OnLevel, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Sp.Button, gameObject, OnSp, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Bp.Button, gameObject, OnBp, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Money.Button, gameObject, OnMoney, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Exp.Button, gameObject, OnExp, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Fp.Button, gameObject, OnFP, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Cash.Button, gameObject, OnCash, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Nortator.Button, gameObject, OnNortator, true);
        UIHelper.RegisterUIButtonHandler(CheatStatGameObjects.Localize.Button, gameObject, OnLocalize, true);

        UIHelper.RegisterUIButtonHandler(CheatGameObjects.RecoverSpButton, gameObject, OnRecoverSp, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.MapClearButton, gameObject, OnMapClear, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.SummonClearButton, gameObject, OnSummonClear, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.MonthlyReceiveButton, gameObject, OnMonthlyReceive, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.NewUserDayPassButton, gameObject, OnNewUserDayPass, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.NewUserResetButton, gameObject, OnNewUserReset, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.AccountResetButton, gameObject, OnAccountReset, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.AccountDeleteButton, gameObject, OnAccountDelete, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.DimensionTestButton, gameObject, OnDimensionTest, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.EndlessAreaButton, gameObject, OnEndlessArea, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.BoosterButton, gameObject, OnBooster, true);
        UIHelper.RegisterUIButtonHandler(CheatSoundObjects.MusicPlayToggleButton, gameObject, OnToggleMusic, true);
        
        // Only one cash row is shown: the Nortator row for Nortator accounts and the regular cash
        // row for others.
        var isNortator = PersistentScene.Static.IsNortatorAccount();
        UIHelper.EnableGameObject(CheatStatGameObjects.Cash, !isNortator);
        UIHelper.EnableGameObject(CheatStatGameObjects.Nortator, isNortator == true);

        UIHelper.RegisterUIButtonHandler(CheatEndlessAreaObjects.ResetButton, gameObject, OnEndlessAreaReset, true);
        UIHelper.RegisterUIButtonHandler(CheatEndlessAreaObjects.SetButton, gameObject, OnEndlessAreaLevelSet, true);

        UIHelper.RegisterUIButtonHandler(CheatBoosterObjects.ResetButton, gameObject, OnBoosterReset, true);
        UIHelper.RegisterUIButtonHandler(CheatBoosterObjects.AllSetButton, gameObject, OnBoosterAllSet, true);
        UIHelper.RegisterUIButtonHandler(CheatBoosterObjects.SetButton, gameObject, OnBoosterSet, true);
        UIHelper.RegisterUIButtonHandler(CheatBoosterObjects.ExpAccountButton, gameObject, OnBoosterChoiceExpAccount, true);
        UIHelper.RegisterUIButtonHandler(CheatBoosterObjects.ExpCardButton, gameObject, OnBoosterChoiceExpCard, true);
        UIHelper.RegisterUIButtonHandler(CheatBoosterObjects.GoldButton, gameObject, OnBoosterChoiceGold, true);
        UIHelper.RegisterUIButtonHandler(CheatBoosterObjects.CostButton, gameObject, OnBoosterChoiceCost, true);
        
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.RegisterPopupButton, gameObject, OnClickRegisterPopup, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.RunPopupButton, gameObject, OnClickRunPopup, true);
        UIHelper.RegisterUIButtonHandler(CheatGameObjects.DeleteVoiceButton, gameObject, OnDeleteVoice, true);
        
        // Runs after every handler is registered, so the localize row is filled before the first
        // frame.
        InitUI();
    }

    /// <summary>
    /// Closes the debug console window when this scene is torn down.
    /// </summary>
    private void OnDestroy() {
        PersistentScene.Static.GameDebugManager.ShowConsoleWindow(false);
    }
    
    /// <summary>
    /// Refreshes the music time label every frame, whether or not music is playing.
    /// </summary>
    private void Update() {
        UpdateMusicStatus();
    }
    
    private void InitUI() {
        UIHelper.SetUiLabelText(CheatStatGameObjects.Localize.Value, PersistentScene.Static.LocalizeOptionManager.LocalizeIndex);
    }

    private void OnLocalize() {
    }
    
    /// <summary>
    /// Each of these stat handlers forwards its own row and the matching cheat type to
    /// RequestCheatStat; the Nortator row sends NortatorCash.
    /// </summary>
    private void OnLevel() {
        RequestCheatStat(CheatStatGameObjects.Level, Shared.CheatStat.CheatType.Level);
    }

    private void OnSp() {
        RequestCheatStat(CheatStatGameObjects.Sp, Shared.CheatStat.CheatType.Sp);
    }

    private void OnBp() {
        RequestCheatStat(CheatStatGameObjects.Bp, Shared.CheatStat.CheatType.Bp);
    }

    private void OnMoney() {
        RequestCheatStat(CheatStatGameObjects.Money, Shared.CheatStat.CheatType.Money);
    }

    private void OnExp() {
        RequestCheatStat(CheatStatGameObjects.Exp, Shared.CheatStat.CheatType.Exp);
    }

    private void OnFP() {
        RequestCheatStat(CheatStatGameObjects.Fp, Shared.CheatStat.CheatType.Fp);
    }

    private void OnCash() {
        RequestCheatStat(CheatStatGameObjects.Cash, Shared.CheatStat.CheatType.Cash);
    }

    private void OnNortator() {
        RequestCheatStat(CheatStatGameObjects.Nortator, Shared.CheatStat.CheatType.NortatorCash);
    }
    

    /// <summary>
    /// Asks the server to recover Sp; RequestCheatRecover applies the returned time stat.
    /// </summary>
    private void OnRecoverSp() {
        RequestCheatRecover(Shared.CheatRecover.CheatType.Sp);
    }

    /// <summary>
    /// Sends the integer typed in the row's Input as the new value for one stat, then shows the
    /// server's value and pushes it into shared state. A null row is ignored.
    /// </summary>
    private void RequestCheatStat(CheatTemplateComponent component, Shared.CheatStat.CheatType cheatType) {
        if(component == null) {
            return;
        }
        
        int i = 0;
        // TryParse leaves i at 0 on failure, so empty text, "abc" or "12.5" all send Value 0.
        Int32.TryParse(component.Input.text, out i);

        Shared.CheatStat.Request request = new Shared.CheatStat.Request {
            Type = cheatType,
            Value = i
        };
        // The success callback switches on response.Type from the server, not on the requested
        // cheatType, and always writes response.Value into the row's label first.
        PersistentScene.RequestToServer(request, delegate (Shared.CheatStat.Response response) {
            UIHelper.SetUiLabelText(component.Value, response.Value);
                
            switch(response.Type) {
                // Sp and Bp go through SetTimeStat with the response's TimeStatInfo instead of a
                // plain value.
                case Shared.CheatStat.CheatType.Sp:
                    PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.TimeStatInfo);
                    break;
                case Shared.CheatStat.CheatType.Bp:
                    PersistentScene.Static.SetTimeStat(StatType.CurrentBp, response.TimeStatInfo);
                    break;
                case Shared.CheatStat.CheatType.Level:
                    // A level change that carries LevelUpInfo goes through SetLevelUpStat; without
                    // it the level is set directly.
                    if(response.LevelUpInfo != null) {
                        PersistentScene.Static.SetLevelUpStat(response.LevelUpInfo);
                    }
                    else {
                        PersistentScene.Static.SetStat(StatType.Level, response.Value);
                        
                    }
                    break;
                case Shared.CheatStat.CheatType.Money:
                    PersistentScene.Static.SetStat(StatType.Money, response.Value);
                    break;
                case Shared.CheatStat.CheatType.Exp:
                    PersistentScene.Static.SetStat(StatType.Exp, response.Value);
                    break;
                case Shared.CheatStat.CheatType.Fp:
                    PersistentScene.Static.SetStat(StatType.Fp, response.Value);
                    break;
                case Shared.CheatStat.CheatType.Cash:
                // Both cash kinds update the same FreeCash stat, which OnStatModified then copies
                // into both cash rows.
                case Shared.CheatStat.CheatType.NortatorCash:
                    PersistentScene.Static.SetStat(StatType.FreeCash, response.Value);
                    break;
            }
            
        }, delegate (Shared.CheatStat.Response response) {
            // The failure callback turns the response's message key and argument into localized
            // text and shows it in an error popup.
            string errorMessageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(errorMessageText);
        });
    }

    /// <summary>
    /// Only the Sp recovery type is applied on success; any other returned type leaves local state
    /// unchanged.
    /// </summary>
    private void RequestCheatRecover(Shared.CheatRecover.CheatType cheatType) {
        Shared.CheatRecover.Request request = new Shared.CheatRecover.Request {
            Type = cheatType
        };

        
        PersistentScene.RequestToServer(request, delegate (Shared.CheatRecover.Response response) {
            switch(response.Type) {
                case Shared.CheatRecover.CheatType.Sp:
                    PersistentScene.Static.SetTimeStat(StatType.CurrentSp, response.Value);
                    break;
            }
            
        }, delegate (Shared.CheatRecover.Response response) {
            string errorMessageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowErrorPopup(errorMessageText);
        });
    }
    
    
    private void OnMapClear() {
        // Asks for confirmation first; the request is sent only if the tester confirms.
        PersistentScene.Static.ShowConfirmPopup(UtilityLocalize.GetClientTextMessage(MessageKey.CHEAT_MAPCLEAR_CONFIRM), delegate {
            // Passes -1, which is also the parameter's default value.
            RequestCheatZone(-1);
        });
    }
    
    private void RequestCheatZone(int smallZoneNumber = -1) {
        Shared.CheatZone.Request request = new Shared.CheatZone.Request {
            SmallZoneNumber = smallZoneNumber
        };
        // No success or failure callback is given, so the reply updates no local state here.
        PersistentScene.RequestToServer(request, null, null);
    }
    
    private void OnSummonClear() {
        // Same confirm-then-send pattern as map clear, with an empty request body.
        PersistentScene.Static.ShowConfirmPopup(UtilityLocalize.GetClientTextMessage(MessageKey.CHEAT_SUMMONCLEAR_CONFIRM), delegate {
            RequestSummonClear();
        });
    }
    
    private void RequestSummonClear() {
        Shared.CheatSummonMonster.Request request = new Shared.CheatSummonMonster.Request {
        };
        PersistentScene.RequestToServer(request, null, null);
    }
    
    /// <summary>
    /// Sends at once with no confirmation and no failure callback.
    /// </summary>
    private void OnMonthlyReceive() {
        Shared.CheatMonthlyReceive.Request request = new Shared.CheatMonthlyReceive.Request();
        PersistentScene.RequestToServer(request, delegate (Shared.CheatMonthlyReceive.Response response) {
            // Cash is applied only when it is not negative; for example, a Cash of -1 leaves
            // FreeCash unchanged while the popup is still prepared.
            if(response.UserMonthlyInfo.Cash >= 0) {
                PersistentScene.Static.SetStat(StatType.FreeCash, response.UserMonthlyInfo.Cash);
            }
            
            PopupMonthlyCashComponent monthlyCashComponent = GetMonthlyCashComponent();
            bool isSuccess = monthlyCashComponent.SetData(response.UserMonthlyInfo);
            // When SetData reports failure, the popup is not shown.
            if (isSuccess == false) {
                return;
            }
            monthlyCashComponent.ShowPopup();
        });
    }
    
    private void OnNewUserDayPass() {
        RequestNewUser(Shared.CheatNewUser.Type.DayPass);
    }
    
    private void OnNewUserReset() {
        RequestNewUser(Shared.CheatNewUser.Type.Reset);
    }
    
    /// <summary>
    /// Sends a new-user cheat of the given type and shows the server's message in a general popup,
    /// reusing GetErrorMessage only to localize the key. No failure callback is given.
    /// </summary>
    private void RequestNewUser(Shared.CheatNewUser.Type type) {
        Shared.CheatNewUser.Request request = new Shared.CheatNewUser.Request {
            Type = type
        };

        
        PersistentScene.RequestToServer(request, delegate (Shared.CheatNewUser.Response response) {
            var messageText = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
            PersistentScene.Static.ShowGeneralPopup(messageText);
        });
    }

    
    private void OnAccountReset() {
        RequestResetAccount();
    }

    private void RequestResetAccount() {
        // Nothing is sent until the tester confirms, and the current account's LoginId is read
        // only at that point.
        PersistentScene.Static.ShowConfirmPopup(UtilityLocalize.GetClientTextMessage(MessageKey.CHEAT_ACCOUNTRESET_CONFIRM), delegate {
            Shared.CheatAccountReset.Request request = new Shared.CheatAccountReset.Request {
                LoginId = PersistentScene.Static.AccountInfo.LoginId
            };
            // On success the client's cached data is rebuilt from the response. Account,
            // adventure, cards, decks and items are replaced, eggs and the collection bitmap are
            // cleared, and stats are refreshed last.
            PersistentScene.RequestToServer(request, delegate(Shared.CheatAccountReset.Response response) {
                PersistentScene.Static.SetAccountInfo(response.AccountInfo);
                PersistentScene.Static.AdventureContext.UserAreaMapData = response.UserAreaMapData;
                PersistentScene.Static.AdventureContext.UserAdventureData = response.AreaInfo;
            
                // UserEggData
                PersistentScene.Static.UserEggDataList.ClearInfoList();
                // UserCardData
                PersistentScene.Static.UserCardInfoList.ClearInfoList();
                foreach(Shared.DataClass.UserCardInfo cardInfo in response.UserCardInfos) {
                    PersistentScene.Static.UserCardInfoList.AddInfo(cardInfo);
                }
                // The card count stat is set to 0 here rather than from UserCardInfos.
                PersistentScene.Static.SetStat(StatType.CardCount, 0);

                // CardDeck
                PersistentScene.Static.UserCardDeckManager.Clear();
                // The deck slot index is the entry's position in CardDeckInfos, so the first entry
                // fills deck 0.
                for(int i = 0; i < response.CardDeckInfos.Length; i++) {
                    Shared.DataClass.CardDeckInfo cardDeckInfo = response.CardDeckInfos[i];
                    PersistentScene.Static.UserCardDeckManager.SetActiveCardSlotIndex(i, cardDeckInfo.ActiveIndices);
                    PersistentScene.Static.UserCardDeckManager.SetPassiveCardSlotIndex(i, cardDeckInfo.PassiveIndices);
                }
                // UserItemData
                PersistentScene.Static.UserItemInfoList.ClearInfoList();
                foreach(Shared.DataClass.UserItemData userItemData in response.UserItemDatas) {
                    PersistentScene.Static.UserItemInfoList.AddInfo(userItemData);
                }
            
                // CardInfo
                PersistentScene.Static.CardCollectionBitmap.ClearInfoList();
                // Runs after the deck manager has been rebuilt, so it reads the new decks rather
                // than the cleared ones.
                PersistentScene.Static.UpdateCachingCardFromCurrentDeck();
            
                // Runs after all state is replaced, so the stat labels reflect the reset account.
                RefreshStatObserver();
            });
        });
    }
    
    /// <summary>
    /// Deletes the current account without a confirmation popup; on success the client moves to the
    /// Update scene.
    /// </summary>
    private void OnAccountDelete() {
        Shared.DeleteAccount.Request request = new Shared.DeleteAccount.Request {
            LoginId = PersistentScene.Static.AccountInfo.LoginId,
            RequestType = 1,
        };
        PersistentScene.RequestToServer(request, delegate(Shared.DeleteAccount.Response response) {
            PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.Update, true);
        });
    }

    private void OnDimensionTest() {
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeDimension);
    }

    /// <summary>
    /// Flips the endless area panel on or off based on whether it is active in the hierarchy.
    /// </summary>
    private void OnEndlessArea() {
        UIHelper.EnableGameObject(CheatEndlessAreaObjects.RootPanel, !CheatEndlessAreaObjects.RootPanel.activeInHierarchy);
    }

    private void OnEndlessAreaReset() {
        // The reset sends -1 as the level.
        Shared.CheatEndlessArea.Request request = new Shared.CheatEndlessArea.Request {
            EndlessAreaLevel = -1
        };
        PersistentScene.RequestToServer(request, null, null);
    }
    
    /// <summary>
    /// Sends a new endless area level typed by the tester. Unparsable or non-positive input is
    /// dropped, so "0", "-3" or "abc" send nothing, while "7" sends 7.
    /// </summary>
    private void OnEndlessAreaLevelSet() {
        int i = 0;
        Int32.TryParse(CheatEndlessAreaObjects.LevelInput.text, out i);

        if(i <= 0) {
            return;
        }
        Shared.CheatEndlessArea.Request request = new Shared.CheatEndlessArea.Request {
            EndlessAreaLevel = i
        };
        PersistentScene.RequestToServer(request, null, null);
    }

    /// <summary>
    /// Stops the music if it is playing, otherwise plays the clip named in MusicNameInput; a
    /// missing player makes the button do nothing.
    /// </summary>
    private void OnToggleMusic() {
        if(PersistentScene.Static.AudioManager.BgmPlayer == null) {
            return;
        }

        if(PersistentScene.Static.AudioManager.BgmPlayer.isPlaying == true) {
            if(CheatSoundObjects.MusicStatusLabel != null) {
                // The label is saved before stopping so the status keeps the time at which
                // playback stopped.
                _musicFreezeString = CheatSoundObjects.MusicStatusLabel.text;
            }
            PersistentScene.Static.AudioManager.StopBgmClip(0.3f);
        }
        else {
            if(CheatSoundObjects.MusicNameInput != null) {
                PersistentScene.Static.AudioManager.SetBgmClip(CheatSoundObjects.MusicNameInput.text, true);
            }
        }
    }
    
    /// <summary>
    /// Shows playback time as minutes, seconds and milliseconds while music plays, and the saved
    /// text otherwise.
    /// </summary>
    private void UpdateMusicStatus() {
        if(PersistentScene.Static.AudioManager.BgmPlayer == null) {
            return;
        }
        
        if(PersistentScene.Static.AudioManager.BgmPlayer.isPlaying == true) {
            var timer = PersistentScene.Static.AudioManager.BgmPlayer.time;
            // For example, time 125.4567 gives min 2, sec floor(5.4567) = 5 and ms 456.7, which N0
            // rounds to "457", so the label reads " 2: 5:457" with width-2 padding. N0 also adds
            // the current culture's group separator, so a fraction such as 0.9996 renders as
            // "1,000" in cultures that use a comma.
            var min = Mathf.FloorToInt(timer / 60);
            var sec = Mathf.FloorToInt(timer - min * 60);
            var ms = (timer - min * 60 - sec) * 1000;
            UIHelper.SetUiLabelText(CheatSoundObjects.MusicStatusLabel, $"{min,2}:{sec,2}:{ms.ToString("N0"),3}");
        }
        else {
            UIHelper.SetUiLabelText(CheatSoundObjects.MusicStatusLabel, _musicFreezeString);
        }
    }
    
    
    private void OnDeleteVoice() {
    }

    /// <summary>
    /// Flips the booster panel on or off, the same way as the endless area panel.
    /// </summary>
    private void OnBooster() {
        UIHelper.EnableGameObject(CheatBoosterObjects.RootPanel, !CheatBoosterObjects.RootPanel.activeInHierarchy);
    }
    
    private void OnBoosterReset() {
        // The reset sends type "all" with zero time and zero percentage.
        Shared.CheatBooster.Request request = new Shared.CheatBooster.Request {
            BoosterType = "all",
            TimeSec = 0,
            Percentage = 0
        };
        PersistentScene.RequestToServer(request, null, null);
    }
    
    /// <summary>
    /// Applies the typed duration and percentage to every booster type; each field that fails to
    /// parse is sent as 0.
    /// </summary>
    private void OnBoosterAllSet() {
        int timeSec = 0;
        Int32.TryParse(CheatBoosterObjects.TimeSecInput.text, out timeSec);

        int percentage = 0;
        Int32.TryParse(CheatBoosterObjects.PercentageInput.text, out percentage);
        
        Shared.CheatBooster.Request request = new Shared.CheatBooster.Request {
            BoosterType = "all",
            TimeSec = timeSec,
            Percentage = percentage
        };
        PersistentScene.RequestToServer(request, null, null);
    }
    
    /// <summary>
    /// Sends the booster type currently shown in CurrentBoosterLabel. Before any choice button is
    /// pressed, this is whatever text the label started with.
    /// </summary>
    private void OnBoosterSet() {
        int timeSec = 0;
        Int32.TryParse(CheatBoosterObjects.TimeSecInput.text, out timeSec);

        int percentage = 0;
        Int32.TryParse(CheatBoosterObjects.PercentageInput.text, out percentage);
        
        Shared.CheatBooster.Request request = new Shared.CheatBooster.Request {
            BoosterType = CheatBoosterObjects.CurrentBoosterLabel.text,
            TimeSec = timeSec,
            Percentage = percentage
        };
        PersistentScene.RequestToServer(request, null, null);
    }

    /// <summary>
    /// The choice buttons only rewrite the label; that label text is the only record of the chosen
    /// booster and is read by OnBoosterSet.
    /// </summary>
    private void OnBoosterChoiceExpAccount() {
        UIHelper.SetUiLabelText(CheatBoosterObjects.CurrentBoosterLabel, "ExpAccount");
    }
    
    private void OnBoosterChoiceExpCard() {
        UIHelper.SetUiLabelText(CheatBoosterObjects.CurrentBoosterLabel, "ExpCard");
    }
    
    private void OnBoosterChoiceGold() {
        UIHelper.SetUiLabelText(CheatBoosterObjects.CurrentBoosterLabel, "Gold");
    }
    
    private void OnBoosterChoiceCost() {
        UIHelper.SetUiLabelText(CheatBoosterObjects.CurrentBoosterLabel, "Cost");
    }

    /// <summary>
    /// One queued popup test: CommandNumber 0 to 9 picks the popup kind in RunPopupCoroutine, and
    /// PreDelaySec is the wait before it appears.
    /// </summary>
    public class PopupTestInfo {
        public int CommandNumber;
        public float PreDelaySec;
    }
    /// <summary>
    /// Entries are only added in this class, so each run replays every entry registered so far.
    /// </summary>
    private readonly List<PopupTestInfo> _popupTestList = new List<PopupTestInfo>();

    private void OnClickRegisterPopup() {
        // The integer Random.Range excludes its upper bound, so number is 0 to 9, one value per
        // popup case.
        int number = UnityEngine.Random.Range(0, 10);
        float delay = 0f;
        // The 0-or-1 roll gives about half the entries a delay of 0.3 to 3 seconds; the rest
        // appear with no wait.
        if (UnityEngine.Random.Range(0, 2) == 1) {
            delay = UnityEngine.Random.Range(0.3f, 3f);
        }

        PopupTestInfo info = new PopupTestInfo {
            CommandNumber = number,
            PreDelaySec = delay,
        };
        
        _popupTestList.Add(info);
        
        UIHelper.SetUiLabelText(CheatGameObjects.PopupCountLabel, "Register\nRandom\nPopup (" + _popupTestList.Count + ")");
    }

    /// <summary>
    /// Each click starts a separate coroutine, so two quick clicks run two replays of the queue
    /// side by side.
    /// </summary>
    private void OnClickRunPopup() {
        StartCoroutine(RunPopupCoroutine());
    }

    /// <summary>
    /// Shows each queued popup in order, waiting out its delay first, and counts the label down as
    /// it goes. With three entries the label starts at 3, the popups carry suffixes 3, 2 and 1, and
    /// the label ends at 0.
    /// </summary>
    private IEnumerator RunPopupCoroutine() {
        if (_popupTestList.Count <= 0) {
            yield break;
        }

        int lastCount = _popupTestList.Count;
        // Iterates over a copy, so entries registered during the run do not break the enumeration;
        // they wait for the next run.
        foreach (var info in new List<PopupTestInfo>(_popupTestList)) {
            
            UIHelper.SetUiLabelText(CheatGameObjects.PopupCountLabel, "Register\nRandom\nPopup (" + lastCount + ")");
            
            // A null entry is skipped and does not lower lastCount.
            if (info == null) {
            }
            else {
                // Polls the timer once per frame until the entry's delay has passed.
                ClientNormalTimeManager timer = new ClientNormalTimeManager(info.PreDelaySec);
                while (timer.CheckProcessNotEnd()) {
                    yield return null;
                }
                
                switch (info.CommandNumber) {
                    case 0:
                        PersistentScene.Static.ShowScrollPopup("scroll" + lastCount);
                        break; 
                    case 1:
                        PersistentScene.Static.ShowGeneralPopup("general" + lastCount);
                        break;
                    case 2:
                        PersistentScene.Static.ShowGeneralLeftPopup("general left" + lastCount);
                        break;
                    case 3:
                        PersistentScene.Static.ShowErrorPopup("error" + lastCount);
                        break;
                    case 4:
                        PersistentScene.Static.ShowQuitConfirmPopup();
                        break;
                    case 5:
                        PersistentScene.Static.ShowConfirmPopup("confirm" + lastCount, delegate {
                            // Confirm, input, send and new-content popups play PushSound when
                            // their callback fires, which makes a callback audible during testing.
                            SoundHelper.Play(CheatGameObjects.PushSound, 0f);
                        });
                        break;
                    case 6:
                        PersistentScene.Static.ShowInputPopup("input1:" + lastCount, delegate(string s) {
                            SoundHelper.Play(CheatGameObjects.PushSound, 0f);
                        });
                        break;
                    case 7:
                        PersistentScene.Static.ShowInputPopup("input2:" + lastCount, "onamae", delegate(string s) {
                            SoundHelper.Play(CheatGameObjects.PushSound, 0f);
                        });
                        break;
                    case 8:
                        PersistentScene.Static.ShowMessageSendPopup("badara" + lastCount, delegate(string s) {
                            SoundHelper.Play(CheatGameObjects.PushSound, 0f);
                        });
                        break;
                    case 9:
                        PersistentScene.Static.ShowNewContentPopup("new content" + lastCount, delegate {
                            SoundHelper.Play(CheatGameObjects.PushSound, 0f);
                        });
                        break;
                }

                // Decrements only after a popup is shown, so the label always shows the entries
                // still to come.
                lastCount -= 1;
            }
        }

        // Leaves the label showing 0 after a full run, even though the queue still holds its
        // entries.
        UIHelper.SetUiLabelText(CheatGameObjects.PopupCountLabel, "Register\nRandom\nPopup (" + lastCount + ")");
        yield break;
    }
}
