/*
 * Holds one speaker portrait for a dialogue view. The portrait is backed by a UITexture or by a
 * Spine skeleton, and Type chooses which one Show, SetColor, SetPosition and GetPosition act on.
 * SetTexture and SetSpine take over the objects they are given, and Clear destroys them and zeroes
 * their ids. The Color field is the base tint: Shade replaces it and SetColor scales it, so the
 * order of those calls matters. Spine-specific calls cast the stored animation to
 * CustomSkeletonAnimation.
 */
using UnityEngine;
using Shared.Helper;
using Shared.DataClass;

public class SpeakPortraitData{
	public enum SpeakMessageType
	{
		None = 0,		
		TextureMessage,		
		SpineMessage,		
	}

	public SpeakMessageType Type;
	public Shared.DataClass.SpeakPositionFlag Position;	
	
	public Color Color = Color.white;
	
	public UITexture Texture;
	/// <summary>
	/// Private: callers supply it through SetSpine and reach it only through the methods below.
	/// </summary>
	SkeletonAnimation _spineAnimation;	
	
	public int TextureId;
	public int SpineId;
	public Shared.DataClass.CardEvolutionLevel EvolutionLevel;
	
		
	public void Clear()
	{
		if(Texture != null)
		{
			Texture.gameObject.SetActive(false);			
			GameObject.Destroy(Texture.gameObject);
			Texture = null;
			TextureId = 0;
		}
		
		// Zeroing SpineId here means the next SetSpine with any nonzero id installs the new
		// animation instead of keeping an old one.
		if(_spineAnimation != null)
		{			
			_spineAnimation.gameObject.SetActive(false);			
			GameObject.Destroy(_spineAnimation.gameObject);				
			_spineAnimation = null;
			SpineId = 0;
		}
	}
	
	public void Show()
	{
		if(Texture != null)
		{
			// Only the object matching Type is activated. The other, if still held, is hidden but
			// kept.
			Texture.gameObject.SetActive(Type==SpeakMessageType.TextureMessage);
		}
		
		if(_spineAnimation != null)
		{			
			_spineAnimation.gameObject.SetActive(Type==SpeakMessageType.SpineMessage);
		}
	}
	
	public void SetTexture(int textureId, UITexture texture, Shared.DataClass.CardEvolutionLevel evolutionLevel)
	{
		Type = SpeakMessageType.TextureMessage;
		TextureId = textureId;
		Texture = texture;
		EvolutionLevel = evolutionLevel;
	}
	
	public void SetSpine(int spineId, SkeletonAnimation skeletonAnimation)
	{
		Type = SpeakMessageType.SpineMessage;
				
		
		// With the same id, the passed animation is ignored and the current one is kept. With a
		// new id, the old object is destroyed first, so only the stored one stays alive.
		if(SpineId != spineId)
		{
			if(_spineAnimation != null)
			{			
				GameObject.Destroy(_spineAnimation.gameObject);				
				_spineAnimation = null;
			}
			
			SpineId = spineId;
			_spineAnimation = skeletonAnimation;
		}
	}
	
	public void SetSpineAnimation(string animationName)
	{
		// The cast assumes SetSpine was given a CustomSkeletonAnimation. With nothing stored it
		// yields null and no clip is played.
		CustomSkeletonAnimation customSkeletonAnimation = (CustomSkeletonAnimation)_spineAnimation;
		
		if(customSkeletonAnimation == null)
		{
			return;
		}


		customSkeletonAnimation.SetAnimation(animationName);
	}

	public void ApplySpinePivotOffset()
	{
		if (_spineAnimation == null)
		{
			return;
		}

		CustomSkeletonAnimation customSkeletonAnimation = (CustomSkeletonAnimation)_spineAnimation;

		if (customSkeletonAnimation == null)
		{
			return;
		}

		Vector3 transformPosition = _spineAnimation.transform.localPosition;
		
		// Raises the object by half of Height on every call. For example, Height 512 adds 256 to
		// y, and calling twice adds 512.
		_spineAnimation.transform.localPosition = new Vector3(
			transformPosition.x, 
			transformPosition.y  + customSkeletonAnimation.Height / 2, 
			transformPosition.z);
	}

