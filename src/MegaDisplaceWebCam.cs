/*
 * Adds a MegaModifier subclass with no members of its own to Unity's "Modifiers" component menu.
 */
using UnityEngine;

[AddComponentMenu("Modifiers/Displace WebCam")]
public class MegaDisplaceWebCam : MegaModifier {

	public MegaDisplaceWebCam() { }
}
