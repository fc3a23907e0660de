using System;
using UnityEngine;

/// <summary>
/// The host's tables: each scene's objects and each prefab, holding only what the scripts look up
/// or the engine must call.
/// </summary>
public static class Scenes
{
	public const string First = "SplashScene";

	/// <summary>Builds the named scene's objects; the engine wakes them once all exist.</summary>
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "SplashScene": MainCamera(typeof(SplashScript)); break;
			case "MainMenuScene": MainCamera(typeof(GuiMainMenuScript)); break;
			case "GuiTutorialScene": MainCamera(typeof(GuiTutorialScript)); break;
			case "ShopScene": MainCamera(typeof(GuiShopScript)); break;
			case "OptionsScene": MainCamera(typeof(GuiOptionsScript)); break;
			case "LoadingScene": MainCamera(typeof(LoadingScript)); break;
			case "GameOverScene": MainCamera(typeof(GuiGameOverScript)); break;
			case "VictoryScene": MainCamera(typeof(GuiVictoryScript)); break;
			case "GameScene": break;
			default: throw new ArgumentException("No scene named " + scene);
		}
	}

	/// <summary>Registers every prefab that the scripts load from Resources.</summary>
	public static void RegisterPrefabs()
	{
		Prefab("Prefabs/Sounds/MusicHolder", null, typeof(MusicScript));
		Prefab("Prefabs/Sounds/SoundHolder", null, typeof(SoundsScript), typeof(AudioSource));
		Prefab("Prefabs/Sounds/InGameBGHolder", "GameBGM", typeof(InGameBGMScript));
		Prefab("Prefabs/Sounds/GameSfxHolder", "GameSfx", typeof(GameSfxScript));
		Prefab("Prefabs/Plugins/TapjoyAndroidManager", null, typeof(TapjoyAndroidManager));
		Prefab("Prefabs/Plugins/TapjoyAndroidEventListener", null);
		Prefab("Prefabs/Plugins/IABAndroidManager", null, typeof(IABAndroidManager));
		Prefab("Prefabs/Plugins/IABAndroidEventListener", null, typeof(IABAndroidEventListener));
		Prefab("Prefabs/Plugins/FlurryManager", null, typeof(FlurryManager));
		Prefab("Prefabs/Plugins/EtceteraAndroidEventListener", null);
		Prefab("Prefabs/Plugins/EtceteraAndroidManager", null, typeof(EtceteraAndroidManager));
	}

	static void Prefab(string path, string tag, params Type[] components)
	{
		Engine.RegisterPrefab(path, () => Object(path.Substring(path.LastIndexOf('/') + 1), tag, components));
	}

	static GameObject MainCamera(params Type[] scripts)
	{
		var camera = Object("Main Camera", "MainCamera", typeof(Camera));
		foreach (var script in scripts) camera.AddComponent(script);
		return camera;
	}

	static GameObject Object(string name, string tag, params Type[] components)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		foreach (var type in components) go.AddComponent(type);
		return go;
	}
}
