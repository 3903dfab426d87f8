/*
 * Extends a slider so that a target set by SetSliderValue is reached through a tweened animation
 * when StartAnimatior is called, with increase or decrease timing and easing chosen by direction.
 * iTween drives UpdateGauge on each step and CompleteGauge at the end, and these report progress
 * and completion through the caller's actions. An optional effect object is switched on during a
 * change and is switched off, or faded out through its materials' _TintColor, when the change
 * completes. Update advances that fade and refreshes the percent label. On decreases, an optional
 * second gauge trails behind after DecayDelay.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 게이지 애니메이션 간단하게 재생 가능.
/// 게이지 증감할때 이펙트 켜기/끄기 가능.
/// </summary>
[AddComponentMenu("solriVan/GaugeAnimator")]
public class UIGaugeAnimator : UISlider
{
    //게이지가 증가하는 시간
    public float increaseTime = 0f;
    public iTween.EaseType increaseEaseType;

    //게이지가 감소하는 시간
    public float decreaseTime = 0f;
    public iTween.EaseType decreaseEaseType;

    public GameObject effect;   
    public float effectFadeTime = 0f;

	public bool useIncreaseEffect = false;
	public bool useDecreaseEffect = false;

	public bool increaseEffectFade = false;
	public bool decreaseEffectFade = false;

	public UILabel PercentLabel = null;

	public bool effectOnEveryCall = false;


    /// <summary>
    /// These are the effect codes passed to SetEffect(int) at completion: 0 turns the effect off
    /// and 2 turns it off with a fade. Start picks one from the fade flags.
    /// </summary>
    private int _increaseEffectIndex = 0;
    private int _decreaseEffectIndex = 0;

    private Material[] _meshMaterial = null;
    private ParticleSystem[] _particle = null;
    private Color _originalColor;
    private Color _fromColor;
    private Color _toColor;
    private float _currentEffectTime = 0f;
    private bool _fade = false;
    private float _currentActiontime = 0f;

    public float debugSliderValue = 0.0f;

    public AudioSource audioSource = null;

	public UIGaugeAnimator DecayGauge = null;
	public float DecayDelay = 0.0f;

    public float maxValue = 0f;
    public System.Action<float> updateAction;
    public System.Action completeAction;

    public bool BypassDecayGauge { get; set; }

    void Start()
    {
    	if(effect == null)
    	{
    		// Without an effect, the rest of Start is skipped, including the audio source lookup,
    		// so audioSource stays as assigned and both indices stay 0.
    		return;
    	}

		SetEffect(false);
    	
		StartCoroutine(SaveMeshColorAfterLoadCoroutine(effect));

		_particle = effect.GetComponentsInChildren<ParticleSystem>();

		if (PersistentScene.IsWindows == false)
		{
			PrefabAssetConverter prefabConverter = effect.GetComponent<PrefabAssetConverter>();

			if (prefabConverter != null &&
			    prefabConverter.IsLoadComplete == false)
			{
				// Particles may not exist until the converter finishes, so the list is taken again
				// once it does.
				StartCoroutine(CheckParticleLoadingComplete(prefabConverter));
			}
		}

	    _increaseEffectIndex = increaseEffectFade == true ? 2 : 0;
	    _decreaseEffectIndex = decreaseEffectFade == true ? 2 : 0;
    	
    	//게이지 증감에 대한 애니메이션에서 사용.
    	if(audioSource == null)
    	{
    		audioSource = this.GetComponent<AudioSource>();
    		if(audioSource == null)
    		{
    			audioSource = this.gameObject.AddComponent<AudioSource>();
    			audioSource.playOnAwake = false;
    			audioSource.loop = true;
    		}
    	}
    }

    IEnumerator CheckParticleLoadingComplete(PrefabAssetConverter converter)
    {
    	while(converter.IsLoadComplete == false)
    	{
    		yield return null;
    	}

		_particle = effect.GetComponentsInChildren<ParticleSystem>();
    }
    
    //초기에 머티리얼 색상을 체크.
    IEnumerator SaveMeshColorAfterLoadCoroutine(GameObject meshObjectRoot)
    {
    	PrefabAssetConverter converter = meshObjectRoot.GetComponent<PrefabAssetConverter>();
    	
    	//컨버터가 해당오브젝트에 붙어 있다면 로딩이 될때까지 대기.
    	if(converter != null)
    	{
    		while(converter.IsLoadComplete == false)
    		{
    			yield return null;
    		}
    	}
		MeshRenderer[] mesh = effect.GetComponentsInChildren<MeshRenderer>(true);
	
    	System.Collections.Generic.List<Material> matList = new System.Collections.Generic.List<Material>();

		foreach(MeshRenderer m in mesh)
		{
			// Renderer.material hands back this renderer's own material instance, so tinting it
			// leaves the shared asset alone.
			matList.Add(m.material);
		}
    	
		_meshMaterial = matList.ToArray();
		matList.Clear();
    	
		// The first material's tint becomes the colour that all materials return to after a fade;
		// it is white if there are no materials.
		_originalColor = (_meshMaterial.Length > 0) ? CopyColor(_meshMaterial[0].GetColor("_TintColor")) : Color.white;
		_toColor = _originalColor;
        _fromColor = _originalColor;

	}

	void Update()
	{
		debugSliderValue = sliderValue;
        
        _currentEffectTime += Time.deltaTime;

		if(_meshMaterial != null)
		{
   		    UpdateMeshColor();
		}

		// The value is truncated to a whole percent, so 0.735 shows 73.
		UIHelper.SetUiLabelText(PercentLabel, (int) (sliderValue * 100f));
	}

    public void SetSliderValue(float input)
    {
        // This only stores the target, and nothing moves until StartAnimatior runs; for example,
        // 1.4 is stored as 1.
        maxValue = Mathf.Clamp(input, 0f, 1f);
    }

	public void StartAnimatior(System.Action<float> updateAction = null , System.Action completeAction = null)
	{
        this.updateAction = updateAction;
        this.completeAction = completeAction;

        _currentActiontime = 0;

        // The trailing gauge starts from the current level so that it can lag behind the drop.
        if (DecayGauge != null)
        {
            DecayGauge.sliderValue = sliderValue;
        }

		//내려간다면.
        if(maxValue < sliderValue)
        {
			SetEffect(useDecreaseEffect);

			if(audioSource != null)
			{
				audioSource.volume = OptionScene.OptionData.SfxVolume;
				audioSource.Play();
			}

        	// UpdateGauge and CompleteGauge are found by name on this object, so renaming either
        	// of them stops the tween callbacks.
        	iTween.ValueTo(this.gameObject, 
    		iTween.Hash(
			"from",sliderValue,
			"to", maxValue,
			"time",decreaseTime,
			"easetype",decreaseEaseType,
			"onupdate","UpdateGauge",
			"ignoretimescale",true,
			"oncomplete","CompleteGauge",
			"oncompleteparams",_decreaseEffectIndex));

            if (DecayGauge != null)
            {
                // This is a one-shot flag: the trailing gauge snaps straight to the target, and
                // the flag clears for the next call.
                if (BypassDecayGauge)
                {
                    BypassDecayGauge = false;

                    DecayGauge.sliderValue = maxValue;
                }
                else
                {
                    StartCoroutine(WaitAndStartDecayGauge(maxValue));
                }
            }
        }
		//올라간다면.
        else if(maxValue > sliderValue)
        {
			SetEffect(useIncreaseEffect);	

			if(audioSource != null)
			{
				audioSource.volume = OptionScene.OptionData.SfxVolume;
				audioSource.Play();
			}

        	iTween.ValueTo(this.gameObject, 
    		iTween.Hash(
			"from",sliderValue,
			"to", maxValue,
			"time",increaseTime,
			"easetype",increaseEaseType,
			"onupdate","UpdateGauge",
			"ignoretimescale",true,
			"oncomplete","CompleteGauge",
			"oncompleteparams",_increaseEffectIndex));
		}
		//변화가 없을때.
        else if (effectOnEveryCall)
        {
            SetEffect(true);

            // Coroutines can't start on an inactive object, so when the object is inactive neither
            // the effect shut-down nor completeAction happens.
            if (this.gameObject.activeInHierarchy)
                StartCoroutine(WaitAndShutDownEffect());
        }
        else
        {
        	if(this.gameObject.activeInHierarchy)
            	StartCoroutine(WaitAndGaugeComplete());
        }
	}

	void UpdateGauge(float currentValue)
	{
		sliderValue = currentValue;
		ForceUpdate();

        if (updateAction != null)
        {
            _currentActiontime += Time.deltaTime;

            // Progress is elapsed frame time divided by increaseTime when that is positive, else
            // by decreaseTime, clamped to 0..1; 0.3 s into a 0.6 s tween reports 0.5.
            float checkActionTime = increaseTime > 0 ? increaseTime : decreaseTime;

            float actionRate = 0;

            if (checkActionTime > 0)
            {
                actionRate = Mathf.Clamp(_currentActiontime / checkActionTime, 0.0f, 1.0f);
            }

            updateAction(actionRate);
        }
	}
	
	void UpdateMeshColor()
	{
		if(_fade)
		{
			// This lerps every material from _fromColor to _toColor over effectFadeTime; with 0.5
			// s and 0.25 s elapsed, the tint is halfway. After that, ResetEffect hides the effect
			// and restores the original tint.
			if(_currentEffectTime <= effectFadeTime)
			{
				effect.SetActive(true);
				
				float rate = (float)(_currentEffectTime / effectFadeTime);

				foreach(Material mat in _meshMaterial)
				{
					mat.SetColor("_TintColor",Color.Lerp(_fromColor, _toColor, rate));
				}
			}
			else
			{
				_fade = false;

				ResetEffect();
			}
		}
		else
		{
			// Outside a fade, the tint is pinned to _toColor every frame.
			foreach(Material mat in _meshMaterial)
			{
                mat.SetColor("_TintColor", _toColor);
			}
		}
	}

	void CompleteGauge(int index)
	{
		SetEffect(index);
		
		if(audioSource != null)
		{
			audioSource.Stop();
		}

        if (completeAction != null)
        {
            completeAction();
        }
	}


	/// <summary>
	/// Decodes the effect codes: 1 and 3 turn the effect on, 0 and 2 turn it off, and 2 and 3 fade;
	/// any other value does nothing.
	/// </summary>
	void SetEffect(int index)
	{
		switch(index)
		{
			case 0 :
			SetEffect(false);
			break;
			
			case 1 :
			SetEffect(true);
			break;
			
			case 2 :
			SetEffect(false, true);
			break;
			
			case 3 :
			SetEffect(true, true);
			break;				
		}
	}


	void SetEffect(bool toggle, bool fade = false)
	{
		if(effect == null)
			return;

        if (toggle)
        {
            ResetEffect();

            if (_particle != null)
            {
                foreach (ParticleSystem ps in _particle)
                {
                    ps.gameObject.SetActive(true);
                }
            }

            effect.SetActive(true);
        }
        else
        {
            // Turning off sets a fade from the original tint to clear and restarts the fade clock.
            // The effect stays active only when fading, so that UpdateMeshColor can play the fade
            // out.
            _fromColor = CopyColor(_originalColor);

            _toColor = Color.clear;

            _currentEffectTime = 0f;

            _fade = fade;

            effect.SetActive(fade);

            if (_particle != null)
            {
                foreach (ParticleSystem ps in _particle)
                {
                    ps.gameObject.SetActive(false);
                }
            }
        }
	}


    void ResetEffect()
    {
        // Particles are looked up again so that ones loaded after Start are included.
        _particle = effect.GetComponentsInChildren<ParticleSystem>();

        effect.SetActive(false);
        UIHelper.ResetSequence(effect);

        _toColor = _originalColor;
    }

    Color CopyColor(Color original)
    {
        Color newColor = new Color(original.r, original.g, original.b, original.a );

        return newColor;
    }

	IEnumerator WaitAndShutDownEffect()
	{
		// Waits for the longer of the two durations: with decrease at 0.5 s and increase at 1.2 s,
		// it waits 1.2 s. It then applies the larger effect index, so fading wins if either
		// direction fades.
		yield return new WaitForSeconds(Mathf.Max(decreaseTime, increaseTime));
		SetEffect(Mathf.Max(_increaseEffectIndex, _decreaseEffectIndex));

        if (completeAction != null)
        {
            completeAction();
        }
	}

	IEnumerator WaitAndGaugeComplete()
	{
		yield return new WaitForSeconds(Mathf.Max(decreaseTime, increaseTime));

        if (completeAction != null)
        {
            completeAction();
        }
	}

	IEnumerator WaitAndStartDecayGauge(float gaugeValue)
	{
        // A negative DecayDelay is treated as its absolute value; the trailing gauge then animates
        // with no callbacks.
        yield return new WaitForSeconds(Mathf.Abs(DecayDelay));
		DecayGauge.SetSliderValue(gaugeValue);
		DecayGauge.StartAnimatior();
	}
}
