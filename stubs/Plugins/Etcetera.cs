// Stand-in for the Etcetera Android plugin's e-mail composer: prints the e-mail composed.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showEmailComposer(string toAddress, string subject, string body, bool isHTML)
	{
		Engine.Print("E-mail: to " + toAddress + ", subject \"" + subject + "\", body \"" + body + "\"" + (isHTML ? " (HTML)" : ""));
	}
}

/// <summary>The component on the EtceteraAndroidManager prefab; does nothing.</summary>
public class EtceteraAndroidManager : PluginManager
{
}
