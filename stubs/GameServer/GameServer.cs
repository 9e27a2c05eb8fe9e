// Stand-in for the game server: answers the client's <Api>.asp form posts on 127.0.0.1 from in-memory state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer
{
	// Utility's key table is static: every decode (and so every request) runs under this lock.
	static readonly object Gate = new object();

	string m_Url;
	HttpListener m_Listener;
	Thread m_Thread;
	Catalog m_Catalog = new Catalog();
	Random m_Rand = new Random();
	Dictionary<string, UserState> m_ByGoogle = new Dictionary<string, UserState>();
	Dictionary<string, UserState> m_ByCode = new Dictionary<string, UserState>();
	HashSet<string> m_Orders = new HashSet<string>();
	int m_NextCode = 100001;

	public GameServer(string url)
	{
		m_Url = url;
	}

	public void Start()
	{
		Uri uri = new Uri(m_Url);
		string prefix = "http://127.0.0.1:" + uri.Port + uri.AbsolutePath;
		if (!prefix.EndsWith("/"))
			prefix += "/";
		m_Listener = new HttpListener();
		m_Listener.Prefixes.Add(prefix);
		m_Listener.Start();
		m_Thread = new Thread(Loop);
		m_Thread.IsBackground = true;
		m_Thread.Start();
		Console.WriteLine("game server listening on " + prefix);
	}

	public void Stop()
	{
		m_Listener.Close();
		m_Thread.Join();
	}

	void Loop()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = m_Listener.GetContext(); }
			catch (Exception) { return; }
			try { Serve(ctx); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); ctx.Response.Abort(); }
		}
	}

	void Serve(HttpListenerContext ctx)
	{
		string api = Path.GetFileNameWithoutExtension(ctx.Request.Url.AbsolutePath);
		string body;
		using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
			body = sr.ReadToEnd();
		Dictionary<string, string> form = Pairs(body);
		string userCode = Str(form, "UserCode");
		string reply;
		lock (Gate)
			reply = Handle(api, userCode, form);
		Console.WriteLine(api + " " + userCode + " -> " + reply);
		byte[] bytes = Encoding.UTF8.GetBytes(reply);
		ctx.Response.ContentType = "application/json; charset=utf-8";
		ctx.Response.ContentLength64 = bytes.Length;
		ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
		ctx.Response.Close();
	}

	// "k=v&k=v" as the client sends it (values are not escaped).
	static Dictionary<string, string> Pairs(string s)
	{
		Dictionary<string, string> d = new Dictionary<string, string>();
		foreach (string part in s.Split('&'))
		{
			int i = part.IndexOf('=');
			if (i > 0)
				d[part.Substring(0, i)] = part.Substring(i + 1);
		}
		return d;
	}

	static string Str(Dictionary<string, string> p, string k)
	{
		string v;
		return p.TryGetValue(k, out v) ? v : "";
	}

	static int Int(Dictionary<string, string> p, string k)
	{
		int v;
		return int.TryParse(Str(p, k), out v) ? v : 0;
	}

	// The payload: Data decoded with the given key (null = base key), or the clear pairs when not encoded.
	static Dictionary<string, string> Payload(Dictionary<string, string> form, string key)
	{
		if (!form.ContainsKey("Data"))
			return form;
		if (key == null)
			Utility.MakeBaseKeyData();
		else
			Utility.MakeKeyData(key);
		return Pairs(Utility.DecodeData(form["Data"]));
	}

	string NewKey()
	{
		const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		char[] c = new char[16];
		for (int i = 0; i < c.Length; i++)
			c[i] = chars[m_Rand.Next(chars.Length)];
		return new string(c);
	}

	static string Json(Dictionary<string, object> d)
	{
		return JsonSerializer.Serialize(d);
	}

	static string Fail(string code)
	{
		return Json(new Dictionary<string, object> { { "success", code } });
	}

	static Dictionary<string, object> Yes()
	{
		return new Dictionary<string, object> { { "success", "yes" } };
	}

	string Handle(string api, string userCode, Dictionary<string, string> form)
	{
		if (api == "LoginChk")
			return LoginChk(Payload(form, null));

		// Any other call: the user's login key, or the one before it while a ChangeKey may be lost.
		UserState u;
		if (!m_ByCode.TryGetValue(userCode, out u))
			return Fail("10005");
		string usedKey = u.LoginKey;
		Dictionary<string, string> p = Payload(form, u.LoginKey);
		if (Str(p, "LoginKey") == u.LoginKey)
			u.PrevKey = null;
		else
		{
			if (u.PrevKey == null)
				return Fail("10005");
			usedKey = u.PrevKey;
			p = Payload(form, u.PrevKey);
			if (Str(p, "LoginKey") != u.PrevKey)
				return Fail("10005");
		}

		switch (api)
		{
			case "RegNickName": return RegNickName(u, form);
			case "PushToken": return PushToken(u, p);
			case "CommonInfo": return CommonInfo(u, usedKey);
			case "InApp": return InApp(u, p);
			case "StorePurchase": return Result(Buy(u, Int(p, "StoreID")));
			case "StorePurchaseMulti": return Result(BuyItems(u, Str(p, "StoreIDList")));
			case "GameStart": return GameStart(u, p);
			case "GameResult": return GameResult(u, p);
			case "GetWorldRankingList": return GetWorldRankingList(u, p);
			case "GetCharacterList": return GetCharacterList(u);
			case "EquipedCharacter": return EquipedCharacter(u, p);
			case "CharacterLevelUp": return CharacterLevelUp(u, p);
			case "ReviewReward": return ReviewReward(u);
			case "ChkBossStep": return Json(new Dictionary<string, object> { { "success", "yes" }, { "boss", new Dictionary<string, object> { { "step", u.BossStep } } } });
			case "CheckRewardGift": return CheckRewardGift(u);
			case "RewardGift": return RewardGift(u, p);
			case "RewardUnityAds": return RewardAds(u, p, 0);
			case "RewardAdColony": return RewardAds(u, p, 1);
			case "RewardVungle": return RewardAds(u, p, 2);
		}
		return Fail("401");
	}

	static string Result(string code)
	{
		return code == "yes" ? Json(Yes()) : Fail(code);
	}

	string LoginChk(Dictionary<string, string> p)
	{
		string gid = Str(p, "GoogleID");
		if (gid.Length == 0)
			return Fail("401");
		UserState u;
		if (!m_ByGoogle.TryGetValue(gid, out u))
		{
			u = new UserState();
			u.GoogleID = gid;
			u.UserCode = (m_NextCode++).ToString();
			m_ByGoogle[gid] = u;
			m_ByCode[u.UserCode] = u;
		}
		u.UUID = Str(p, "UUID");
		if (Str(p, "tk").Length > 0)
			u.PushToken = Str(p, "tk");
		// A new login key each login: a session elsewhere is cut off (10005).
		u.LoginKey = NewKey();
		u.PrevKey = null;
		RollAdDay(u);
		for (int i = 0; i < 3; i++)
			u.AdRandNum[i] = m_Rand.Next(3, 7);

		Dictionary<string, object> r = Yes();
		r["LoginKey"] = u.LoginKey;
		r["UserCode"] = u.UserCode;
		r["NickName"] = u.NickName == null ? "" : u.NickName;
		r["ReviewChk"] = u.ReviewDone ? 1 : 0;
		r["UnityAdsRandNum"] = u.AdRandNum[0];
		r["UnityAdsRemainDailyCnt"] = u.AdRemain[0];
		r["AdColonyRandNum"] = u.AdRandNum[1];
		r["AdColonyRemainDailyCnt"] = u.AdRemain[1];
		r["VungleRandNum"] = u.AdRandNum[2];
		r["VungleRemainDailyCnt"] = u.AdRemain[2];
		return Json(r);
	}

	// The name comes in the clear form fields: one or more Korean letters, English letters or digits (text #141).
	string RegNickName(UserState u, Dictionary<string, string> form)
	{
		string name = Str(form, "NickName");
		if (name.Length == 0 || !name.All(c => (c >= '\uAC00' && c <= '\uD7A3') || (c < 128 && char.IsLetterOrDigit(c))))
			return Fail("401");
		foreach (UserState o in m_ByCode.Values)
			if (o != u && o.NickName != null && string.Equals(o.NickName, name, StringComparison.OrdinalIgnoreCase))
				return Fail("401");
		u.NickName = name;
		Dictionary<string, object> r = Yes();
		r["NickName"] = name;
		return Json(r);
	}

	string PushToken(UserState u, Dictionary<string, string> p)
	{
		u.PushOn = Int(p, "isPushOn") == 1 ? 1 : 0;
		if (Str(p, "tk").Length > 0)
			u.PushToken = Str(p, "tk");
		return Json(Yes());
	}

	string CommonInfo(UserState u, string usedKey)
	{
		u.PrevKey = usedKey;
		u.LoginKey = NewKey();
		Dictionary<string, object> r = Yes();
		r["ChangeKey"] = u.LoginKey;
		r["Gold"] = u.Gold;
		r["Cube"] = u.Cube;
		List<object> boss = new List<object>();
		foreach (int id in new int[] { 99, 98, 97 })
			boss.Add(new Dictionary<string, object> { { "GameID", id }, { "Score", u.Best.ContainsKey(id) ? u.Best[id].Value : 0 } });
		r["bossranking"] = boss;
		return Json(r);
	}

	// Cubes only for a purchase the store reported: MarketID 1..4 with its NSD and a new OrderID.
	string InApp(UserState u, Dictionary<string, string> p)
	{
		int market = Int(p, "MarketID");
		string order = Str(p, "OrderID");
		if (market < 1 || market > 4 || order.Length == 0 || Str(p, "NSD").Length == 0 || m_Orders.Contains(order))
			return Fail("401");
		m_Orders.Add(order);
		u.Cube += Catalog.InAppCube[market - 1];
		return Json(Yes());
	}

	static string Pay(UserState u, int gold, int cube)
	{
		if (gold > u.Gold)
			return "8888";
		if (cube > u.Cube)
			return "-8888";
		u.Gold -= gold;
		u.Cube -= cube;
		return "yes";
	}

	string Buy(UserState u, int id)
	{
		if (id >= 101 && id <= 107)
			return Pay(u, Catalog.ItemGold[id - 101], 0);
		if (id >= 202 && id <= 207)
		{
			int uid = id - 200;
			if (u.Levels.ContainsKey(uid))
				return "401";
			int price = m_Catalog.CharacterPrice[uid - 1];
			string res = price < 0 ? Pay(u, 0, -price) : Pay(u, price, 0);
			if (res == "yes")
				u.Levels[uid] = 1;
			return res;
		}
		if (id >= 304 && id <= 307)
		{
			int uid = id - 300;
			if (u.Levels.ContainsKey(uid))
				return "401";
			string res = Pay(u, 0, Math.Abs(m_Catalog.CharacterPrice[uid - 1]) + Catalog.PackageExtraCube);
			if (res == "yes")
			{
				u.Levels[uid] = 1;
				u.Gold += Catalog.PackageGold;
			}
			return res;
		}
		if (id >= 401 && id <= 404)
		{
			string res = Pay(u, 0, Catalog.GoldPackCube[id - 401]);
			if (res == "yes")
				u.Gold += Catalog.GoldPackGold[id - 401];
			return res;
		}
		if (id == 501)
			return Pay(u, 0, Catalog.ContinueCube);
		return "401";
	}

	// Pre-run items, all or nothing.
	string BuyItems(UserState u, string list)
	{
		int total = 0;
		foreach (string s in list.Split(','))
		{
			int id;
			if (!int.TryParse(s, out id) || id < 101 || id > 107)
				return "401";
			total += Catalog.ItemGold[id - 101];
		}
		return Pay(u, total, 0);
	}

	string GameStart(UserState u, Dictionary<string, string> p)
	{
		if (!u.Levels.ContainsKey(Int(p, "CharacterUID")))
			return Fail("401");
		u.GameKey = NewKey();
		Dictionary<string, object> r = Yes();
		r["game"] = new Dictionary<string, object> { { "gamekey", u.GameKey } };
		return Json(r);
	}

	string GameResult(UserState u, Dictionary<string, string> p)
	{
		int gameId = Int(p, "GameID");
		if (u.GameKey == null || Str(p, "GameKey") != u.GameKey || (gameId != 0 && gameId != 99 && gameId != 98 && gameId != 97))
			return Fail("401");
		u.GameKey = null;
		u.Gold += Math.Max(0, Int(p, "Gold"));
		u.GamesSinceSpin++;
		int score = Int(p, "Score");
		int isRank = 0;
		if (!u.Best.ContainsKey(gameId) || score > u.Best[gameId].Value)
		{
			UserState.Score s = new UserState.Score();
			s.Value = score;
			s.GameTime = Int(p, "GameTime");
			s.CharacterUID = Int(p, "CharacterUID");
			u.Best[gameId] = s;
			isRank = 1;
		}
		if (gameId != 0 && Int(p, "winflag") == 1)
			u.BossStep = Math.Max(u.BossStep, 100 - gameId + 1);
		Dictionary<string, object> r = Yes();
		r["user"] = new Dictionary<string, object> { { "isrank", isRank } };
		return Json(r);
	}

	string GetWorldRankingList(UserState u, Dictionary<string, string> p)
	{
		int gameId = Int(p, "GameID");
		List<UserState> ranked = m_ByCode.Values.Where(o => o.Best.ContainsKey(gameId))
			.OrderByDescending(o => o.Best[gameId].Value).ThenBy(o => o.Best[gameId].GameTime).ThenBy(o => o.UserCode).ToList();
		List<object> world = new List<object>();
		List<object> mine = new List<object>();
		for (int i = 0; i < ranked.Count; i++)
		{
			UserState.Score s = ranked[i].Best[gameId];
			if (i < 100)
				world.Add(new Dictionary<string, object> { { "Rank", i + 1 }, { "UserCode", int.Parse(ranked[i].UserCode) },
					{ "NickName", ranked[i].NickName == null ? "" : ranked[i].NickName }, { "Score", s.Value }, { "GameTime", s.GameTime }, { "CharacterUID", s.CharacterUID } });
		}
		// The asking user's row in every GameID: rank 0 and score 0 without a score there.
		int at = ranked.IndexOf(u);
		UserState.Score my = at < 0 ? new UserState.Score() : u.Best[gameId];
		mine.Add(new Dictionary<string, object> { { "MyRank", at + 1 }, { "MyScore", my.Value }, { "MyGameTime", my.GameTime }, { "MyCharacterUID", my.CharacterUID } });
		Dictionary<string, object> r = Yes();
		r["myranking"] = mine;
		r["worldranking"] = world;
		return Json(r);
	}

	string GetCharacterList(UserState u)
	{
		List<object> list = new List<object>();
		foreach (KeyValuePair<int, int> c in u.Levels)
			list.Add(new Dictionary<string, object> { { "characteruid", c.Key }, { "characterlv", c.Value }, { "isequiped", c.Key == u.Equipped ? 1 : 0 } });
		Dictionary<string, object> r = Yes();
		r["characterlist"] = list;
		return Json(r);
	}

	string EquipedCharacter(UserState u, Dictionary<string, string> p)
	{
		int uid = Int(p, "CharacterUID");
		if (!u.Levels.ContainsKey(uid))
			return Fail("401");
		u.Equipped = uid;
		return Json(Yes());
	}

	string CharacterLevelUp(UserState u, Dictionary<string, string> p)
	{
		int uid = Int(p, "CharacterUID");
		if (!u.Levels.ContainsKey(uid) || u.Levels[uid] >= Catalog.MaxLevel)
			return Fail("401");
		int lv = u.Levels[uid];
		string res = Pay(u, m_Catalog.LevelUpPrice[uid - 1][lv], 0);
		if (res != "yes")
			return Fail(res);
		u.Levels[uid] = lv + 1;
		Dictionary<string, object> r = Yes();
		r["user"] = new Dictionary<string, object> { { "resultlv", lv + 1 } };
		return Json(r);
	}

	string ReviewReward(UserState u)
	{
		if (u.ReviewDone)
			return Fail("401");
		u.ReviewDone = true;
		u.Cube += Catalog.ReviewCube;
		return Json(Yes());
	}

	string CheckRewardGift(UserState u)
	{
		Dictionary<string, object> r = Yes();
		r["AvailLogin"] = u.LoginSpinDay != DateTime.Today ? 1 : 0;
		r["AvailGame"] = u.GamesSinceSpin >= 10 ? 1 : 0;
		r["AvailBigpot"] = u.BigpotCnt >= 10 ? 1 : 0;
		r["BigpotCnt"] = u.BigpotCnt;
		return Json(r);
	}

	// RewardType 0 login spin (once a day), 1 play spin (every 10 results), 2 jackpot (after 10 spins).
	string RewardGift(UserState u, Dictionary<string, string> p)
	{
		int type = Int(p, "RewardType");
		if (type == 0 && u.LoginSpinDay != DateTime.Today)
			u.LoginSpinDay = DateTime.Today;
		else if (type == 1 && u.GamesSinceSpin >= 10)
			u.GamesSinceSpin -= 10;
		else if (type == 2 && u.BigpotCnt >= 10)
			u.BigpotCnt = 0;
		else
			return Fail("401");
		if (type != 2)
			u.BigpotCnt = Math.Min(10, u.BigpotCnt + 1);

		int roll = m_Rand.Next(Catalog.WheelWeight.Sum());
		int sector = 0;
		while (roll >= Catalog.WheelWeight[sector])
			roll -= Catalog.WheelWeight[sector++];
		int id = Catalog.WheelId[sector];
		int value = type == 2 ? Catalog.JackpotValue[sector] : Catalog.WheelValue[sector];
		if (id == 10)
			u.Gold += value;
		else
			u.Cube += value;
		Dictionary<string, object> r = Yes();
		r["RewardID"] = id;
		r["RewardValue"] = value;
		r["RewardIndex"] = sector + 1;
		return Json(r);
	}

	void RollAdDay(UserState u)
	{
		if (u.AdDay == DateTime.Today)
			return;
		u.AdDay = DateTime.Today;
		for (int i = 0; i < 3; i++)
			u.AdRemain[i] = Catalog.AdDailyCount;
	}

	// net: 0 UnityAds, 1 AdColony, 2 Vungle; ResultType 2 = the ad was watched to the end.
	string RewardAds(UserState u, Dictionary<string, string> p, int net)
	{
		RollAdDay(u);
		if (Int(p, "ResultType") != 2 || u.AdRemain[net] <= 0)
			return Fail("401");
		u.AdRemain[net]--;
		u.Gold += Catalog.AdGold;
		Dictionary<string, object> r = Yes();
		r["RewardID"] = 10;
		r["RewardValue"] = Catalog.AdGold;
		r["RemainDailyCnt"] = u.AdRemain[net];
		return Json(r);
	}
}
