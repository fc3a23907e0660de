// Stand-in for Unity's WWW and WWWForm: a real HTTP GET or form POST through HttpClient,
// which honours http_proxy, so a run can point the game's fixed host names at this machine.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	public class WWW
	{
		static HttpClient s_client = new HttpClient();

		/// <summary>The proxy requests go through (null: the machine's, from http_proxy); a test may point it at a server on this machine.</summary>
		public static System.Net.IWebProxy proxy { set { s_client = new HttpClient(new HttpClientHandler { Proxy = value }); } }

		readonly Task<byte[]> m_task;
		byte[] m_bytes;
		string m_error;

		public string url { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			m_task = form == null
				? s_client.GetByteArrayAsync(url)
				: PostAsync(url, form);
		}

		/// <summary>A request that is already answered, for the in-process stand-ins of servers.</summary>
		internal WWW(string url, byte[] answer)
		{
			this.url = url;
			m_bytes = answer;
		}

		static async Task<byte[]> PostAsync(string url, WWWForm form)
		{
			var response = await s_client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsByteArrayAsync();
		}

		public bool isDone
		{
			get
			{
				if (m_bytes != null || m_error != null) return true;
				if (!m_task.IsCompleted) return false;
				if (m_task.IsCompletedSuccessfully) m_bytes = m_task.Result;
				else m_error = m_task.Exception != null ? m_task.Exception.GetBaseException().Message : "cancelled";
				return true;
			}
		}

		/// <summary>Blocks until done; used by the engine when the frame loop is not driven in real time.</summary>
		internal void Wait()
		{
			try { m_task?.Wait(); } catch { }
		}

		public string error { get { return isDone ? m_error : null; } }

		public byte[] bytes { get { return isDone ? m_bytes ?? new byte[0] : new byte[0]; } }

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(1, 1);
				t.name = url;
				return t;
			}
		}
	}
}
