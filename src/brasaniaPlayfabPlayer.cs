/*
 * Waits until the PlayFab manager singleton has a PlayFab id, then logs this player's custom user
 * data and shows the id in an optional UI text. Start runs as a coroutine, so GetUserData and
 * UpdatePlayerInfo run once, after the wait ends. Both return early when there is no manager. The
 * user data is logged later, from the request's callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using PlayFab;
using PlayFab.ClientModels;

public class brasaniaPlayfabPlayer : MonoBehaviour {
    public Text m_txtUserId;

    private IEnumerator Start( ) {
        // The manager's login answers later; both calls below need its PlayFabId.
        while (brasaniaPlayfabManager.Instance != null && string.IsNullOrEmpty(brasaniaPlayfabManager.Instance.PlayFabId)) {
            yield return null;
        }
        GetUserData();
        UpdatePlayerInfo();
    }

    private void GetPlayerStatistics() {
        var request = new GetPlayerStatisticsRequest();

        PlayFabClientAPI.GetPlayerStatistics(request,
            result => {
                print("GetPlayerStatistics");
            },
            error => {
                Debug.Log("Got error retrieving user data:");
                Debug.Log(error.ErrorMessage);
            });
    }
    private void GetUserData() {
        if (brasaniaPlayfabManager.Instance == null)
            return;

        // Null Keys asks PlayFab for every key of this player's data, not a chosen subset.
        var request = new GetUserDataRequest( ) { PlayFabId = brasaniaPlayfabManager.Instance.PlayFabId, Keys = null};
        PlayFabClientAPI.GetUserData(request, (result) => {
            Debug.Log("Got user data:");
            if (result.Data == null || result.Data.Count == 0) {
                Debug.Log("No user data available");
            } else {
                foreach (var item in result.Data) {
                    Debug.Log("    " + item.Key + " == " + item.Value.Value);
                }
            }
        },
            (error) => {
                Debug.Log("Got error retrieving user data:");
                Debug.Log(error.ErrorMessage);
            });
    }
    private void UpdatePlayerInfo() {
        if (brasaniaPlayfabManager.Instance == null)
            return;

        // The text field is optional; without it the id is fetched but not shown.
        if (m_txtUserId != null) {
            m_txtUserId.text = brasaniaPlayfabManager.Instance.PlayFabId;
        }

    }
}
