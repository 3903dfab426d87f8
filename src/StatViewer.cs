/*
 * Shows the player's account stats in the HUD. StatViewer receives stat changes through
 * IStatObserver and, for each reported StatType, calls one updater. Each updater rereads the
 * current numbers from PersistentScene.Static and writes them through UIHelper to widgets held in
 * a StatGameObjectContainer. The value and amount passed with a change are not used, so each label
 * reflects the shared account state at the moment of the call. PersistentScene.Static must be set
 * before any updater runs.
 */
using UnityEngine;
using Shared.Helper;

//=================================================
[System.Serializable]
public class StatGameObjectContainer
{
	/// <summary>
	/// Widget references are filled in through the Unity inspector, since the class is
	/// serializable; StatViewer only reads them.
	/// </summary>
	public GameObject Panel;	
	
	public UILabel MoneyValueLabel;
	public UILabel CashValueLabel;
	public UILabel FreeCashValueLabel;
	public UILabel CubeTicketValueLabel;	
	public UILabel FpValueLabel;
	public UILabel VpValueLabel;
	public UILabel MaxCostLabel;
	public UILabel LevelValueLabel;
	public UILabel ExpValueLabel;
	public UILabel ExpPercentValueLabel;
	public UISlider ExpSlider;
	public UILabel SpValueLabel;
	public UILabel MaxSpValueLabel;
	public UILabel SpSlashLabel;
	public float SpLabelSpacingPx;	
	/// <summary>
	/// SpExceedColor tints the SP label once current SP reaches or passes max, and SpNormalColor is
	/// used below that.
	/// </summary>
	public Color SpExceedColor;
    public Color SpNormalColor;
	public UILabel BpValueLabel;
	public UILabel ElitePointValueLabel;
	public UISlider SpSlider;
	/// <summary>
	/// Shown by UpdateSpValueLabel when the SP fill fraction is 0.2 or less.
	/// </summary>
	public GameObject SpAnnouncePanel;
	
	public UILabel CardCountLabel;
	public UILabel CardCountMaxLabel;
	public UILabel CardCountSlashLabel;
	public float CardCountLabelSpacingPx;
	
	public UILabel FriendCountLabel;
	public UILabel FriendCountMaxLabel;
	public UILabel FriendCountSlashLabel;
	public float FriendCountLabelSpacingPx;
	
	public GameObject FriendRequestExistMark;
	
	public GameObject BattleAlertPanel;
	public UILabel BattleAlertCountLabel;
}

//=================================================
public class StatViewer : IStatObserver {
	/// <summary>
	/// Set once in the constructor and never replaced; every updater writes through it.
	/// </summary>
	readonly StatGameObjectContainer _gameObjectContainer;
	
	public StatViewer(StatGameObjectContainer gameObjectContainer)
	{
		_gameObjectContainer = gameObjectContainer;
	}
	
	//=================================================
	//-------------------------------------------------
	public void OnStatModified(Shared.DataClass.StatType statType, bool isInitial, long value, long modifiedAmount)
	{
		// Paired stats share an updater because the display shows both halves, for example
		// CurrentSp and MaxSp both redraw current and max. Stat types without a case are ignored.
		switch(statType)
		{
		case Shared.DataClass.StatType.CurrentSp : UpdateSpValueLabel(isInitial); break;
		case Shared.DataClass.StatType.MaxSp : UpdateSpValueLabel(isInitial); break;
		case Shared.DataClass.StatType.CurrentBp : UpdateBpValueLabel(isInitial); break;
		case Shared.DataClass.StatType.MaxBp : UpdateBpValueLabel(isInitial); break;
		case Shared.DataClass.StatType.MaxCost : UpdateMaxCost(); break;
		case Shared.DataClass.StatType.Money : UpdateMoneyValueLabel(); break;
		case Shared.DataClass.StatType.Cash : UpdateCashValueLabel(); break;
		case Shared.DataClass.StatType.FreeCash : UpdateCashValueLabel(); break;
		case Shared.DataClass.StatType.Exp : UpdateExpValueLabel(isInitial); break;
		case Shared.DataClass.StatType.Fp : UpdateFpValueLabel(); break;
		case Shared.DataClass.StatType.Vp : UpdateVpValueLabel(); break;
		case Shared.DataClass.StatType.CubeTicket : UpdateCubeTicketValueLabel(); break;
		case Shared.DataClass.StatType.Level : UpdateLevelValueLabel(); break;		
		case Shared.DataClass.StatType.CardCount : UpdateCardCount(); break;
		case Shared.DataClass.StatType.FriendCount : UpdateFriendCount(); break;
		case Shared.DataClass.StatType.MaxFriendCount : UpdateFriendCount(); break;
		case Shared.DataClass.StatType.FriendReqCount : UpdateFriendReqCount(); break;
		case Shared.DataClass.StatType.ElitePoint : UpdateElitePoint(); break;
		}
	}
	
