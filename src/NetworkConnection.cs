using UnityEngine;

/// <summary>
/// Keeps a static snapshot of internet reachability, which CheckConnection refreshes. The state
/// stays DISCONNECTED until the first call, and CheckConnection only ever sets DISCONNECTED,
/// CONNECTED_LAN or CONNECTED_3G.
/// </summary>
public class NetworkConnection
{
	public enum NetworkState
	{
		DISCONNECTED = 0,
		CONNECTED,
		CONNECTED_LAN,
		CONNECTED_3G,
	}

	private static NetworkState m_connectionState;
	private static bool m_networkChanged;
	
	public static NetworkState connectionState
	{
		get {
			return m_connectionState;
		}
	}

	public static bool networkChanged
	{
		get {
			return m_networkChanged;
		}
	}

    public static bool isConnected
    {
        get {
            return m_connectionState != NetworkState.DISCONNECTED;
        }
    }

    private static NetworkState prevConnectionState;

	public static void CheckConnection()
	{
		prevConnectionState = m_connectionState;
		
		m_connectionState = NetworkState.DISCONNECTED;
		
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
			m_connectionState = NetworkState.CONNECTED_LAN;
		else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			m_connectionState = NetworkState.CONNECTED_3G;
		
		// networkChanged marks only a move between offline and online: going from LAN to 3G, or no
		// change at all, leaves it false. It is rebuilt on every call, so it describes only the
		// last one.
		m_networkChanged = false;
		if (prevConnectionState == NetworkState.DISCONNECTED)
		{
			if (m_connectionState != NetworkState.DISCONNECTED)
				m_networkChanged = true;
		}
		else
		{
			if (m_connectionState == NetworkState.DISCONNECTED)
				m_networkChanged = true;
		}
	}
}
