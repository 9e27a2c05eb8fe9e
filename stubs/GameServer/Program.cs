// Stand-in for the game server's host: starts the server on GAME_SERVER_URL and keeps it running.
using System;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		if (string.IsNullOrEmpty(url))
			url = "http://127.0.0.1:5080/";
		GameServer server = new GameServer(url);
		server.Start();
		Thread.Sleep(Timeout.Infinite);
	}
}
