/*
 * Builds a create request and a member-including read request for the PlayFab shared group with
 * the fixed id MATCHES.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

/*
 * Builds requests for the shared 'MATCHES' group
 */
public class brasaniaPlayfabSharedGroup : MonoBehaviour {
	public void CreateGroup() {
        CreateSharedGroupRequest request = new CreateSharedGroupRequest() { SharedGroupId = "MATCHES" };
    }

    public void GetGroup() {
        GetSharedGroupDataRequest request = new GetSharedGroupDataRequest() { GetMembers = true, SharedGroupId = "MATCHES" };
    }

}
