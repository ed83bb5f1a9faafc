/*
 * Wraps VoxelBusters NativePlugins game services for leaderboards and achievements, reached
 * through a static Instance set in Awake. Start reads the global ID of the first configured
 * leaderboard. Showing the leaderboard or achievements first checks that the local user is signed
 * in and otherwise starts sign-in instead, so the player must tap again afterwards. Score and
 * achievement reports are skipped while the user is not signed in, and every callback only logs
 * its result.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class brasania_NP_Social : MonoBehaviour
{
    /// <summary>
    /// The last instance to run Awake is kept. Instance is null until one has awoken.
    /// </summary>
    private static brasania_NP_Social m_instance;
    public string m_LB = string.Empty;

    public static brasania_NP_Social Instance
    {
        get
        {
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Reads index 0, so at least one leaderboard must be configured in the plugin settings.
        m_LB = NPSettings.GameServicesSettings.LeaderboardIDCollection[0].GetGlobalID();
    }

    void onAuthenticate(bool _success, string _error)
    {
        if (_success)
        {
            Debug.Log(" SOCIAL " + NPBinding.GameServices.LocalUser.ToString());
        }
        else
        {
            Debug.Log("NP - Authenticate " + _error);
        }
    }

    public void ShowLB()
    {
        if (NPBinding.GameServices.LocalUser.IsAuthenticated)
        {
            NPBinding.GameServices.ShowLeaderboardUIWithGlobalID(m_LB, eLeaderboardTimeScope.ALL_TIME, onShowLbComplete);
        }
        else
        {
            NPBinding.GameServices.LocalUser.Authenticate(onAuthenticate);
        }
    }

    void onShowedAchievements(string _error)
    {
        Debug.Log("NP SHOW ACHIEVEMENTS " + _error);
    }

    public void ShowGoals()
    {
        if (NPBinding.GameServices.LocalUser.IsAuthenticated)
        {
            NPBinding.GameServices.ShowAchievementsUI(onShowedAchievements);
        }
        else
        {
            NPBinding.GameServices.LocalUser.Authenticate(onAuthenticate);
        }
    }

    void onShowLbComplete(string _error)
    {
        Debug.Log("NP SHOW LB ERROR " + _error);
    }

    public void UpdateLb(float racetime)
    {
        if (NPBinding.GameServices.LocalUser.IsAuthenticated)
        {
            // Converts seconds to whole milliseconds. For example, 12.3456 s becomes 12345.6 and
            // Convert.ToInt64 rounds it to 12346.
            long milliseconds = System.Convert.ToInt64(racetime * 1000);

            NPBinding.GameServices.ReportScoreWithGlobalID(m_LB, milliseconds, onScoreReported);
        }
    }

    void onScoreReported(bool _success, string _error)
    {
        Debug.Log("NP Score reported " + _success);
    }

    public void UnlockAchievement(int _level)
    {
        if (NPBinding.GameServices.LocalUser.IsAuthenticated)
        {
            // Only these five level numbers map to achievements, each reported at 100 percent.
            // Other levels report nothing.
            switch (_level)
            {
                case 1:
                    NPBinding.GameServices.ReportProgressWithGlobalID("win1", 100, onReportedAchievement);
                    break;
                case 5:
                    NPBinding.GameServices.ReportProgressWithGlobalID("win5", 100, onReportedAchievement);
                    break;
                case 10:
                    NPBinding.GameServices.ReportProgressWithGlobalID("win10", 100, onReportedAchievement);
                    break;
                case 15:
                    NPBinding.GameServices.ReportProgressWithGlobalID("win15", 100, onReportedAchievement);
                    break;
                case 20:
                    NPBinding.GameServices.ReportProgressWithGlobalID("win20", 100, onReportedAchievement);
                    break;
            }
        }
    }


    void onReportedAchievement(bool _success, string _error)
    {
        Debug.Log("Reported Achievement " + _success + " " + _error);
    }
}
