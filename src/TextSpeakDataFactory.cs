/*
 * Three factories turn tokenized speak lines into TextSpeakData. TextSpeakDataFactory reads a card
 * token, a Spine animation token and the remaining text, with the position and card check fixed
 * per factory instance. NarrationSpeakDataFactory reads a name and text. PortraitLightDataFactory
 * reads an on/off token for a fixed position.
 */
using System;
using MiniJSON;
using Shared.DataManager;
using UnityEngine;
using Shared.DataClass;

public class TextSpeakDataFactory : CustomSpeakDataFactory
{
    public TextSpeakDataFactory(SpeakPositionFlag position, bool checkCardExist = false)
    {
        SpeakPositionFlag = position;
        CheckCardExist = checkCardExist;
    }

    public SpeakPositionFlag SpeakPositionFlag { get; private set; }

    public bool CheckCardExist { get; private set; }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        var cardName = context.GetToken(1, true);
        var spineName = context.GetToken(2, true);
        var text = context.GetAllToken(3, true);

        var cardNumber = 0;
        var evolutionLevel = CardEvolutionLevel.Normal;
        if (cardName.Length > 0)
        {
            // A trailing letter on the card token selects the evolution level and is stripped
            // before parsing: "1203b" gives card 1203 at Evolution, "1203c" gives Chaos and
            // "1203a" gives Normal. Any other trailing letter keeps Normal. A token that does not
            // parse leaves the card number at 0.
            var evolutionLevelString = cardName.ToLower()[cardName.Length - 1];
            if (Char.IsLetter(evolutionLevelString))
            {
                Int32.TryParse(cardName.Substring(0, cardName.Length - 1), out cardNumber);

                switch (evolutionLevelString)
                {
                    case 'a':
                        evolutionLevel = CardEvolutionLevel.Normal;
                        break;

                    case 'b':
                        evolutionLevel = CardEvolutionLevel.Evolution;
                        break;

                    case 'c':
                        evolutionLevel = CardEvolutionLevel.Chaos;
                        break;
                }
            }
            else
            {
                Int32.TryParse(cardName, out cardNumber);
            }
        }

        var spineAnim = String.Empty;
        // A missing spine token, or exactly "none" in lowercase, leaves SpineAnimation empty, and
        // TextSpeakData then draws a texture portrait.
        if (!String.IsNullOrEmpty(spineName) && !String.Equals(spineName, "none"))
        {
            spineAnim = spineName;
        }

        return new TextSpeakData { Type = TextSpeakData.TextType.Normal, CardId = cardNumber, EvolutionLevel = evolutionLevel, SpineAnimation = spineAnim, Position = SpeakPositionFlag, CheckCardExist = CheckCardExist, Text = text };
    }
}

public class NarrationSpeakDataFactory : CustomSpeakDataFactory
{
    public NarrationSpeakDataFactory()
    {
    }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        // Token 1 is the speaker name; TextSpeakData shows no name when it is "none".
        var name = context.GetToken(1, true);
        var text = context.GetAllToken(2, true);

        return new TextSpeakData { Type = TextSpeakData.TextType.Narration, SpeakerName = name, Text = text };
    }
}

public class PortraitLightDataFactory : CustomSpeakDataFactory
{
    public PortraitLightDataFactory(SpeakPositionFlag position)
    {
        SpeakPositionFlag = position;
    }

    public SpeakPositionFlag SpeakPositionFlag { get; private set; }

    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        var on = context.GetToken(1, true);
        // Only "on", in any letter case, lights the portrait; any other token, including a missing
        // or empty one, dims it.
        var isOn = !String.IsNullOrEmpty(on) && on.ToLower() == "on";

        return new TextSpeakData { Type = TextSpeakData.TextType.Light, Position = SpeakPositionFlag, LightOn = isOn };
    }
}