	//-------------------------------------------------
	public void RefreshConcatedLabelsPosition()
	{
	}

	//-------------------------------------------------
	//-------------------------------------------------
	/**
	 * spValueLabel 显示(当前sp+ max_sp)
	 * 当前/max
	 */
	public void UpdateSpValueLabel(bool isInitial)
	{
		// Both values are reread here, so a change to either one refreshes the whole SP display.
		int currentSp = PersistentScene.Static.AccountInfo.Sp.Value;
		int maxSp = PersistentScene.Static.AccountInfo.Sp.MaxValue;
		
		UIHelper.SetUiLabelText(_gameObjectContainer.SpValueLabel, currentSp);
		UIHelper.SetUiLabelText(_gameObjectContainer.MaxSpValueLabel, maxSp);
		
		// With maxSp at zero the fraction stays 1, which leaves the bar full and the announce
		// panel hidden.
		float percent = 1;
		
		if(maxSp > 0)
		{
			// Dividing by 100 turns the helper's percentage into the 0 to 1 value the slider
			// takes.
			percent = (float) (Shared.Helper.Percentage.GetPercentageValue(currentSp, maxSp) / 100);
		}
		
		// isInitial selects the Fix setter for the first report and the plain setter for later
		// changes.
		if(isInitial)
		{
			UIHelper.SetUiSliderValueFix(_gameObjectContainer.SpSlider, percent);	
		}
		else
		{
			UIHelper.SetUiSliderValue(_gameObjectContainer.SpSlider, percent);	
		}

		// A fraction of 0.2 or below shows the panel. For example, 30 of 150 SP shows it and 31 of
		// 150 hides it.
		UIHelper.EnableGameObject(_gameObjectContainer.SpAnnouncePanel, percent <= 0.2f);

		// Equality counts as exceeding, so 150 of 150 SP uses the exceed color.
		UIHelper.SetUiWidgetColor(_gameObjectContainer.SpValueLabel, maxSp <= currentSp ? _gameObjectContainer.SpExceedColor : _gameObjectContainer.SpNormalColor );
	}
	
	//-------------------------------------------------
	public void UpdateBpValueLabel(bool isInitial)
	{
		int currentBp = PersistentScene.Static.AccountInfo.Bp.Value;
		int maxBp = PersistentScene.Static.AccountInfo.Bp.MaxValue;
		
		// Rendered as one string, so 3 and 5 give "3 / 5". Unlike SP, there is no slider or color
		// change.
		UIHelper.SetUiLabelText(_gameObjectContainer.BpValueLabel, string.Format("{0} / {1}", currentBp, maxBp));
	}
	
	//-------------------------------------------------
	public void UpdateMaxCost() {
		UIHelper.SetUiLabelText(_gameObjectContainer.MaxCostLabel, PersistentScene.Static.AccountInfo.MaxCost);
	}
	
	//-------------------------------------------------
	public void UpdateMoneyValueLabel()
	{
		UIHelper.SetUiLabelText(_gameObjectContainer.MoneyValueLabel, PersistentScene.Static.AccountInfo.Money);
	}
	
	//-------------------------------------------------
	public void UpdateCashValueLabel()
	{
		// Cash and FreeCash both land here. PersistentScene builds the cash label text itself.
		PersistentScene.Static.SetCashUiLabel(_gameObjectContainer.CashValueLabel, true);	
	}
	
