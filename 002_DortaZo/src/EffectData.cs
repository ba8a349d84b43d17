/*
 * Holds one spawned battle effect: id, prefab name, transform settings, pooled object, sound,
 * optional parent and target, and the particles' original sizes.
 */
using UnityEngine;

public class EffectData
{
    public int ID;

    public string Name;

    public Vector3 Pos;

    public Quaternion Rotion;

    public Vector3 Scale;

    public float[] OldSize;

    public int Layer;

    public GameObject Obj;

    public string Sound;

    public Transform ParentTransform = null;

    public Transform TargetTransform = null;
}
