/*
 * Runs one background-music step of a speak script. An empty SeName stops the music with a 0.3
 * argument. Otherwise the clip under "Sound/" is set at Volume percent, and the "resetplayback"
 * option restarts playback.
 */
using System.Collections;
using Shared.DataManager;

public class BGMSpeakData : CustomSpeakData
{
    public const string ResetTimeOption = "resetplayback";

    #region properties

    public string SeName { get; set; }
    public int Volume { get; set; }
    public string Option { get; set; }

    #endregion properties

    public override IEnumerator OnCustomAction(object context)
    {
        // The option match ignores case, because Option is lowered before it is compared.
        if (string.IsNullOrEmpty(Option) == false && Option.ToLower() == ResetTimeOption)
        {
            PersistentScene.Static.AudioManager.ResetBgmPlayback("Sound/" + SeName);
        }

        if (string.IsNullOrEmpty(SeName) == false)
        {
            // Volume is a percentage: 80 becomes 0.8f.
            PersistentScene.Static.AudioManager.SetBgmClip("Sound/" + SeName, Volume / 100.0f, true);

            if (SeName == PersistentScene.Static.AudioManager.CurrentBgmName && string.IsNullOrEmpty(Option) == false && Option.ToLower() == ResetTimeOption)
            {
                PersistentScene.Static.AudioManager.JumpBgmToTimeSamples(0);
            }
        }
        else
        {
            PersistentScene.Static.AudioManager.StopBgmClip(0.3f);
        }

        yield break;
    }
}
