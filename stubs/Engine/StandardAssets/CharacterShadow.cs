// Stand-in for the CharacterShadow projector script from Unity's character shadow sample: the per-camera hooks do nothing, as no shadow is drawn.
using UnityEngine;

public class CharacterShadow : MonoBehaviour
{
    public void OnPreCull()
    {
    }

    public void OnPostRender()
    {
    }
}
