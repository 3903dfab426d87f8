/*
 * Animates four float properties, _OffsetX, _OffsetY, _Rotation and _Scale, on every material of
 * the MeshRenderers and ParticleSystems in this object and its children. It keeps its own clock
 * from Time.time. Offsets wrap into [0,1), rotation wraps into [0,2π) and scale is clamped to be
 * non-negative. Values are written to shared materials, so every object using those materials sees
 * them.
 */
using UnityEngine;
using System;using System.Collections;using System.Collections.Generic;

[ExecuteInEditMode]
public class UIUVAnimation : MonoBehaviour
{
	public Vector2 Speed;
	public float RotationSpeed;
	public float ScaleSpeed;

	private float _prevTime;

	private float _currentOffsetX;
	private float _currentOffsetY;
	private float _currentRotation;
	private float _currentScale = 1.0f;

	void Start()
	{
		_prevTime = Time.time;
	}
	
	void Update ()
	{
		var currenTime = Time.time;
		// Frame time comes from its own previous timestamp rather than Time.deltaTime, measured
		// from Start.
		var deltaTime = currenTime - _prevTime;
		_prevTime = currenTime;
		// Wraps rather than grows: an offset of 0.9 with Speed.x 0.5 over 0.4 s becomes 0.1.
		_currentOffsetX = Mathf.Repeat(_currentOffsetX + Speed.x * deltaTime , 1f);
		_currentOffsetY = Mathf.Repeat(_currentOffsetY + Speed.y * deltaTime , 1f);
		_currentRotation = Mathf.Repeat(_currentRotation + RotationSpeed * deltaTime , (float)Math.PI * 2f);
		_currentScale = Mathf.Clamp(_currentScale + ScaleSpeed * deltaTime , 0f , 999999f );

		// Renderers are gathered again every frame, so children added later are picked up.
		MeshRenderer[] renderers = this.gameObject.GetComponentsInChildren<MeshRenderer>();
		ParticleSystem[] ps = this.gameObject.GetComponentsInChildren<ParticleSystem>();

		Material[] pMaterials = Array.ConvertAll<ParticleSystem , Material>(ps, p => p.renderer.sharedMaterial);
		Material[] rMaterials = Array.ConvertAll<MeshRenderer, Material>(renderers, r => r.sharedMaterial);

		List<Material> materials = new List<Material>();
		materials.AddRange(pMaterials);
		materials.AddRange(rMaterials);

		foreach(Material material in materials)
		{
			material.SetFloat(Shader.PropertyToID("_OffsetX"), _currentOffsetX);
			material.SetFloat(Shader.PropertyToID("_OffsetY"), _currentOffsetY);
			material.SetFloat(Shader.PropertyToID("_Rotation"), _currentRotation);
			material.SetFloat(Shader.PropertyToID("_Scale"), _currentScale);
		}		
	}
}
