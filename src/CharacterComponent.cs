using System.Xml;
using BT;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// The lobby avatar's behaviour: builds the tree named by its skin's lobby-motion file and runs it
/// on its GameObject every frame (SetTransformParent reads HomeScene back from here).
/// </summary>
public class CharacterComponent : MonoBehaviour
{
	public HomeScene HomeScene { get; set; }
	public AvatarSkinData AvatarSkinData { get; set; }

	private Root _root;
	private BehaviorContext _context;

	// HomeScene sets the scene and the skin right after AddComponent, so the tree is built in Start.
	void Start()
	{
		var motionFileName = AvatarSkinData != null && AvatarSkinData.LobbyMotionFileName != null ? AvatarSkinData.LobbyMotionFileName : string.Empty;
		var text = PersistentScene.Static.AvatarSkinDataManager.GetLobbyMotionData(motionFileName);
		if (string.IsNullOrEmpty(text))
			return;

		var document = new XmlDocument();
		document.LoadXml(text);
		_root = CreateBehavior(document.DocumentElement) as Root;
		_context = new BehaviorContext { Component = this, OwnerObject = gameObject };
	}

	void Update()
	{
		if (_root != null)
			_root.Update(_context);
	}

	/// <summary>
	/// An element names a node class, its attributes fill the node's fields and its child elements
	/// become its children; an unknown class drops the element and what is under it.
	/// </summary>
	public static Behavior CreateBehavior(XmlNode node)
	{
		var behavior = BehaviorFactory.CreateBehavior(node.Name);
		if (behavior == null)
			return null;

		behavior.Parse(node);
		foreach (XmlNode childNode in node.ChildNodes)
		{
			if (childNode.NodeType != XmlNodeType.Element)
				continue;
			var child = CreateBehavior(childNode);
			if (child != null)
				behavior.AddChild(child);
		}
		return behavior;
	}
}
