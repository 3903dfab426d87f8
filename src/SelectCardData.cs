/*
 * Scrolls the loaded card list to a card number and waits until the list stops moving, keeping a
 * whole-screen touch handler registered for that time.
 */
using UnityEngine;
using System.Collections;

public class SelectCardData : CustomSpeakData
{
    public int CardNumber
    {
        get;
        set;
    }

    public override IEnumerator OnCustomAction(object context)
    {
        CardListSelectController cardList = Object.FindObjectOfType(typeof(CardListSelectController)) as CardListSelectController;
        if (cardList == null)
        {
            yield break;
        }

        this.SpeakProcessorManager.RegisterWholeScreenTouchHandler(null);

        cardList.SetFocusCardbyNumber(CardNumber);

        // Polled once per frame; the handler is unregistered only after this loop ends.
        while (cardList.IsListMoving())
        {
            yield return null;
        }

        this.SpeakProcessorManager.UnregisterWholeScreenTouchHandler();
    }
}
