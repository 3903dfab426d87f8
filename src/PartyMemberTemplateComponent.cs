using UnityEngine;

/// <summary>
/// One member of the gacha room: a row of the watcher list or an emotion bubble in the room.
/// </summary>
public class PartyMemberTemplateComponent : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel NumberLabel;
	public UILabel AttackLabel;
	public UILabel AddedFpLabel;
	public GameObject ThumbnailPosition;
	public float ThumbnailSize = 1f;
	// The bubble behind AttackLabel, sized to the text plus this margin.
	public Transform LabelBackground;
	public Vector2 LabelBackgroundMargin;

	public string NickName { get; set; }

	public void AdjustLabelBackground(UILabel label)
	{
		if (label == null || LabelBackground == null)
		{
			return;
		}

		Vector3 labelScale = label.transform.localScale;
		LabelBackground.localScale = new Vector3(label.relativeSize.x * labelScale.x + LabelBackgroundMargin.x,
		                                         label.relativeSize.y * labelScale.y + LabelBackgroundMargin.y, 1f);
	}

	/// <summary>
	/// The bubble's area in its parent's space: (left, bottom, right, top).
	/// </summary>
	public Vector4 GetCollisionArea()
	{
		Vector3 center = transform.localPosition;
		Vector3 size = (LabelBackground != null) ? LabelBackground.localScale : Vector3.zero;
		return new Vector4(center.x - size.x * 0.5f, center.y - size.y * 0.5f, center.x + size.x * 0.5f, center.y + size.y * 0.5f);
	}

	public bool CheckCollision(Vector4 area)
	{
		Vector4 mine = GetCollisionArea();
		return mine.x < area.z && area.x < mine.z && mine.y < area.w && area.y < mine.w;
	}
}
