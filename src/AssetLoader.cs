/*
 * Static helpers for Unity resources: LoadXml reads a text asset from Resources and parses its
 * contents, wrapped as an array, with MiniJSON, and ResetShaderOfObject looks up each shader again
 * by name on a hierarchy's renderers, except on mobile.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class AssetLoader
{
	public static object LoadXml(string path)
	{
		// Returns null when nothing exists at path or the loaded object is not a TextAsset.
		TextAsset asset = Resources.Load(path) as TextAsset;

		if (asset == null)
			return null;

		// Any parse exception is swallowed, so malformed text and a missing asset both end in
		// null.
		try
		{
			string unityXmlContent = asset.text;

			// Wrap an array to unwrapped xml nodes
			unityXmlContent = "[" + unityXmlContent + "]";

			// Parse into JSON
			return MiniJSON.Json.Deserialize(unityXmlContent);
		}
		catch (Exception)
		{
		}

		return null;
	}

	public static TType LoadXml<TType>(string path) where TType:class
	{
		object result = LoadXml(path);
		
		if (result == null)
			return null;
		
		// Also null when the parsed value is not a TType.
		return result as TType;
	}

	public static void ResetShaderOfObject(GameObject gameObject)
	{
		if (gameObject == null)
		{
			return;
		}

		if (PersistentScene.IsMobile())
		{
			return;
		}

		// Mesh renderers and particle-system renderers from the whole hierarchy, inactive children
		// included, are gathered into one list.
		List<Renderer> rendererList = new List<Renderer>();

		MeshRenderer[] meshRendererArray = gameObject.GetComponentsInChildren<MeshRenderer>(true);

		if (meshRendererArray != null && meshRendererArray.Length > 0)
		{
			rendererList.AddRange(meshRendererArray);
		}

		// Fix particle system shader issue
		ParticleSystem[] particleSystemArray = gameObject.GetComponentsInChildren<ParticleSystem>(true);
		
		if (particleSystemArray != null && particleSystemArray.Length > 0)
		{
			foreach (ParticleSystem particleSystem in particleSystemArray)
			{
				if (particleSystem.renderer != null)
				{
					rendererList.Add(particleSystem.renderer);
				}
			}
		}

		foreach (Renderer renderer in rendererList)
		{
			// Fix shader of material
			foreach(Material material in renderer.materials)
			{
				if (material.shader != null)
				{
					// Looks the shader up by its own name and assigns whatever Shader.Find
					// returns.
					material.shader = Shader.Find(material.shader.name);
					DebugWrapper.Log("Reset shader : " + material.shader.name + " (" + gameObject.name + ")");
				}
			}
		}
	}
}
