// Stand-in for the engine's WWW: a real HTTP GET in the background. The setting GAME_SERVER_URL
// (e.g. http://127.0.0.1:8080) replaces the scheme and host of every request, so the game's server
// addresses reach the server stand-in on this machine; without it the request fails, as off-line.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		string body, err;
		public string url { get; }

		public WWW(string url)
		{
			this.url = url;
			string serverUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(serverUrl)) { err = "Cannot resolve destination host"; task = Task.CompletedTask; return; }
			var u = new Uri(url);
			string target = serverUrl.TrimEnd('/') + u.PathAndQuery;
			task = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage r = await http.GetAsync(target);
					string t = await r.Content.ReadAsStringAsync();
					if (r.IsSuccessStatusCode) body = t; else err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { err = e.InnerException?.Message ?? e.Message; }
			});
		}
		/// <summary>Asking a pending request lets up to one frame (1/60 s) of real time pass, as a frame of
		/// the engine would, so that frames run faster than real time still give the server time to answer.</summary>
		public bool isDone => task.IsCompleted || task.Wait(TimeSpan.FromSeconds(1 / 60.0));
		public string error => task.IsCompleted ? err : null;
		public string text => task.IsCompleted ? body ?? "" : "";
		public override bool keepWaiting => !isDone;
		public void Dispose() { }
		public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
	}
}
