// Stands in for the high-score server that HSController calls: an HTTP listener on loopback that keeps the scores
// in memory. addscore.php?name=&score=&hash= adds a score when hash is the MD5 of name + score + the secret;
// display.php answers all scores, best first, as the XML that Scores and Data read. Point HSController.host at Host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

public class ScoreServer
{
	readonly string _secret;
	readonly List<(string name, int score)> _scores = new List<(string, int)>();
	HttpListener _listener;

	public ScoreServer(string secret)
	{
		_secret = secret;
	}

	// 127.0.0.1:port, as HSController.host takes it; Url is http://127.0.0.1:port/
	public string Host { get; private set; }
	public string Url => "http://" + Host + "/";

	public void Start(int port = 0)
	{
		if (port == 0)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Host = "127.0.0.1:" + port;
		_listener = new HttpListener();
		_listener.Prefixes.Add(Url);
		_listener.Start();
		HttpListener listener = _listener;
		new Thread(() => Serve(listener)) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		_listener.Close();
	}

	void Serve(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			Answer(context);
		}
	}

	void Answer(HttpListenerContext context)
	{
		var query = context.Request.QueryString;
		string body = "";
		switch (context.Request.Url.AbsolutePath)
		{
			case "/addscore.php":
				string name = query["name"], score = query["score"];
				if (name == null || !int.TryParse(score, out int value)) context.Response.StatusCode = 400;
				else if (query["hash"] != Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(name + score + _secret)))) context.Response.StatusCode = 403;
				else lock (_scores) _scores.Add((name, value));
				break;
			case "/display.php":
				lock (_scores)
					body = new XElement("scores", new XElement("datas", _scores.OrderByDescending(s => s.score)
						.Select(s => new XElement("data", new XElement("name", s.name), new XElement("score", s.score))))).ToString();
				context.Response.ContentType = "text/xml; charset=utf-8";
				break;
			default:
				context.Response.StatusCode = 404;
				break;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}
}
