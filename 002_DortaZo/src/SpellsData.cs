using UnityEngine;

public class SpellsData
{

	public int ID;
	
	public string Name;
	
	/// <summary>
	/// The position.
	/// </summary>
	public Vector3 Pos;
	
	/// <summary>
	/// The angle.
	/// </summary>
	public Quaternion Rotion;

	/// <summary>
	/// 粒子大小.
	/// </summary>
	public Vector3 Scale;

	/// <summary>
	/// 粒子原本大小.
	/// </summary>
	public float[] OldSize;

	/// <summary>
	/// The layer.
	/// </summary>
	public int Layer;

	/// <summary>
	/// 特效物件暫存
	/// </summary>
	public GameObject Obj;

	/// <summary>
	/// 音效
	/// </summary>
	public string Sound;
}
