/*
 * Builds a FocusPosData from tokens 1 to 4, read as the corner points x1, y1, x2, y2 of the area
 * to highlight. The corners may come in either order because FocusPosData sorts them.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class FocusPosDataFactory : CustomSpeakDataFactory
{
	public FocusPosDataFactory ()
	{
	}

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        FocusPosData focusPosData = new FocusPosData();
        focusPosData.HighlightRect = new int[4];
        focusPosData.HighlightRect[0] = context.GetTokenInt(1);
        focusPosData.HighlightRect[1] = context.GetTokenInt(2);
        focusPosData.HighlightRect[2] = context.GetTokenInt(3);
        focusPosData.HighlightRect[3] = context.GetTokenInt(4);
        return focusPosData;
    }
}
