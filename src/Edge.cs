using UnityEngine;

/// <summary>
/// Marks a ledge: a PlayerControl whose collider enters this trigger is on the edge, and teeters
/// toward this transform.
/// </summary>
[System.Serializable]
public class Edge : MonoBehaviour {
	
	public void OnTriggerEnter ( Collider col ){
		PlayerControl player = (PlayerControl)col.GetComponent(typeof(PlayerControl));
		if(player){
			player.onEdge = true;
			player.edge = this.transform;
		}
	}
	
	public void OnTriggerExit ( Collider col ){
		PlayerControl player = (PlayerControl)col.GetComponent(typeof(PlayerControl));
		if(player) player.onEdge = false;
	}
}
