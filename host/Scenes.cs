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
			case "GameScene": GameScene(); break;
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
		GamePrefabs();
	}

	/// <summary>
	/// The play field, seen from behind the sling: the grid's chickens (x -10..10, z 15..30) walk
	/// at the Player and stop at the fence line (z -12); a stone shot straight ahead from the
	/// shooting point flies down the middle column.
	/// </summary>
	static void GameScene()
	{
		var camera = MainCamera(typeof(GuiHudScript), typeof(SpawnScript), typeof(CharacterAtlasScript), typeof(PlayerStatsScript));
		camera.transform.position = new Vector3(0, 5, -24);
		Object("Player", "Player").transform.position = new Vector3(0, 0, -20);
		var fence = Object("Fence", "Fence", typeof(Animation), typeof(FenceAnimationScript));
		fence.transform.position = new Vector3(0, 0, -12);
		Child(fence, "fence", typeof(Renderer));
		Object("BulletHolder", "BulletHolder", typeof(BulletAtlasScript)).transform.position = ShootPoint;
		var slingshot = Object("Slingshot", "Slingshot", typeof(Animation));
		slingshot.transform.position = ShootPoint;
		Child(slingshot, "Slingshot", typeof(Renderer));
		Child(slingshot, "Rhand", typeof(Renderer));
		Object("SlingshotHolder", "SlingshotHolder").transform.position = ShootPoint;
		var slingHit = Object("SlingHit", "SlingHit", typeof(BoxCollider));
		slingHit.transform.position = new Vector3(0, 3.5f, -19);
		((BoxCollider)slingHit.collider).size = new Vector3(2, 4, 1);
		Object("ShootPoint", null, typeof(ShootScript)).transform.position = ShootPoint;
	}

	static readonly Vector3 ShootPoint = new Vector3(0, 3.5f, -16);

	/// <summary>The fire effect's sprite sheet, which AnimatedSpriteScript scrolls.</summary>
	static Material FireSprite { get { return (Material)Resources.Load("Materials/Enemies/FireSprite", typeof(Material)); } }

	static readonly string[] Chickens = { "Classic", "Flaming", "Cold", "Zappy", "Hard", "Zombie", "Mummy", "Boxer", "Mad", "Psycho", "BossClassic", "BossFearless" };
	static readonly string[] Bullets = { "Normal", "Burst", "Freeze", "Fire", "Lightning", "Ground", "Poison", "Odin", "Slimy", "Ultimate" };
	static readonly string[] Stages = { "Highway", "Riverside", "Nightmare", "Hell" };

	static void GamePrefabs()
	{
		foreach (var name in Chickens)
			Engine.RegisterPrefab("Prefabs/Enemies/" + name + "Prefab", () =>
			{
				var chicken = Walker(name + "Prefab", typeof(EnemyScript), typeof(EnemyAnimationScript));
				var model = Child(chicken, "ChickenModel", typeof(Animation));
				Child(model, "MaterialHolder", typeof(Renderer));
				Child(Child(Child(Child(model, "chickenholder"), "Bone011"), "Bone024"), "SlimeModel", typeof(Renderer));
				Child(chicken, "FrozenModel", typeof(Renderer));
				Child(Child(chicken, "StarModel"), "Dummy002", typeof(Renderer));
				Child(chicken, "FireModel", typeof(Renderer), typeof(AnimatedSpriteScript)).renderer.sharedMaterial = FireSprite;
				return chicken;
			});
		Engine.RegisterPrefab("Prefabs/Powerups/GoldenPrefab", () => AnimatedWalker("GoldenPrefab", typeof(PowerupScript), typeof(PowerupAnimationScript)));
		Engine.RegisterPrefab("Prefabs/Obstacles/KittenPrefab", () => AnimatedWalker("KittenPrefab", typeof(KittenScript), typeof(KittenAnimationScript)));
		foreach (var name in Bullets)
			Prefab("Prefabs/Bullets/" + name + "BulletPrefab", "Bullet", typeof(Rigidbody), typeof(BoxCollider), typeof(ElapsedBulletScript));
		foreach (var name in Stages)
			Engine.RegisterPrefab("Prefabs/Stage/" + name, () =>
			{
				var stage = Object(name, null);
				Child(stage, "background", typeof(Renderer));
				return stage;
			});
		foreach (var name in new[] { "SmokeCat", "SmokeGold", "SmokePoison" })
			Prefab("Prefabs/Effects/" + name + "Prefab", null);
		Prefab("Prefabs/CooldownEffects/FireCoolDownPrefab", null, typeof(FireButtonScript));
		Prefab("Prefabs/CooldownEffects/FreezeCoolDownPrefab", null, typeof(FreezeButtonScript));
		Prefab("Prefabs/CooldownEffects/LightningCoolDownPrefab", null, typeof(LightningButtonScript));
		Prefab("Prefabs/CooldownEffects/MudCoolDownPrefab", null, typeof(MudButtonScript));
		Prefab("Prefabs/CooldownEffects/UltimateStoneCoolDownPrefab", null, typeof(UltimateStoneButonScript));
	}

	/// <summary>A walking target: a rigidbody and a box tall enough for the stones' flight height.</summary>
	static GameObject Walker(string name, params Type[] scripts)
	{
		var walker = Object(name, null, typeof(Rigidbody), typeof(BoxCollider));
		((BoxCollider)walker.collider).size = new Vector3(3, 10, 3);
		foreach (var script in scripts) walker.AddComponent(script);
		return walker;
	}

	/// <summary>A walker whose animation script finds its Animation on a child model.</summary>
	static GameObject AnimatedWalker(string name, params Type[] scripts)
	{
		var walker = Walker(name, scripts);
		Child(walker, "Model", typeof(Animation));
		return walker;
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var child = Object(name, null, components);
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		return child;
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
