/*
 * Static front for localization: each call first runs Init, which on first use creates a
 * GameObject that survives scene loads, adds the implementation component to it by type name, and
 * then forwards the call to that one shared instance.
 */
using UnityEngine;
using System;

public class LocalizedResource
{	
	private static ILocalizedResource m_impl;
	
	static void Init()
	{
		if (m_impl == null)
		{
			GameObject go = new GameObject("Localization Data");
			m_impl = go.AddComponent("_ILocalizedResource_Impl") as ILocalizedResource;
			GameObject.DontDestroyOnLoad(go);
		}
	}
	
	public static Font getFont(string p_font)
	{
		Init ();
		
		return m_impl.getFont(p_font);
	}
	
	public static T LoadResource<T>(string p_path) where T : UnityEngine.Object
	{
		Init ();	
		return m_impl.LoadResource<T>(p_path);	
	}
	
	public static string GetString (int p_stringIdx)
	{
		Init();
		return m_impl.GetString(p_stringIdx);
	}
	
	public static string encode (string p_string)
	{
		Init();
		return m_impl.encode(p_string); 
	}
}