	//-------------------------------------------------
	//-------------------------------------------------
	/**
	 * ExpValueLabel 
	 * 显示对象(Next_Exp) char表内レベルにMaxEXP
	 * 里面显示
	 */
	public void UpdateExpValueLabel(bool isInitial)
	{
		int nextExpNeed = 0;
		// Looks up the level-up row for the current level; its NextLevelExp is the experience
		// target.
		Shared.DataClass.LevelUpData levelUpData = (PersistentScene.Static.LevelUpDataManager.GetData(PersistentScene.Static.AccountInfo.Level));
		
		if (levelUpData != null)
		{
			// nextExpNeed stays 0 when no row exists, which makes the remaining experience 0 and
			// leaves both fills full.
			nextExpNeed = levelUpData.NextLevelExp;
		}
		
		// 计算要升级的点数
		long nextLevelUpNeedExp = System.Math.Max(nextExpNeed - PersistentScene.Static.AccountInfo.Exp, 0L) ;
		
		// Remaining experience is clamped at zero. For example, a target of 1000 with 750 earned
		// shows "250 P", and 1200 earned shows "0 P".
		UIHelper.SetUiLabelText(_gameObjectContainer.ExpValueLabel, nextLevelUpNeedExp + " P");
		
		// 更新Slider
		if (_gameObjectContainer.ExpSlider != null)
		{
			float percent = 1;
			if (nextExpNeed > 0)
			{
				// Exp is capped at the target first, so 1200 of 1000 still yields 1, and the Clamp
				// below keeps the value inside 0 to 1.
				percent = (float) (Percentage.GetPercentageValue(
					Mathf.Min((int) PersistentScene.Static.AccountInfo.Exp, nextExpNeed), nextExpNeed) / 100);
			}
			
			// 範囲外にならないように、制御することに
			percent = Mathf.Clamp(percent, 0, 1);
			
			if(isInitial)
			{
				UIHelper.SetUiSliderValueFix(_gameObjectContainer.ExpSlider, percent);
			}
			else
			{
				UIHelper.SetUiSliderValue(_gameObjectContainer.ExpSlider, percent);
			}
		}
		
		// 更新百分比
		if (_gameObjectContainer.ExpPercentValueLabel != null)
		{
			// Derived the same way as the slider fraction but only when this label exists. The
			// label receives the 0 to 100 value, so 750 of 1000 shows 75.
			float percent = 1;
			if (nextExpNeed > 0)
			{
				percent = (float) (Percentage.GetPercentageValue(
					Mathf.Min((int) PersistentScene.Static.AccountInfo.Exp, nextExpNeed), nextExpNeed) / 100);
			}
			
			// 範囲外にならないように、制御することに
			percent = Mathf.Clamp(percent, 0, 1);
			
			UIHelper.SetUiLabelText(_gameObjectContainer.ExpPercentValueLabel, percent * 100);
		}
	}
	
	//-------------------------------------------------
	public void UpdateFpValueLabel()
	{
		UIHelper.SetUiLabelText(_gameObjectContainer.FpValueLabel, PersistentScene.Static.AccountInfo.Fp);
	}
	
	//-------------------------------------------------
	public void UpdateVpValueLabel()
	{
		UIHelper.SetUiLabelText(_gameObjectContainer.VpValueLabel, PersistentScene.Static.AccountInfo.Vp);
	}	
	
	//-------------------------------------------------
	public void UpdateCubeTicketValueLabel()
	{
		// Cube tickets come from the item inventory count, not from AccountInfo.
		int currentCubeTicket = PersistentScene.Static.UserItemInfoList.GetItemCount((int)Shared.DataClass.Item.CubeTicket);		
		UIHelper.SetUiLabelText(_gameObjectContainer.CubeTicketValueLabel, currentCubeTicket);
	}
	
	//-------------------------------------------------
	public void UpdateLevelValueLabel()
	{
		UIHelper.SetUiLabelText(_gameObjectContainer.LevelValueLabel, PersistentScene.Static.AccountInfo.Level);
	}
	
	//-------------------------------------------------
	public void UpdateCardCount()
	{
		int currentCardCount = PersistentScene.Static.UserCardInfoList.GetInfoCount();
		
		UIHelper.SetUiLabelText(_gameObjectContainer.CardCountLabel, currentCardCount);
		// The card limit comes from the shared common table, while the current count comes from
		// the card list.
		UIHelper.SetUiLabelText(_gameObjectContainer.CardCountMaxLabel, PersistentScene.Static.CommonDataManager.CommonTableData.Card_Count_Max);
	}
	
	//-------------------------------------------------
	public void UpdateFriendCount()
	{
		int friendCount = PersistentScene.Static.FriendInfoList.GetInfoCount();
		
		UIHelper.SetUiLabelText(_gameObjectContainer.FriendCountLabel, PersistentScene.Static.FriendInfoList.GetInfoCount());
		// The friend limit is read per account, and the count comes from the friend list.
		UIHelper.SetUiLabelText(_gameObjectContainer.FriendCountMaxLabel, PersistentScene.Static.AccountInfo.MaxFriendCount);
	}
	
	//-------------------------------------------------
	public void UpdateFriendReqCount()
	{
		// The mark is shown only while at least one friend request is pending; the count itself is
		// not displayed.
		UIHelper.EnableGameObject(_gameObjectContainer.FriendRequestExistMark, 
			PersistentScene.Static.MainMenuAlertContext.FriendRequestCount > 0);
	}
	
	//-------------------------------------------------
	//-------------------------------------------------

	public void UpdateElitePoint()
	{
		UIHelper.SetUiLabelText(_gameObjectContainer.ElitePointValueLabel, PersistentScene.Static.AccountInfo.ElitePoint);
	}
}
