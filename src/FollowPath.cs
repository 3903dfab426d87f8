/*
 * Unity component holding inspector-set target, path name, lag and duration (default 1); its Start
 * method is empty.
 */
using UnityEngine;

public class FollowPath : MonoBehaviour {
	public GameObject target;
	public string pathName;
	public float lag;
	public float duration = 1f;

	void Start() {
	}
} // class FollowPath
