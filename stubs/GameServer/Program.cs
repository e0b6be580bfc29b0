// Stand-in for the game's HTTP server: SavePlato.php?UserId=&Plato= stores the ship of a user,
// CheckPlato.php?UserId= answers the stored number or "No Id.". Listens on 127.0.0.1 at the port
// given first (0: any free port); prints "Listening on http://127.0.0.1:PORT" once it accepts.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GameServer;

public static class Program
{
	static readonly ConcurrentDictionary<string, string> platos = new ConcurrentDictionary<string, string>();

	public static void Main(string[] args)
	{
		var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 8080);
		listener.Start();
		Console.WriteLine("Listening on http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(client));
		}
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			int status = 200;
			string body = request.Length > 1 ? Answer(request[1]) : null;
			if (body == null) { status = 404; body = "Not found"; }
			Console.WriteLine(request[0] + " " + (request.Length > 1 ? request[1] : "") + " -> " + body);
			byte[] data = Encoding.UTF8.GetBytes(body);
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") +
				"\r\nContent-Type: text/html\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head);
			stream.Write(data);
		}
	}

	/// <summary>The reply to a request target, or null for a page the server does not have.</summary>
	static string Answer(string target)
	{
		int q = target.IndexOf('?');
		string path = q < 0 ? target : target.Substring(0, q);
		var query = System.Web.HttpUtility.ParseQueryString(q < 0 ? "" : target.Substring(q + 1));
		string id = query["UserId"] ?? "";
		switch (path.Substring(path.LastIndexOf('/') + 1))
		{
			case "SavePlato.php":
				platos[id] = query["Plato"] ?? "";
				return "Saved.";
			case "CheckPlato.php":
				return platos.TryGetValue(id, out string plato) ? plato : "No Id.";
			default:
				return null;
		}
	}
}
