// Test harness: the stand-in game server in-process, and the player started as a fresh app.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session
{
	static GameServer server;
	static List<KeyValuePair<FieldInfo, object>> statics;
	public readonly List<string> Lines = new List<string>();
	public readonly string PlayerId;

	/// <summary>A fresh start of the app for a new user, or the next start of the given one, with the server running.</summary>
	public Session(string playerId = null, string lang = "English")
	{
		if (server == null)
		{
			string url = Unused();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
			server = new GameServer(url);
			server.Start();
			statics = Snapshot();
		}
		RestoreStatics();
		PlayerId = playerId ?? Guid.NewGuid().ToString("N").Substring(0, 12);
		Environment.SetEnvironmentVariable("GAME_PLAYER_ID", PlayerId);
		// Each user's device keeps its own PlayerPrefs: a new user starts fresh, the same user's next start finds them.
		Environment.SetEnvironmentVariable("GAME_PREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, PlayerId + ".prefs"));
		EngineHost.Output = delegate (string s) { Lines.Add(s); };
		Player.Start(lang);
	}

	/// <summary>Runs player commands; returns what they printed.</summary>
	public string Do(params string[] commands)
	{
		int from = Lines.Count;
		foreach (string c in commands) Player.Do(c);
		return string.Join("\n", Lines.GetRange(from, Lines.Count - from));
	}

	/// <summary>Runs player commands with the server reached through the given address.</summary>
	public string Through(string url, params string[] commands)
	{
		string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
		try { return Do(commands); }
		finally { Environment.SetEnvironmentVariable("GAME_SERVER_URL", server); }
	}

	/// <summary>An address of this machine where nothing listens: a request there is refused.</summary>
	public static string Unused()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	/// <summary>An address that loses the first request (never answered, so it times out) and passes the rest to the server.</summary>
	public static string LosingFirst()
	{
		int port = new Uri(Environment.GetEnvironmentVariable("GAME_SERVER_URL")).Port;
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		Task.Run(async delegate
		{
			TcpClient lost = await l.AcceptTcpClientAsync();
			while (true)
			{
				TcpClient c = await l.AcceptTcpClientAsync(), s = new TcpClient("127.0.0.1", port);
				_ = c.GetStream().CopyToAsync(s.GetStream());
				_ = s.GetStream().CopyToAsync(c.GetStream());
			}
		});
		return "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
	}

	/// <summary>Prologue, intro login, title: ends in the lobby.</summary>
	public string ToLobby()
	{
		return Do("button 15", "wait 2", "button 10", "wait 2");
	}

	// A new app process starts with the classes' static fields as declared: the snapshot taken
	// before the first start is put back before each start.
	static List<KeyValuePair<FieldInfo, object>> Snapshot()
	{
		List<KeyValuePair<FieldInfo, object>> list = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type t in typeof(Global).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) list.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		}
		return list;
	}

	static void RestoreStatics()
	{
		foreach (KeyValuePair<FieldInfo, object> kv in statics) kv.Key.SetValue(null, Copy(kv.Value));
	}

	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is ICollection && !(v is string)) return Activator.CreateInstance(v.GetType());
		return v;
	}
}
