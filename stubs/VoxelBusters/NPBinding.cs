// Stand-in for the Native Plugins mobile SDK (not the SDK itself): game services, sharing and UI,
// with only the members that src/ calls; what a phone would show is printed on standard output.
using System;
using System.Collections.Generic;

namespace VoxelBusters.NativePlugins
{
    public enum eLeaderboardTimeScope
    {
        TODAY,
        WEEK,
        ALL_TIME
    }

    public enum eShareResult
    {
        CLOSED
    }

    public static class NPBinding
    {
        public static GameServices GameServices = new GameServices();
        public static Billing Billing = new Billing();
        public static Sharing Sharing = new Sharing();
        public static UI UI = new UI();
    }

    public class LocalUser
    {
        public bool IsAuthenticated { get; private set; }

        /// <summary>
        /// Here sign-in succeeds at once, with no platform prompt and no failure case, and the
        /// callback runs before the call returns; the plug-in's sign-in goes through the platform's
        /// game service and can report failure.
        /// </summary>
        public void Authenticate(Action<bool, string> onCompletion)
        {
            IsAuthenticated = true;
            onCompletion?.Invoke(true, null);
        }

        public override string ToString()
        {
            return "local user, signed in: " + IsAuthenticated;
        }
    }

    public class GameServices
    {
        readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public LocalUser LocalUser { get; } = new LocalUser();

        public void ReportScoreWithGlobalID(string globalID, long score, Action<bool, string> onCompletion)
        {
            if (!scores.ContainsKey(globalID))
            {
                scores[globalID] = new List<long>();
            }
            scores[globalID].Add(score);
            onCompletion?.Invoke(true, null);
        }

        public void ReportProgressWithGlobalID(string globalID, double percentage, Action<bool, string> onCompletion)
        {
            progress[globalID] = percentage;
            onCompletion?.Invoke(true, null);
        }

        public void ShowLeaderboardUIWithGlobalID(string globalID, eLeaderboardTimeScope timeScope, Action<string> onCompletion)
        {
            Console.WriteLine("[leaderboard " + globalID + "] " + string.Join(", ", scores.TryGetValue(globalID, out List<long> list) ? list : new List<long>()));
            onCompletion?.Invoke(null);
        }

        public void ShowAchievementsUI(Action<string> onCompletion)
        {
            var lines = new List<string>();
            foreach (var pair in progress)
            {
                lines.Add(pair.Key + " " + pair.Value + "%");
            }
            Console.WriteLine("[achievements] " + string.Join(", ", lines));
            onCompletion?.Invoke(null);
        }
    }

    public class ShareSheet
    {
        public string Text;
        internal bool screenshot;

        public void AttachScreenShot()
        {
            screenshot = true;
        }
    }

    public class Sharing
    {
        public void ShowView(ShareSheet sheet, Action<eShareResult> onCompletion)
        {
            Console.WriteLine("[share] " + sheet.Text + (sheet.screenshot ? "\n[share] (screenshot attached)" : ""));
            onCompletion?.Invoke(eShareResult.CLOSED);
        }
    }

    public class UI
    {
        /// <summary>Places an iPad popover; nothing to do here.</summary>
        public void SetPopoverPointAtLastTouchPosition()
        {
        }
    }
}
