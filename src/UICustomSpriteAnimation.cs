/*
 * Adds a UISprite at start and cycles it through SpriteNames at Fps frames per second, looping
 * back to the first name; with fewer than two names it never animates.
 */
using UnityEngine;

public class UICustomSpriteAnimation : MonoBehaviour
{
    public float Fps = 10f;
    public UIAtlas Atlas;
    public string[] SpriteNames;

    public UISprite Sprite { get; private set; }

    private float _animationTime = 0.0f;
    private int _spriteIndex = 0;

    void Start()
    {
        Sprite = this.gameObject.AddComponent<UISprite>();
        Sprite.atlas = Atlas;

        if (SpriteNames.Length > 0)
        {
            Sprite.spriteName = SpriteNames[0];
            Sprite.MakePixelPerfect();
        }
    }

    void Update()
    {
        if(SpriteNames.Length <= 1)
        {
            return;
        }

        _animationTime += Time.deltaTime;

        float checkTime = 0f;

        if(Fps > 0)
        {
            checkTime = 1 / Fps;
        }

        if(_animationTime > checkTime)
        {
            // Subtracting one frame period keeps the leftover time, so the rate doesn't drift:
            // with Fps 10 and 0.13 s accumulated, 0.03 s carries over. With Fps 0 or below,
            // checkTime is 0, so the sprite advances on each frame and the time resets to 0.
            _animationTime = checkTime > 0f ? _animationTime - checkTime : 0f;

            _spriteIndex++;

            if(_spriteIndex >= SpriteNames.Length)
            {
                _spriteIndex = 0;
            }

            Sprite.spriteName = SpriteNames[_spriteIndex];
            Sprite.MakePixelPerfect();
        }
    }
}
