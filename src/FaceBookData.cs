/*
 * Holds a Facebook user's display name and picture. Awake sets placeholders, and each one is
 * replaced when its request completes without error.
 */
using UnityEngine;
using System.Collections;

public class FaceBookData : MonoBehaviour {
	
	public string fbname;
	public Texture2D fbpicture;
	
	private WWW m_wwwName;
	private WWW m_wwwPicture;
	
	private void Awake() {
		
		fbname = "loading";
		fbpicture = Resources.Load("textures/loading") as Texture2D;
	}	
	
	/// <summary>
	/// Both loaders run as coroutines on this component, so it must be active; they return before
	/// any data arrives.
	/// </summary>
	public void LoadFacebookName(string p_id) {
		
		StartCoroutine(GetName(p_id));
	}
	
	public void LoadFacebookPicture(string p_id) {
		
		StartCoroutine(GetPicture(p_id));
	}
	
	/// <summary>
	/// POSTs the id as field "id" and uses the response body as the name.
	/// </summary>
	public IEnumerator GetName(string p_id) {
		
		/// POST
		
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddField("id", p_id);
		
		m_wwwName = new WWW("http://social-api.example/social/facebook/getfriendname.php", wwwForm);
		
		yield return m_wwwName;
		
		// A failed request keeps the placeholder.
		if (m_wwwName.error == null)
			fbname = m_wwwName.text;
	}
	
	private IEnumerator GetPicture(string p_id) {
		
		m_wwwPicture = new WWW("http://graph.facebook.com/" + p_id +"/picture");
		
		yield return m_wwwPicture;
		
		if (m_wwwPicture.error == null)
			fbpicture = m_wwwPicture.texture;
	}
}
