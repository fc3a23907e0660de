/*
 * Sends one web request per CallWeb call, but only after every request registered in
 * EvtarelExt.WebRequests has finished. The request is registered under id and awaited, then the
 * component removes itself.
 */
using UnityEngine;
using System.Collections;

public class EvtarelCallWebExt : MonoBehaviour {
	
	private WWW m_www;
	private bool m_isRequestProcessed;
	
	public uint id;
	public string url;
	
	public WWWForm wwwForm;	
	
	/// <summary>
	/// Queues the call; returns the last request made (null until LateUpdate has sent the first).
	/// </summary>
	public WWW CallWeb(uint p_id) {
		
		id = p_id;
		// Clearing the flag lets LateUpdate send the request.
		m_isRequestProcessed = false;
		
		return m_www;
	}
	
	IEnumerator CallWebIE() {
		
		if (wwwForm != null) {
			
			// POST when a form is set, otherwise GET; the request is stored in m_www as it is
			// registered.
			EvtarelExt.WebRequests.AddValueToWebRequestDicitonary(id, m_www = new WWW(url, wwwForm));
			
		} else {
		
			EvtarelExt.WebRequests.AddValueToWebRequestDicitonary(id, m_www = new WWW(url));
		}	
		
		yield return m_www;
		Destroy(this);
	}
	
	private void LateUpdate() {
		
		var e = EvtarelExt.WebRequests.GetWebRequests().GetEnumerator();
		
		// Any unfinished non-null entry ends this frame's check, so sending waits; null entries
		// are skipped.
		while (e.MoveNext()) {
			
			if (e.Current.Value == null) {
				
				continue;	
			}
			
			if (!e.Current.Value.isDone) { 

				return; 
			}
		}
		
		if (!m_isRequestProcessed) {
			
			m_isRequestProcessed = true;
			StartCoroutine(CallWebIE());
		}
	}
}
