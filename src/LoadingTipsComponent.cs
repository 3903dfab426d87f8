using UnityEngine;

/// <summary>
/// The loading-tips panel: a tip's title and text.
/// </summary>
public class LoadingTipsComponent : MonoBehaviour
{
	public UILabel TitleLabel;

	public UILabel DescLabel;
}
