using System.Collections;

using Shared.DataClass;

using UnityEngine;

/// <summary>
/// Settings and parts of a card-get effect prefab (gacha draw, reward, evolve, synthesize): its
/// timings, the panel the card is built on, the rarity and special effects and the evolve gauge.
/// </summary>
public class FxCardGetComponent : MonoBehaviour
{
	public UIPanel CardImagePanel;
	public float EffectDuration = 2f;
	public float CardShowTime = 1f;

	public GameObject SpecialGetFx;
	// Index = rarity - 1.
	public GameObject[] GradeFx;
	public GameObject MileageFx;
	public GameObject LastBonusFx;
	public GameObject RoleFx;

	public UISlider Gauge;
	public float GaugeAnimationStartTime;
	public float GaugeDuration = 1f;
	public float TimeToChangeIllustAfterCardLoad = 2.5f;
	public GameObject NewCardPosition;
	public AnimationCurve NewCardAlphaCurve;
	public AnimationCurve PrevCardAlphaCurve;
	public AudioSource CompleteSound;

	public float FinalGaugeValue { get; set; }

	public void EnableSpecialGetFx(bool enable)
	{
		Enable(SpecialGetFx, enable);
	}

	public void EnableAndJumpSpecialGetFx(bool enable, float time)
	{
		EnableSpecialGetFx(enable);
		if (enable)
		{
			UIAnimationHelper.JumpSequenceTo(SpecialGetFx, time);
		}
	}

	public void EnableGradeFx(int index)
	{
		for (int i = 0; GradeFx != null && i < GradeFx.Length; ++i)
		{
			Enable(GradeFx[i], i == index);
		}
	}

	public void DisableGradeFx()
	{
		EnableGradeFx(-1);
	}

	public void JumpSequenceTo(float time)
	{
		UIAnimationHelper.JumpSequenceTo(gameObject, time);
	}

	/// <summary>
	/// Marks the card of the draw that filled the mileage, the last-bonus card and a role draw.
	/// </summary>
	public void ShowSpecialGachaFx(int cardIndex, int mileageIndex, int lastBonusIndex, GachaRoleType roleType, int rarity)
	{
		Enable(MileageFx, cardIndex == mileageIndex);
		Enable(LastBonusFx, cardIndex == lastBonusIndex);
		Enable(RoleFx, roleType != GachaRoleType.None);
	}

	public void StartGauge()
	{
		if (Gauge != null)
		{
			StartCoroutine(GaugeCoroutine());
		}
	}

	private IEnumerator GaugeCoroutine()
	{
		float from = Gauge.sliderValue;
		float elapsed = 0f;
		while (elapsed < GaugeDuration)
		{
			elapsed += Time.deltaTime;
			Gauge.sliderValue = Mathf.Lerp(from, FinalGaugeValue, elapsed / GaugeDuration);
			yield return null;
		}
		Gauge.sliderValue = FinalGaugeValue;
	}

	private static void Enable(GameObject target, bool enable)
	{
		if (target != null)
		{
			target.SetActive(enable);
		}
	}
}
