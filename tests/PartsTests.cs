using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using EvtarelExt;
using UnityEngine;
using Xunit;

/// <summary>The library parts the screens call: queued web calls, Facebook data, localized assets, the connection state.</summary>
public class PartsTests : EngineTest
{
	/// <summary>A proxy on this machine for the stand-in WWW: records each request as "METHOD absolute-uri body" and answers it.</summary>
	sealed class LocalProxy : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free port, which is read back when the proxy address is
		/// built.
		/// </summary>
		readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
		public readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();

		public LocalProxy(Func<string, string> answer)
		{
			m_listener.Start();
			WWW.proxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)m_listener.LocalEndpoint).Port);
			// Each connection gets its own task, so an answer a test holds back does not stall the
			// others; the loop ends when Stop makes AcceptTcpClient throw.
			Task.Run(() => { while (true) { var client = m_listener.AcceptTcpClient(); Task.Run(() => Serve(client, answer)); } });
		}

		void Serve(TcpClient client, Func<string, string> answer)
		{
			using (client)
			{
				var stream = client.GetStream();
				string head = "";
				// Reads one byte at a time up to the blank line that ends the headers, so no body
				// byte is taken as header; an early end of stream also stops it.
				for (int b; !head.EndsWith("\r\n\r\n") && (b = stream.ReadByte()) >= 0;) head += (char)b;
				var length = Regex.Match(head, @"Content-Length: (\d+)", RegexOptions.IgnoreCase);
				// Without a Content-Length header, as on a GET, the body is empty.
				var body = new byte[length.Success ? int.Parse(length.Groups[1].Value) : 0];
				stream.ReadExactly(body);
				// Keeps the request line up to " HTTP/", which for a proxy holds the absolute URI;
				// a GET thus ends in a space for its empty body.
				string request = head.Substring(0, head.IndexOf(" HTTP/")) + " " + Encoding.UTF8.GetString(body);
				requests.Enqueue(request);
				var bytes = Encoding.UTF8.GetBytes(answer(request));
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nConnection: close\r\nContent-Length: " + bytes.Length + "\r\n\r\n"));
				stream.Write(bytes);
			}
		}

		/// <summary>
		/// The proxy is cleared before the listener stops, so later WWW calls do not aim at a
		/// closed port.
		/// </summary>
		public void Dispose() { WWW.proxy = null; m_listener.Stop(); }
	}

	[Fact]
	public void A_web_call_waits_for_the_queue_then_keeps_its_request_and_leaves_once_answered()
	{
		using var gate = new ManualResetEventSlim();
		using var proxy = new LocalProxy(request =>
		{
			// Other requests are answered only after 300 ms, giving the frames below time to show
			// the own call still waiting.
			if (request.Contains("/first")) gate.Wait(5000); else Thread.Sleep(300);
			return "answer";
		});
		var first = new WWW("http://calls.example/first");
		// Registers the pending call under 9001, so the queue is busy when 9002 starts.
		WebRequests.AddValueToWebRequestDicitonary(9001, first);
		var call = new GameObject("Caller").AddComponent<EvtarelCallWebExt>();
		call.url = "http://calls.example/own";
		call.wwwForm = new WWWForm();
		call.wwwForm.AddField("n", "1");
		call.CallWeb(9002);
		Engine.Frames(3);
		Assert.False(WebRequests.GetWebRequests().ContainsKey(9002));

		gate.Set();
		Assert.True(SpinWait.SpinUntil(() => first.isDone, 5000));
		// A destroyed component converts to false, so this runs up to five frames until the caller
		// removes itself.
		for (int i = 0; i < 5 && call; i++) Engine.Frame();
		Assert.False(call);
		Assert.Equal("answer", WebRequests.GetWebRequestValue(9002));
		// The order shows the own call went out only after the first, as a POST whose body is the
		// form field.
		Assert.Equal(new[] { "GET http://calls.example/first ", "POST http://calls.example/own n=1" }, proxy.requests);
	}

	[Fact]
	public void Facebook_name_and_picture_replace_the_placeholders_once_answered()
	{
		// The name is fetched by POST and the picture by GET, so the method picks the answer.
		using var proxy = new LocalProxy(request => request.StartsWith("POST") ? "Alice" : "picture");
		var data = new GameObject("Friend").AddComponent<FaceBookData>();
		data.LoadFacebookName("42");
		data.LoadFacebookPicture("42");
		Assert.Equal(("loading", "textures/loading"), (data.fbname, data.fbpicture.name));
		Engine.Frame();
		Assert.Equal(("Alice", "http://graph.facebook.com/42/picture"), (data.fbname, data.fbpicture.name));
		Assert.Equal(new[] { "POST http://social-api.example/social/facebook/getfriendname.php id=42",
			"GET http://graph.facebook.com/42/picture " }, proxy.requests);
	}

	void Write(string path, string text)
	{
		path = Path.Combine(m_folder, path);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
	}

	[Fact]
	public void Localized_assets_fall_back_to_the_en_folder_and_encode_maps_through_the_charmap()
	{
		Assert.Equal("Hi", LocalizedResource.encode("Hi"));
		Assert.Equal("localization/EN/Fonts/ROBINFILLED20_Lo", LocalizedResource.getFont("ROBINFILLED20_Lo").name);
		string root = Resources.root;
		try
		{
			Resources.root = m_folder;
			// 128 comma-separated codes, one per character, each the code XOR 32; e.g. 'H' (72)
			// maps to 104 'h' and 'i' (105) to 73 'I', hence "hI" below.
			Write("localization/EN/charmap.txt", string.Join(",", Enumerable.Range(0, 128).Select(c => c ^ 32)) + ",");
			Write("localization/en/Fonts/Only.ttf", "");
			Write("localization/en/help.txt", "help");
			Assert.Equal("hI", LocalizedResource.encode("Hi"));
			Assert.NotNull(LocalizedResource.getFont("Only"));
			Assert.Null(LocalizedResource.getFont("ROBINFILLED20_Lo"));
			Assert.Equal("help", LocalizedResource.LoadResource<TextAsset>("help").text);
			// The load goes by type: "help" exists only as text, so a Font load returns null.
			Assert.Null(LocalizedResource.LoadResource<Font>("help"));
		}
		finally { Resources.root = root; }
	}

	/// <summary>
	/// networkChanged is true only when the state flips between connected and not; LAN to 3G
	/// changes the kind but not that, so it reads false.
	/// </summary>
	[Theory]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, NetworkReachability.ReachableViaCarrierDataNetwork, NetworkConnection.NetworkState.CONNECTED_3G, false)]
	[InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, NetworkReachability.NotReachable, NetworkConnection.NetworkState.DISCONNECTED, true)]
	[InlineData(NetworkReachability.NotReachable, NetworkReachability.ReachableViaLocalAreaNetwork, NetworkConnection.NetworkState.CONNECTED_LAN, true)]
	[InlineData(NetworkReachability.NotReachable, NetworkReachability.NotReachable, NetworkConnection.NetworkState.DISCONNECTED, false)]
	public void The_connection_follows_reachability_and_a_change_means_connected_or_not(NetworkReachability before, NetworkReachability now,
		NetworkConnection.NetworkState state, bool changed)
	{
		try
		{
			Application.internetReachability = before;
			// The first call sets the state the second one compares against.
			NetworkConnection.CheckConnection();
			Application.internetReachability = now;
			NetworkConnection.CheckConnection();
			Assert.Equal((state, changed), (NetworkConnection.connectionState, NetworkConnection.networkChanged));
		}
		finally
		{
			// Restored and checked again, since connectionState and networkChanged are static and
			// later tests read them.
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			NetworkConnection.CheckConnection();
		}
	}
}
