// Stand-in for the MegaFiers mesh-deformation library: the base classes the project's modifiers derive from, deforming nothing.
using UnityEngine;

public class MegaModifier : MonoBehaviour
{
}

public class MegaMorph : MegaModifier
{
}
