/*
 * Holds an Inspector-assigned array of GameObjects for other components to read.
 */
using UnityEngine;

public class GameObjectListComponent: MonoBehaviour {
	
	public GameObject[] GameObjects;
	
}
