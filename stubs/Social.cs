// Stand-in for the platform's social service (sign-in, achievements, leaderboards) behind Unity's
// Social API. The local user signs in at once; reported scores and achievement progress are kept in
// memory; a leaderboard loads the scores reported for its id, best first, ranked.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		long value { get; }
		string userID { get; }
		string formattedValue { get; }
		DateTime date { get; }
		int rank { get; }
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// The scripts only name this namespace; the stand-in serves every platform through Social.
	public static class GameCenterPlatform { }
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string id = "local-player";
			public string userName { get { return "Player"; } }
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}

			public override string ToString() { return userName + " (" + id + ")"; }
		}

		class Score : IScore
		{
			public string board;
			public long value { get; set; }
			public string userID { get; set; }
			public string formattedValue { get { return value.ToString(); } }
			public DateTime date { get; set; }
			public int rank { get; set; }
			public override string ToString() { return "Rank: '" + rank + "' Value: '" + value + "' User: '" + userID + "'"; }
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
		}

		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public IScore[] scores { get; private set; } = new IScore[0];

			public void LoadScores(Action<bool> callback)
			{
				scores = Ranked(id);
				callback(true);
			}
		}

		static LocalUser user = new LocalUser();
		static readonly List<Score> reported = new List<Score>();
		static readonly List<Achievement> achievements = new List<Achievement>();

		internal static void Reset()
		{
			user = new LocalUser();
			reported.Clear();
			achievements.Clear();
		}

		public static ILocalUser localUser { get { return user; } }

		public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			// Every report is kept, so one user can hold several entries on a board and all of
			// them get ranked, while a real leaderboard keeps a single score per player.
			reported.Add(new Score { board = board, value = score, userID = user.id, date = DateTime.Now });
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements.RemoveAll(a => a.id == achievementID);
			achievements.Add(new Achievement { id = achievementID, percentCompleted = progress });
			callback(true);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback) { callback(achievements.ToArray()); }

		// Only the local user reports here, so only its profile can be known.
		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			callback(userIDs.Distinct().Where(id => id == user.id).Select(id => (IUserProfile)user).ToArray());
		}

		public static void ShowLeaderboardUI()
		{
			foreach (string board in reported.Select(s => s.board).Distinct())
			{
				Console.WriteLine("Leaderboard " + board);
				foreach (IScore s in Ranked(board)) Console.WriteLine("  " + s.rank + ". " + user.userName + " " + s.formattedValue);
			}
		}

		static IScore[] Ranked(string board)
		{
			return reported.Where(s => s.board == board).OrderByDescending(s => s.value)
				.Select((s, i) => (IScore)new Score { board = board, value = s.value, userID = s.userID, date = s.date, rank = i + 1 }).ToArray();
		}
	}
}