	public void SetColor(bool isActive)
	{
		// Starting from a white base Color, inactive gives (0.5, 0.5, 0.5, 1) at z 0, while active
		// keeps full brightness and moves z to -0.1. Alpha is never scaled.
		float colorRate = isActive ? 1f : 0.5f;
		Color color = new Color(Color.r * colorRate, Color.g * colorRate, Color.b * colorRate, Color.a);
		
		float zOffset = isActive ? -0.1f : 0f;
		
		switch(Type)
		{
		case SpeakMessageType.TextureMessage:
		{
			if(Texture != null)
			{	
				Texture.color = color;
				Texture.transform.localPosition = new Vector3(Texture.transform.localPosition.x, Texture.transform.localPosition.y, zOffset);
			}				
		}
		break;
		
		case SpeakMessageType.SpineMessage:
		{
			if(_spineAnimation != null)
			{
				if(_spineAnimation.skeleton == null)
				{
					// Reset is relied on to build the skeleton before its color channels are
					// written below.
					_spineAnimation.Reset();
				}
				
				_spineAnimation.skeleton.R = color.r;
				_spineAnimation.skeleton.G = color.g;
				_spineAnimation.skeleton.B = color.b;
				_spineAnimation.skeleton.A = color.a;
				
				_spineAnimation.transform.localPosition = new Vector3(_spineAnimation.transform.localPosition.x, _spineAnimation.transform.localPosition.y, zOffset);
			}
		}
		break;		
	}
}
	
	
	public void Flip()
	{
		// The texture takes precedence when both exist. Negating the x scale means two calls
		// restore the original.
		if(Texture)
		{
			Vector3 scale = Texture.transform.localScale;
			scale.x = -scale.x;
			Texture.transform.localScale = scale;
		}		
		else if(_spineAnimation)
		{
			Vector3 scale = _spineAnimation.transform.localScale;
			scale.x = -scale.x;
			_spineAnimation.transform.localScale = scale;
		}
	}
	
	public bool Shade(float darkAmount, float alphaAmount)
	{
		// Color is overwritten even when nothing is displayed, so later SetColor calls scale this
		// shade. For example, Shade(0.8, 1) followed by SetColor(false) gives 0.4.
		Color = new Color(darkAmount, darkAmount, darkAmount, alphaAmount);
			
		if(Texture)
		{
			Texture.color = Color;
			return true;
		}		
		else if(_spineAnimation && _spineAnimation.skeleton!=null)
		{
			_spineAnimation.skeleton.R = darkAmount;
			_spineAnimation.skeleton.G = darkAmount;
			_spineAnimation.skeleton.B = darkAmount;
			_spineAnimation.skeleton.A = alphaAmount;			
			return true;
		}
		
		// False means there was neither a texture nor a spine with a skeleton to tint.
		return false;
	}
	
	public void RestoreFlip()
	{
		if(Texture)
		{	
			Vector3 scale = Texture.transform.localScale;
			// Abs makes the x scale positive no matter how many Flip calls came before.
			scale.x = Mathf.Abs(scale.x);
			Texture.transform.localScale = scale;
		}										
	}		

	public void SetPosition(Vector3 position)
	{
		switch(Type)
		{
		case SpeakMessageType.TextureMessage:
		{
			if(Texture)
			{
				Texture.transform.localPosition = position;
			}
		}
		break;
		
		case SpeakMessageType.SpineMessage:
		{
			if(_spineAnimation)
			{
				_spineAnimation.transform.localPosition = position;
			}
		}
		break;		
		}
	}
	
	public Vector3 GetPosition()
	{
		switch(Type)
		{
		case SpeakMessageType.TextureMessage:
		{
			return Texture? Texture.transform.localPosition : Vector3.zero;	
		}		
		
		case SpeakMessageType.SpineMessage:
		{
			return _spineAnimation ? _spineAnimation.transform.localPosition : Vector3.zero;	
		}
		}
		
		// Reached only for Type None. A missing object of the selected kind also yields zero
		// above.
		return Vector3.zero;
	}

}
