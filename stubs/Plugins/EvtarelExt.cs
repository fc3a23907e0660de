// Stand-in for the game maker's library EvtarelExt: web requests kept by id, the virtual-goods server answered
// by an in-process store in a file beside the preferences file, ads, sharing and the machine's language.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace EvtarelExt
{
	public static class WebRequests
	{
		const string GoodsFileName = "virtualgoods.txt";

		static readonly Dictionary<uint, WWW> s_requests = new Dictionary<uint, WWW>();

		public static void AddValueToWebRequestDicitonary(uint id, WWW www)
		{
			s_requests[id] = www;
		}

		public static Dictionary<uint, WWW> GetWebRequests()
		{
			return s_requests;
		}

		/// <summary>The text of the finished request kept under id, else null.</summary>
		public static string GetWebRequestValue(uint id)
		{
			WWW www;
			if (!s_requests.TryGetValue(id, out www) || www == null || !www.isDone)
				return null;
			return www.text;
		}

		/// <summary>Keeps under requestId an answered request whose text is the app's goods as "id,qty" lines.</summary>
		public static void GetVirtualGoods(uint requestId, uint appId)
		{
			var store = ReadStore();
			var text = new StringBuilder();
			SortedDictionary<uint, uint> goods;
			if (store.TryGetValue(appId, out goods))
				foreach (var good in goods)
					text.Append(good.Key).Append(',').Append(good.Value).Append('\n');
			AddAnswered(requestId, "virtualgoods:get?app=" + appId, text.ToString());
			Engine.Print("VirtualGoods: loaded " + (goods == null ? 0 : goods.Count) + " goods for app " + appId);
		}

		/// <summary>Sets the quantity of one good of the app, writes the file, and keeps an answered request (empty text) under requestId.</summary>
		public static void SaveVirtualGoods(uint requestId, uint appId, uint goodId, uint quantity)
		{
			var store = ReadStore();
			SortedDictionary<uint, uint> goods;
			if (!store.TryGetValue(appId, out goods))
			{
				goods = new SortedDictionary<uint, uint>();
				store[appId] = goods;
			}
			goods[goodId] = quantity;
			WriteStore(store);
			AddAnswered(requestId, "virtualgoods:save?app=" + appId + "&good=" + goodId, string.Empty);
			Engine.Print("VirtualGoods: saved " + goodId + " = " + quantity + " for app " + appId);
		}

		static void AddAnswered(uint requestId, string url, string text)
		{
			AddValueToWebRequestDicitonary(requestId, new WWW(url, Encoding.UTF8.GetBytes(text)));
		}

		static string GoodsFilePath()
		{
			var folder = Path.GetDirectoryName(PlayerPrefs.FilePath ?? string.Empty) ?? string.Empty;
			return Path.Combine(folder, GoodsFileName);
		}

		// The file holds one "appId,goodId,quantity" line per good.
		static SortedDictionary<uint, SortedDictionary<uint, uint>> ReadStore()
		{
			var store = new SortedDictionary<uint, SortedDictionary<uint, uint>>();
			var path = GoodsFilePath();
			if (!File.Exists(path))
				return store;
			foreach (var line in File.ReadAllLines(path))
			{
				var parts = line.Split(',');
				uint appId, goodId, quantity;
				if (parts.Length != 3
					|| !uint.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out appId)
					|| !uint.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out goodId)
					|| !uint.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out quantity))
					continue;
				SortedDictionary<uint, uint> goods;
				if (!store.TryGetValue(appId, out goods))
				{
					goods = new SortedDictionary<uint, uint>();
					store[appId] = goods;
				}
				goods[goodId] = quantity;
			}
			return store;
		}

		static void WriteStore(SortedDictionary<uint, SortedDictionary<uint, uint>> store)
		{
			var text = new StringBuilder();
			foreach (var app in store)
				foreach (var good in app.Value)
					text.Append(app.Key).Append(',').Append(good.Key).Append(',').Append(good.Value).Append('\n');
			File.WriteAllText(GoodsFilePath(), text.ToString());
		}
	}

	public static class Ads
	{
		public static void DisplayAds()
		{
			Engine.Print("Ads: shown");
		}

		public static void ChangeAdsPos(int position)
		{
			Engine.Print("Ads: moved to " + position);
		}

		public static void UndisplayAds()
		{
			Engine.Print("Ads: hidden");
		}
	}

	public static class Social
	{
		public static void ShareFacebook(string description, string link, string caption, string message,
			string picture, string appId, string redirectUri)
		{
			Engine.Print("Social: Facebook post \"" + description + "\" " + link);
		}

		public static void ShareTwitter(string text)
		{
			Engine.Print("Social: tweet \"" + text + "\"");
		}
	}

	public static class Localization
	{
		/// <summary>The machine's two-letter language code; "en" where the machine sets no language.</summary>
		public static string GetLocale()
		{
			var code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			if (string.IsNullOrEmpty(code) || code == "iv")
				return "en";
			return code;
		}
	}
}
