/*
 * Builds a NoticePosData step that highlights a fixed rect once the named object is active, then
 * clones the mask rect and alert onto FocusPanel.
 */
using UnityEngine;
using Shared;
using Shared.Tutorial;
using Shared.DataClass;
using Shared.DataManager;

public class NoticePosDataFactory : CustomSpeakDataFactory
{
	public NoticePosDataFactory()
	{
	}

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {   
        // Token order: 1 target, 2 sequence group index, 3 to 6 the rect corners x1, y1, x2 and
        // y2.
        var data = new NoticePosData();
        data.TargetUi = context.GetToken(1, true);
        // The index goes into the helper that each new step creates in its field initializer, not
        // onto the step itself.
        data.TutorialNoticeUIHelper.SeqGroupIndex = context.GetTokenInt(2);
        // Corners may come in any order, because the step sorts them before building the rect.
        data.HighlightRect = new int[4];
        data.HighlightRect[0] = context.GetTokenInt(3);
        data.HighlightRect[1] = context.GetTokenInt(4);
        data.HighlightRect[2] = context.GetTokenInt(5);
        data.HighlightRect[3] = context.GetTokenInt(6);
        return data;
    }
}
