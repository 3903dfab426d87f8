// Stand-in for Unity's Standard Assets image effect BlurEffect: holds the settings PostEffectBlur gives it and blurs nothing.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
    public int iterations = 3;
    public float blurSpread = 0.6f;
    public Shader blurShader;
}
