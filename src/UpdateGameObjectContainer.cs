/*
 * Groups UI references — labels, a slider, a texture and several game objects — into one
 * serializable object with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class UpdateGameObjectContainer
{
	public UILabel AssetLabel;
	public UILabel RevisionLabel;
	public UILabel VersionLabel;
    public UILabel UpdateCountLabel;
    public UISlider UpdateSlider;
    public GameObject Panel;
    public GameObject StartButton;
	public UILabel AnnounceText;
	public UILabel LoadingText;
	public GameObject SliderUnknownObject;
    public UITexture ImageTexture;
	public GameObject ComicViewerPosition;
}
