/*
 * Each Fire1 press rotates the player by the rotation vector, read as Euler degrees, and logs the
 * turn.
 */
using UnityEngine;

[System.Serializable]
public class PlayerFlipTest : MonoBehaviour
{
	
	public Transform player;
	public Vector3 rotation = Vector3.zero;
	
	
	
	public	 void	 Update ()
	{
		if(Input.GetButtonDown("Fire1")){
			Flip(player, rotation);
		}
	}
	
	public	 void Flip (  Transform player ,  Vector3 rotation  )
	{
		player.transform.Rotate(rotation);
		Debug.Log("Flipping "+player.name+" "+ rotation.ToString()+" degrees") ;
		
	}
	
}
