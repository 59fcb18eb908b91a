/*
 * Spins this object 30 degrees per second about its local z axis.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour
{
	
	public void  Update (  ){
    transform.Rotate(0,0,30 * Time.deltaTime);
	}
}
