/*
 * Opens the native share sheet with a text message and a screenshot of the current screen. One
 * message promotes the app and the other challenges others with the player's last race time. The
 * popover is anchored at the last touch, and FinishedSharing only writes a log line when the sheet
 * closes.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class brasania_NP_Sharing : MonoBehaviour
{
    public string m_AppName;
    public brasania_GameLogic m_GameLogic;
    public void ShareApp()
    {
        ShareSheet _shareSheet = new ShareSheet();
        _shareSheet.Text = string.Format("Check out {0}\nGoogle Play:\nhttps://play.google.com/store/apps/details?id=com.example.app\niTunes:\nhttp://itunes.apple.com/app/id000000000", m_AppName);
        _shareSheet.AttachScreenShot();

        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }

    void FinishedSharing(eShareResult _result)
    {
        Debug.Log("Done sharing");
    }

    public void ShareScore()
    {
        ShareSheet _shareSheet = new ShareSheet();
        // m_CurrentSpeed is the final race time from the game logic. It is inserted without a
        // number format, so it can show many decimals.
        _shareSheet.Text = string.Format("Can you beat my time of {0} in {1}:\nGoogle Play:\nhttps://play.google.com/store/apps/details?id=com.example.app\niTunes:\nhttp://itunes.apple.com/app/id000000000", m_GameLogic.m_CurrentSpeed, m_AppName);
        _shareSheet.AttachScreenShot();

        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }
}
