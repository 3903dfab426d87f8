using System.Collections;
using UnityEngine;

/// <summary>
/// Settings and sound of one effect object: how long it lasts (Duration, or InfinitePlay when
/// its owner removes it), an extra part placed by the caller (EtcObject), its sound, and for a
/// projectile the flight of Projectile to ProjectileTarget over FlyTime.
/// </summary>
public class BattleEffectComponent : MonoBehaviour
{
    public float Duration = 1.0f;
    public bool InfinitePlay = false;
    public GameObject EtcObject;
    public AudioSource Sound;
    public Transform Projectile;
    public Vector3 ProjectileTarget;
    public float FlyTime = 0.3f;

    public bool IsFlying { get; private set; }

    public void PlaySound()
    {
        if (Sound != null)
        {
            Sound.Play();
        }
    }

    /// <summary>
    /// Removes the effect once Duration has run, unless it plays on until its owner removes it.
    /// </summary>
    public void StartSelfTimer()
    {
        if (!InfinitePlay)
        {
            Destroy(gameObject, Duration);
        }
    }

    public void FlyProjectile()
    {
        IsFlying = true;
        StartCoroutine(FlyCoroutine());
    }

    private IEnumerator FlyCoroutine()
    {
        if (Projectile != null)
        {
            Vector3 from = Projectile.localPosition;
            for (float time = 0.0f; time < FlyTime; time += Time.deltaTime)
            {
                Projectile.localPosition = Vector3.Lerp(from, ProjectileTarget, time / FlyTime);
                yield return null;
            }
            Projectile.localPosition = ProjectileTarget;
        }
        IsFlying = false;
    }
}
