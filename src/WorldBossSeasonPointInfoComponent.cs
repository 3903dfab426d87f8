using UnityEngine;
using Util;

/// <summary>
/// Holds the label and sprite references for one row of world boss season points; it has no logic
/// of its own.
/// </summary>
public class WorldBossSeasonPointInfoComponent : MonoBehaviour
{
    /// <summary>
    /// 순위
    /// </summary>
    public UILabel RankLabel;

    /// <summary>
    /// 날짜
    /// </summary>
    public UILabel DateLabel;

    /// <summary>
    /// 이름
    /// </summary>
    public UILabel NameLabel;

    /// <summary>
    /// 포인트
    /// </summary>
    public UILabel PointLabel;

    public UISprite Back;
}
