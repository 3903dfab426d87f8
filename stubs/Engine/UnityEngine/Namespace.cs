// Stands in for the Unity engine: placeholder until the stand-in lands.
namespace UnityEngine { }
