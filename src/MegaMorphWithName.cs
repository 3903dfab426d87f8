/*
 * Adds one public string field, TargetAnimName, to everything MegaMorph provides.
 */
using UnityEngine;

public class MegaMorphWithName : MegaMorph {
    public string TargetAnimName;
}
