// Stand-in for the outside services the scripts call: sign-in and leaderboards (Social,
// UnityEngine.SocialPlatforms, GooglePlayGames.PlayGamesPlatform) and ads
// (UnityEngine.Advertisements). No network: sign-in succeeds only for a stand-in user named by the
// PLAY_GAMES_USER setting ("id:name") or a test's own call; no ad is ever ready unless a test says so.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		bool isFriend { get; }
		Texture2D image { get; }
	}
	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		bool underage { get; }
		void Authenticate(Action<bool> callback);
	}
	public interface IScore
	{
		string leaderboardID { get; set; }
		long value { get; set; }
		string userID { get; }
		int rank { get; }
		string formattedValue { get; }
		DateTime date { get; }
	}
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>Null until PlayGamesPlatform.Activate() sets it.</summary>
		public static ISocialPlatform Active { get; set; }
		/// <summary>
		/// While Active is still null, these calls throw NullReferenceException; Unity's Social
		/// starts with a local platform instead.
		/// </summary>
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ReportProgress(string id, double progress, Action<bool> callback) => Active.ReportProgress(id, progress, callback);
		public static void LoadUsers(string[] ids, Action<IUserProfile[]> callback) => Active.LoadUsers(ids, callback);
		public static void LoadScores(string board, Action<IScore[]> callback) => Active.LoadScores(board, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { TopScores, PlayerCentered }
	public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }
	public enum LeaderboardCollection { Public, Social }
}

namespace GooglePlayGames
{
	using UnityEngine;

	public class PlayGamesUserProfile : IUserProfile
	{
		public string userName { get; internal set; }
		public string id { get; internal set; }
		public bool isFriend { get; internal set; }
		public Texture2D image { get; internal set; }
	}

	public class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
	{
		internal PlayGamesPlatform platform;
		public bool authenticated { get; internal set; }
		public bool underage => false;
		public void Authenticate(Action<bool> callback) => platform.Authenticate(callback);
	}

	public class PlayGamesScore : IScore
	{
		public string leaderboardID { get; set; }
		public long value { get; set; }
		public string userID { get; internal set; }
		public int rank { get; internal set; }
		public string formattedValue => value.ToString();
		public DateTime date { get; internal set; }
	}

	/// <summary>The sign-in and leaderboard stand-in: keeps scores per leaderboard and user, and achievements.</summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
		public static bool DebugLogEnabled { get; set; }
		public static void Activate() { Social.Active = Instance; }

		static (string id, string name)? standInUser;
		static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
		static readonly Dictionary<string, string> names = new Dictionary<string, string>();
		static readonly HashSet<string> friendIds = new HashSet<string>();
		/// <summary>Achievements reported, by id, with their progress.</summary>
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

		static PlayGamesPlatform() { Engine.ResetHook += ResetAll; }
		static void ResetAll()
		{
			instance = null; Social.Active = null; standInUser = null;
			boards.Clear(); names.Clear(); friendIds.Clear(); Achievements.Clear();
		}

		/// <summary>A test's own call names the user that the next sign-in accepts (null: nobody).</summary>
		public static void SetStandInUser(string id, string name) { standInUser = id == null ? null : (id, name); if (id != null) names[id] = name; }
		/// <summary>A test's own call adds another player's score to a board, as a friend or not.</summary>
		public static void AddPlayerScore(string board, string id, string name, long score, bool friend)
		{
			names[id] = name;
			if (friend) friendIds.Add(id);
			Board(board)[id] = score;
		}

		readonly PlayGamesLocalUser user;
		PlayGamesPlatform() { user = new PlayGamesLocalUser { platform = this, id = "", userName = "" }; }
		public ILocalUser localUser => user;

		static (string, string)? Configured()
		{
			if (standInUser.HasValue) return standInUser;
			string s = Environment.GetEnvironmentVariable("PLAY_GAMES_USER");
			if (string.IsNullOrEmpty(s)) return null;
			int i = s.IndexOf(':');
			return i < 0 ? (s, s) : (s.Substring(0, i), s.Substring(i + 1));
		}

