/*
 * Switches a set of help and announcement panels and agreement popups on and off. ShowAnnounce
 * either shows one popup by itself or shows one panel chosen by index together with the title bar,
 * bottom bar and input blocker. The exit button closes everything, and the show flag records
 * whether the panel view is open. Awake registers the exit handler and hides everything at start.
 */
using UnityEngine;


public class JPBasicPopupPanelManager : MonoBehaviour 
{
	public UnityEngine.GameObject TitleBar;
	public UILabel[] TitleLabels;
	public UnityEngine.GameObject BottomBar;
	public UnityEngine.GameObject ExitButton;
	public UnityEngine.GameObject BackgroundInputBlocker;
	
	public UnityEngine.MonoBehaviour[] Panels;
	public UnityEngine.MonoBehaviour[] Popups;
	
	/// <summary>
	/// The enum covers two index spaces: the first four values index Panels and TitleLabels, and
	/// the rest index Popups. Equal numbers such as eInquiry and eCashCheck therefore name
	/// different objects.
	/// </summary>
	public enum UiType
	{
		eNone = -1,
		eInquiry = 0,	// empty
		eHelp = 1,
		eAnnounce = 2,	
		eCode = 3,	// empty
		eCashCheck = 0, // 결제전 현금영수증 체크 Popup
		eServiceRule = 1,
		ePrivacyRule = 2,
		ePaymentRule = 3,
		eCommercialRule = 4,
	}
	
	bool show = false;
	
	void Awake()
	{
		UIHelper.RegisterUIButtonHandler(ExitButton, gameObject, OnClickExit, true, true);
		
		CloseAll();
	}
	
	void ShowPopup(int usePopupIndex = 0)
	{
		CloseAll();
		UIHelper.EnableGameObject(Popups[usePopupIndex], true);
		
		PopupAgreementComponent popup;
		popup = Popups[usePopupIndex] as PopupAgreementComponent;
		
		if(popup)
		{
			// The popup receives its own index as the type it should display.
			popup.Setup(usePopupIndex);	
		}
	}
	
	void CloseAll()
	{
		UIHelper.EnableGameObject(TitleBar, false);
		UIHelper.EnableGameObject(BottomBar, false);
		UIHelper.EnableGameObject(BackgroundInputBlocker, false);
		
		for(int i = 0 ; i < Panels.Length ; i ++)
		{
			UIHelper.EnableGameObject(Panels[i], false);
		}

		for(int i = 0 ; i < Popups.Length ; i ++)
		{
			UIHelper.EnableGameObject(Popups[i], false);
		}
	}
	
	void ShowChildUis(int useUiIndex = 0)
	{
		CloseAll();
		
		UIHelper.EnableGameObject(TitleBar, true);
		UIHelper.EnableGameObject(BottomBar, true);
		UIHelper.EnableGameObject(BackgroundInputBlocker, true);
		
		(Panels[(int)UiType.eAnnounce] as PopupAnnounceComponent).ShowAnnounceBottomButtons(false);
		
		if (!show)
			return;
		
		// A title is chosen only when the index has a matching label. CloseAll never touches
		// TitleLabels, so otherwise the labels keep whatever state they had before.
		if( useUiIndex < TitleLabels.Length )
		{
			for(int i = 0 ; i < TitleLabels.Length ; i ++)
			{
				UIHelper.EnableGameObject(TitleLabels[i], false);
			}
			
			UIHelper.EnableGameObject(TitleLabels[useUiIndex],true);
		}
		
		UnityEngine.MonoBehaviour showUi = Panels[useUiIndex];
		UIHelper.EnableGameObject(showUi, true);

		switch ((UiType)useUiIndex) 
		{
		case UiType.eInquiry:
			break;
		// The announce panel starts at title page 0 and the help panel requests its title list;
		// the inquiry panel is only made visible.
		case UiType.eAnnounce:
			(showUi as PopupAnnounceComponent).RequestAnnounceTitle(0);
			break;
		case UiType.eHelp:
			(showUi as PopupHelpComponent).RequestHelpTitleList();
			break;
		}
	}
	
	public bool IsShow()
	{
		return show;
	}
	
	public void ShowAnnounce(UiType uiType, bool popup = false)
	{
		if (popup)
		{
			ShowPopup((int)uiType);
		}
		else
		{
			show = true;
			ShowChildUis((int)uiType);
		}
	}
	
	public void OnClickExit()
	{
		CloseAll();

		// Closing also clears the announce component's shared spaced fonts and marks the view as
		// not shown.
		PopupAnnounceComponent.ClearSpacedFonts();
		show = false;
	}
}
