using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// What the world map, the adventure and the dimension scenes share across scene moves: the
/// player's place in the areas, the trigger events and what a battle left for the return.
/// </summary>
public class AdventureContext
{
    public UserAreaMapData UserAreaMapData { get; set; }
    public UserAdventureData UserAdventureData { get; set; }
    public int[] InactiveSmallzoneIds { get; set; }
    public AvatarSkinData AvatarSkinData { get; set; }
    public Vector3 UserAreaMapViewTargetPosition { get; set; }
    public bool IsNewMap { get; set; }
    public bool IsDownwardBranching { get; set; }
    public long EventPoint { get; set; }
    public bool EventExist { get; set; }
    public int ChallengeMissionIndex { get; set; }

    public BattleResultType SoloBattleResultType { get; set; }
    public int AdventureEncounterAreaId { get; set; }
    public long AdventureEncounterBattleId { get; set; }
    public int AdventureEncounterPostEventValue { get; set; }
    public bool ShowAdventurePostEvent { get; set; }

    public readonly List<int> ActiveTriggerEventList = new List<int>();
    public readonly List<TriggerEventAdventureData> TriggerEventAdventureDataList = new List<TriggerEventAdventureData>();

    /// <summary>
    /// True when the last RefreshTriggerEvent brought an event not seen before.
    /// </summary>
    public bool NewTriggerZoneExist { get; private set; }

    private readonly HashSet<string> _knownTriggerEventKeys = new HashSet<string>();
    private readonly Dictionary<LevelUpPopupType, int> _announcedLevel = new Dictionary<LevelUpPopupType, int>();

    /// <summary>
    /// The character of the current avatar skin.
    /// </summary>
    public int AdventureCharacterIndex
    {
        get { return AvatarSkinData != null ? (int)AvatarSkinData.Owner : 0; }
    }

    public void RefreshTriggerEvent(TriggerEventAdventureData[] triggerEvents)
    {
        TriggerEventAdventureDataList.Clear();
        NewTriggerZoneExist = false;
        if (triggerEvents == null)
            return;

        TriggerEventAdventureDataList.AddRange(triggerEvents);
        foreach (var triggerEvent in triggerEvents)
        {
            if (_knownTriggerEventKeys.Add(triggerEvent.EventKey ?? string.Empty))
                NewTriggerZoneExist = true;
        }
    }

    /// <summary>
    /// The new-content notes of the levels reached (LevelUpData.PopupContext) whose popup type is
    /// Adventure. With show false nothing is shown; the notes wait for a call with true.
    /// </summary>
    public void ShowContentPopup(bool show)
    {
        ShowContentPopup(LevelUpPopupType.Adventure, show);
    }

    /// <summary>
    /// The same for the notes whose popup type is Instant, after a level-up.
    /// </summary>
    public void ShowLevelUpContentAnnouncePopup(bool show)
    {
        ShowContentPopup(LevelUpPopupType.Instant, show);
    }

    /// <summary>
    /// Each level's note is shown once. The first call of a session starts at the current level:
    /// with show true that level's note is shown, with false it counts as shown.
    /// </summary>
    private void ShowContentPopup(LevelUpPopupType popupType, bool show)
    {
        var level = PersistentScene.Static.AccountInfo.Level;
        int announcedLevel;
        if (!_announcedLevel.TryGetValue(popupType, out announcedLevel))
        {
            announcedLevel = show ? level - 1 : level;
            _announcedLevel[popupType] = announcedLevel;
        }
        if (!show)
            return;

        for (var popupLevel = announcedLevel + 1; popupLevel <= level; popupLevel++)
        {
            var levelUpData = PersistentScene.Static.LevelUpDataManager.GetData(popupLevel);
            if (levelUpData != null && (levelUpData.PopupType & popupType) != 0 && !string.IsNullOrEmpty(levelUpData.PopupContext))
                PersistentScene.Static.ShowNewContentPopup(levelUpData.PopupContext, null);
        }
        _announcedLevel[popupType] = level;
    }
}
