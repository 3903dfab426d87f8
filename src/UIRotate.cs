/*
 * Rotates its transform by ChangePerSecond every second, and stops once Duration seconds have
 * passed if Duration is positive.
 */
using UnityEngine;

public class UIRotate : MonoBehaviour 
{
    public Vector3 ChangePerSecond;
    public float Duration = 0f;

    private float startTime;
    private float elaspedTime;

	// Use this for initialization
	void Start () 
    {
        startTime = Time.time;
        elaspedTime = 0f;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Duration > 0f && elaspedTime > Duration)
            return;
        
        var delta = ChangePerSecond * Time.deltaTime;
        transform.Rotate(delta);

        // This is updated after rotating, so one extra frame rotates past Duration.
        elaspedTime = Time.time - startTime;
	}
}
