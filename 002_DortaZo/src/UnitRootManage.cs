/*
 * Keeps one root Transform per player type. It creates an empty GameObject named after the enum
 * member on first request, and again if the stored one has been destroyed. Clear destroys every
 * root and forgets them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unit root manage.
/// </summary>
public class UnitRootManage : SingletonMonoBehaviour<UnitRootManage>
{
	private Dictionary<PlayerTypeName, Transform> UnitRootDictionary = new Dictionary<PlayerTypeName, Transform>();
	
	/// <summary>
	/// Gets the root.
	/// </summary>
	/// <returns>The root.</returns>
	/// <param name="player">Player.</param>
	public Transform GetRoot(PlayerTypeName player)
	{
		if (UnitRootDictionary.ContainsKey(player))
		{
			// A destroyed Unity object compares equal to null, so a root removed elsewhere is
			// replaced here.
			if (UnitRootDictionary[player] != null)
			{
				return UnitRootDictionary[player];
			}
			else
			{
				Transform tr = AddRoot(player);
				UnitRootDictionary[player] = tr;
				return tr;
			}
		}
		else
		{
			Transform tr = AddRoot(player);
			UnitRootDictionary.Add(player, tr);
			return tr;
		}
	}

	private Transform AddRoot(PlayerTypeName player)
	{
		Transform tree = null;
		string name = System.Enum.GetName(typeof(PlayerTypeName), player);
		GameObject Unit = new GameObject(name);
		tree = Unit.transform;
		return tree;
	}
	
	public void Clear()
	{
		foreach (var iter in UnitRootDictionary)
		{
			if (iter.Value != null)
			{
				// Destroy takes effect at the end of the frame, so the roots still exist until
				// then even though the dictionary is emptied at once.
				Destroy(iter.Value.gameObject);
			}
		}
		
		UnitRootDictionary.Clear();
	}
}
