// Stand-in base of the plugins' manager components. The main menu creates each manager only when
// no object of the manager's name exists, so, as that check expects, a manager names its object
// after its class and lives across scene loads.
using UnityEngine;

public class PluginManager : MonoBehaviour
{
	void Awake()
	{
		gameObject.name = GetType().Name;
		DontDestroyOnLoad(gameObject);
	}
}
