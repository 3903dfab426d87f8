using System;
using UnityEngine;

/// <summary>
/// The sort of the card collection screen: its rarity grades, and the sort choice the scene
/// mover keeps between visits.
/// </summary>
public class CardCollectionSortComponent : MonoBehaviour
{
    public enum CardCollectionGrade
    {
        Normal,
        Rare,
        SuperRare,
        All,
    }

    [Serializable]
    public class CardCollectionSortModeInfo
    {
    }
}
