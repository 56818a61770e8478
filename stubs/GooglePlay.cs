// Stand-in for the Google Play plug-in's leaderboard service: there is no sign-in or server here,
// each call is one printed line.
public class SA_Singleton<T> where T : new()
{
    static T instance;
    public static T Instance { get { return instance ??= new T(); } }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public void SubmitScoreById(string leaderboardId, long score)
    {
        System.Console.WriteLine("Leaderboard " + leaderboardId + " gets score " + score);
    }

    public void ShowLeaderBoardById(string leaderboardId)
    {
        System.Console.WriteLine("Leaderboard " + leaderboardId + " shown");
    }
}
