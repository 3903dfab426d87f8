/*
 * Plays character voice lines for adventure events. The constructor probes storage once, counting
 * for each event type and each of Miu, Sella and Delphine how many consecutively numbered voice
 * files exist. It keeps the counts in a list indexed by the enum's position. Both play methods
 * build "prefix + two-digit number + _ + character suffix + .mp3", pass it to
 * AudioManager.PlayOneShot, and do nothing while server requests are disabled. The random method
 * returns a zero-based number; the explicit one takes a one-based number.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using UnityEngine;

public enum VoiceEffectDataType
{
    LevelUp,
    StageClear,
    GetCard,
    GetWornCard,
    GetCardPiece,
    GetOthers,
    MeetUser,
    MeetBranch,
}

public class VoiceEffectDataManager
{
    public VoiceEffectDataManager()
    {
        Initialize();
    }

    /// <summary>
    /// 여러개의 음성 중에서 랜덤으로 하나를 플레이 시키는 함수
    /// </summary>
    /// <param name="type"> 재생할 음성 타입 </param>
    public int PlayRandomVoiceData(VoiceEffectDataType type)
    {
        if (PersistentScene.Static.DisableServerRequest)
            return 0;

        // The list is indexed by enum value, which matches the order Initialize filled it in; a
        // character other than the three probed has no entry, and the dictionary lookup throws.
        var dictionary = _voiceCountPerType[(int)type];
        var characterType = (AvatarType)PersistentScene.Static.AdventureContext.AdventureCharacterIndex;
        var maxCount = dictionary[characterType];
        // Unity's int Range excludes its upper bound, so with 3 files this picks 1, 2 or 3, and
        // the method returns 0, 1 or 2.
        var randomNumber = Random.Range(1, maxCount+1);
        var prefix = _prefixMap[type];
        var fileName = string.Format("{0}{1:00}_{2}.mp3", prefix, randomNumber, SelectVoiceDataManager.GetSuffix(characterType));

        PersistentScene.Static.AudioManager.PlayOneShot(fileName, 1f, 1f, false);
        
        //실제 애니메이터 트리거는 0부터 시작하는 것으로 가정한다. 고로 - 1 해주자.
        return randomNumber - 1;
    }

    /// <summary>
    /// 주어진 인덱스를 가지고 음성 플레이
    /// </summary>
    /// <param name="type"></param>
    /// <param name="variationNumber"></param>
    public void PlayVoiceData(VoiceEffectDataType type, int variationNumber)
    {
        if (PersistentScene.Static.DisableServerRequest)
            return;

        var dictionary = _voiceCountPerType[(int)type];
        var characterType = (AvatarType)PersistentScene.Static.AdventureContext.AdventureCharacterIndex;
        var maxCount = dictionary[characterType];

        // Accepts 1 to maxCount: with 3 files, 0 and 4 are rejected with a warning.
        if (variationNumber <= 0 || variationNumber > maxCount)
        {
            DebugWrapper.LogWarning("PLAY VOICE. index out of bounds = " + variationNumber);
            return;
        }

        var prefix = _prefixMap[type];
        var fileName = string.Format("{0}{1:00}_{2}.mp3", prefix, variationNumber, SelectVoiceDataManager.GetSuffix(characterType));

        PersistentScene.Static.AudioManager.PlayOneShot(fileName, 1f, 1f, false);
    }

    private void Initialize()
    {
        /// Prefix. 프리픽스는 각 상황에 대한 음성이다. 레벨업, 스테이지 클리어 등.. 히로인 종류에 따라 Suffix 가 발생 한다.
        /// 각 Voice Type 에 따른 음성 데이터 파일 이름을 조합하여 넣는다.
        _prefixMap = new Dictionary<VoiceEffectDataType, string>
        {
            { VoiceEffectDataType.LevelUp, "adv_Lvup" },
            { VoiceEffectDataType.StageClear, "adv_Clear" },
            { VoiceEffectDataType.GetCard, "adv_GetKodex" },
            { VoiceEffectDataType.GetWornCard, "adv_GetWorn" },
            { VoiceEffectDataType.GetCardPiece, "adv_GetPiece" },
            { VoiceEffectDataType.GetOthers, "adv_GetItem" },
            { VoiceEffectDataType.MeetUser, "adv_Encount" },
            { VoiceEffectDataType.MeetBranch, "adv_Fork" },
        };

        var values = System.Enum.GetValues(typeof(VoiceEffectDataType)).Cast<VoiceEffectDataType>().ToList();
        foreach (var value in values)
        {
            var prefix = _prefixMap[value];

            if (string.IsNullOrEmpty(prefix))
                continue;

            foreach (var avatarType in new []{ AvatarType.Miu, AvatarType.Sella, AvatarType.Delphine })
            {
                var voiceIndex = 1;
                var isDone = false;
                // Probes 01, 02 and so on until a file is missing; if 01 and 02 exist and 03 does
                // not, the stored count is 2.
                while (isDone == false)
                {
                    var suffix = string.Format("{0}{1:00}_{2}", prefix, voiceIndex, SelectVoiceDataManager.GetSuffix(avatarType));
                    var fileFullPath = GetFileFullPath(suffix);
                    if (IsFileExists(fileFullPath) == false)
                    {
                        var index = values.IndexOf(value);
                        // The first character probed for a type appends that type's dictionary,
                        // and later characters add to it; Remove before Add replaces any earlier
                        // count.
                        if (_voiceCountPerType.Count <= index)
                        {
                            var dict = new Dictionary<AvatarType, int>();
                            dict.Add(avatarType, voiceIndex - 1);
                            _voiceCountPerType.Add(dict);
                        }
                        else
                        {
                            var dict = _voiceCountPerType[index];
                            dict.Remove(avatarType);
                            dict.Add(avatarType, voiceIndex - 1);
                        }
                        /// Done.
                        isDone = true;
                    }
                    voiceIndex++;
                }
            }
        }
    }
    private bool IsFileExists(string filePath)
    {
        return System.IO.File.Exists(filePath);
    }
    private string GetFileFullPath(string fileName)
    {
        string localPath = string.Empty;

        if(PersistentScene.IsWindows)
        {            
            // The editor loads .wav before .mp3 (AudioClipContainer), so either file counts.
            string soundPath = Application.dataPath + "/AssetbundleSource/iPhone4/Sound/" + System.IO.Path.GetFileName(fileName);
            // When no .wav exists, the .mp3 path is returned, and the caller's existence check
            // then decides by that file.
            return IsFileExists(soundPath + ".wav") ? soundPath + ".wav" : soundPath + ".mp3";
        }

        fileName = AudioClipContainer.GetAudioClipFileNameFromBundleName(fileName);
        // On other platforms, the name is mapped to its bundle file name and looked for as a .qu
        // file under the asset bundle Sound folder.
        localPath = string.Format("{0}/{1}.qu", PersistentScene.GetAssetbundlePath("/Sound"), fileName);
        return localPath;
    }

    private Dictionary<VoiceEffectDataType, string> _prefixMap;
    private List<Dictionary<AvatarType, int>> _voiceCountPerType = new List<Dictionary<AvatarType, int>>();
}
