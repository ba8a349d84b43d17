/*
 * Loads UIAtlas assets through ResourceManager and keeps one instantiated copy per "path/name" key
 * in a static dictionary, so repeated Get calls for the same key return the same object. A null
 * result means an empty argument or a missing asset. Failed loads are not cached, so a later call
 * tries again.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public static class AtlasManager
{
	#region Fields
	
	/// <summary>默认图集路径</summary>
	private const string defaultAtlasPath = "UIAtlas";
	
	/// <summary>已加载的图集</summary>
	private static Dictionary<string, UIAtlas> _atlasMap = new Dictionary<string, UIAtlas>();
	
	#endregion
	
	#region Properties
	#endregion
	
	#region PublicMethods
	#endregion
	
	#region PrivateMethods
	#endregion
	
	#region OtherMethods
	public static UIAtlas Get(string atlasName)
	{
		return Get(defaultAtlasPath, atlasName);
	}
	
	public static UIAtlas Get(string path, string atlasName)
	{
		if(string.IsNullOrEmpty(path) || string.IsNullOrEmpty(atlasName))
		{
			return null;
		}
		
		string pathAndName = path + '/' + atlasName;
		
		UIAtlas atlas = null;
		// The cache key joins path and name with a slash; Get("Hero") looks up "UIAtlas/Hero".
		if(!_atlasMap.TryGetValue(pathAndName, out atlas))
		{
			UIAtlas atlasPrefab = ResourceManager.Instance.LoadAsset<UIAtlas>(pathAndName, atlasName);
			if(null == atlasPrefab)
			{
				Debug.LogError(string.Format("[Error]WidgetAtlasManager::Get(). Atlas is not exist! pathAndName = " + pathAndName));
				return null;
			}
			
			// The loaded asset is copied with Instantiate, and that copy is what gets cached and
			// handed to every caller.
			atlas = UnityEngine.Object.Instantiate<UIAtlas>(atlasPrefab);
			
			_atlasMap.Add(pathAndName, atlas);
		}
		
		return atlas;
	}
	#endregion
}
