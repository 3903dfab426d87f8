/*
 * Empty marker: UIDragSnapper, when moveChildrenOfTarget is set, snaps each object under
 * snapTarget that carries this component.
 */
using UnityEngine;

public class UIDragSnapperChild : MonoBehaviour {
}