		public void Authenticate(Action<bool> callback)
		{
			var u = Configured();
			if (u.HasValue)
			{
				user.id = u.Value.Item1; user.userName = u.Value.Item2; user.authenticated = true;
				names[user.id] = user.userName;
				Debug.Log("Play Games: signed in as " + user.userName);
			}
			else Debug.Log("Play Games: sign-in failed");
			callback?.Invoke(user.authenticated);
		}
		/// <summary>
		/// The silent flag is ignored here, so this acts like the one-argument call; in Play Games
		/// a silent sign-in never shows the sign-in screen.
		/// </summary>
		public void Authenticate(Action<bool> callback, bool silent) => Authenticate(callback);
		public bool IsAuthenticated() => user.authenticated;
		public void SignOut() { user.authenticated = false; user.id = ""; user.userName = ""; Debug.Log("Play Games: signed out"); }

		static Dictionary<string, long> Board(string id) { if (!boards.TryGetValue(id, out var b)) boards[id] = b = new Dictionary<string, long>(); return b; }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated) { callback?.Invoke(false); return; }
			var b = Board(board);
			// Only a lower score replaces the stored one, so every board ranks ascending and keeps
			// each user's smallest value: reporting 50 after 40 keeps 40. Play Games keeps the
			// best score by each leaderboard's own configured sort order, which may be descending.
			if (!b.TryGetValue(user.id, out long old) || score < old) b[user.id] = score;
			Debug.Log("Play Games: score " + score + " reported to " + board);
			callback?.Invoke(true);
		}
		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (!user.authenticated) { callback?.Invoke(false); return; }
			Achievements[id] = Math.Max(progress, Achievements.TryGetValue(id, out double p) ? p : 0);
			Debug.Log("Play Games: achievement " + id + " " + progress);
			callback?.Invoke(true);
		}
		internal IScore[] Scores(string board) =>
			Board(board).OrderBy(p => p.Value).Select((p, i) => (IScore)new PlayGamesScore { leaderboardID = board, userID = p.Key, value = p.Value, rank = i + 1, date = DateTime.Now }).ToArray();
		public void LoadScores(string board, Action<IScore[]> callback) => callback?.Invoke(user.authenticated ? Scores(board) : new IScore[0]);
		public void LoadUsers(string[] ids, Action<IUserProfile[]> callback) =>
			callback?.Invoke(ids.Where(names.ContainsKey).Select(id => (IUserProfile)new PlayGamesUserProfile { id = id, userName = names[id], isFriend = friendIds.Contains(id), image = new Texture2D { name = "image of " + id } }).ToArray());
		public void ShowLeaderboardUI() => ShowLeaderboardUI(null);
		/// <summary>Prints the board (null: every board), best first.</summary>
		public void ShowLeaderboardUI(string board)
		{
			if (!user.authenticated) { Debug.Log("Play Games: not signed in, no leaderboard shown"); return; }
			if (board == null) Debug.Log("Play Games: all leaderboards (" + boards.Count + ")");
			foreach (string b in board == null ? boards.Keys.ToList() : new List<string> { board })
			{
				Debug.Log("Play Games: leaderboard " + b);
				foreach (IScore s in Scores(b)) Debug.Log("  " + s.rank + ". " + (names.TryGetValue(s.userID, out string n) ? n : s.userID) + " " + s.value);
			}
		}
		public void ShowAchievementsUI() { Debug.Log("Play Games: achievements shown"); }
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }
	public class ShowOptions { public Action<ShowResult> resultCallback; }

	/// <summary>The ad stand-in: no ad is ready unless a test's own call says so; showing records and prints it.</summary>
	public static class Advertisement
	{
		static readonly HashSet<string> ready = new HashSet<string>();
		/// <summary>Every ad shown, in order.</summary>
		public static readonly List<string> Shown = new List<string>();
		static Advertisement() { Engine.ResetHook += () => { ready.Clear(); Shown.Clear(); }; }
		public static bool isSupported => true;
		/// <summary>
		/// This is always true here; in Unity Ads it stays false until Advertisement.Initialize has
		/// run.
		/// </summary>
		public static bool isInitialized => true;
		/// <summary>A test's own call makes an ad ready.</summary>
		public static void SetReady(string placement, bool value) { if (value) ready.Add(placement); else ready.Remove(placement); }
		public static bool IsReady() => IsReady("video");
		public static bool IsReady(string placement) => ready.Contains(placement);
		public static void Show(string placement) => Show(placement, null);
		public static void Show(string placement, ShowOptions options)
		{
			bool ok = IsReady(placement);
			Shown.Add(placement);
			Debug.Log("Advertisement: " + placement + (ok ? " shown" : " not ready"));
			ready.Remove(placement);
			options?.resultCallback?.Invoke(ok ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
