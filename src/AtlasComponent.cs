/*
 * Holds an atlas material and its cell counts along X and Y.
 */
using UnityEngine;

public class AtlasComponent : MonoBehaviour
{
	public Material Material;
	public int CellCountX = 0;
	public int CellCountY = 0;

	void Start()
	{
	}

	void Update()
	{
	}
}
