/*
 * Holds the widgets of one report row: background, name, damage and count labels, and a boss card
 * texture. It also exposes helpers to swap the texture's material and to make the row itself a
 * button.
 */
#region Using Directives

#region Unity Engine

using UnityEngine;

#endregion

#endregion


public class ReportTemplateComponent : MonoBehaviour
{
	#region Properties

	public UISprite BackgroundSprite;

	public UILabel NameLabel;

	public UILabel DamageLabel;

	public UILabel CountLabel;

	public UITexture BossCard;

	#endregion

	#region Methods

	// Use this for initialization
	private void Start()
	{
	}

	public void SetMaterial(Material material)
	{
		BossCard.material = material;
	}

	/// <summary>
	/// Registers this row's own object as the button, so one sender-aware handler can serve many
	/// rows.
	/// </summary>
	public void RegisterUIButtonHandler(GameObject receiver, UIHelper.UiButtonHandlerWithSender handler)
	{
		UIHelper.RegisterUIButtonHandler(this.gameObject, receiver, handler);
	}

	// Update is called once per frame
	private void Update()
	{
	}

	#endregion
}
