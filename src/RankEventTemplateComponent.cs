/*
 * Fills one row of the rank event list with the event name and shades every other row. A button
 * click passes the row itself to OnClickFunc.
 */
using UnityEngine;
using Shared;
using System;

public class RankEventTemplateComponent : MonoBehaviour
{
    public GameObject Button;
    public UILabel EventLabel;

    public UISprite BlackSprite;

    public string EventName { get; set; }
    public DataClass.RankKeyData RankKeyData { get; set; }

    #region UNITY
	void Start ()
    {
	
	}
    #endregion UNITY   

    public void SetData(DataClass.RankKeyData rankKeyData, int index)
    {
        RankKeyData = rankKeyData;

        // BlackSprite is shown on odd indices, so index 0 is unshaded and index 1 is shaded.
        UIHelper.EnableGameObject(BlackSprite, (index % 2 == 0) == false);
        
        // The click handler is registered only when data is present. Null data shows the localized
        // unknown text and adds no handler here.
        if (rankKeyData != null)
        {
            EventName = rankKeyData.EventName;

            UIHelper.RegisterUIButtonHandler(Button, this.gameObject, OnClickButton
                                             , true, true);
        }
        else
            EventName = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UNKNOWN);

        UIHelper.SetUiLabelText(EventLabel, EventName);
    }

    public Action<RankEventTemplateComponent> OnClickFunc = null;
    void OnClickButton()
    {
        if (OnClickFunc != null)
            OnClickFunc(this);
    }
}
