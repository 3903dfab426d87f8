/*
 * Holds UI references for one reward entry and a settable IsValid flag; it has no behavior of its
 * own.
 */
using UnityEngine;

public class AuctionGachaRewardTemplateComponent : MonoBehaviour
{
    public UILabel GradeNameLabel;
    public UILabel NameLabel;
    public UILabel CountLabel;
    public Transform CardPosition;
    public GameObject RandomCardImage;
    public float CardSize;

    public bool IsValid { get; set; }
}
