// Stand-in for the Flurry analytics plugin: each call prints, nothing is sent or kept.
using UnityEngine;

public class FlurryManager : PluginManager
{
	public static void InitFlurry()
	{
		Engine.Print("Flurry: session started");
	}

	public static void FlurryStoreEvent()
	{
		Engine.Print("Flurry: event store");
	}

	public static void FlurryDeadEvent()
	{
		Engine.Print("Flurry: event dead");
	}
}
