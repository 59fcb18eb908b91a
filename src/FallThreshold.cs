/*
 * Every testInterval seconds, starting at once, reloads the current level through LevelManager if
 * this object's height is at or below fallThreshold.
 */
using UnityEngine;

[System.Serializable]
public class FallThreshold : MonoBehaviour {
	public float fallThreshold = -10;
	public float testInterval = 1;
	
	public	 void Start (  )
	{
		InvokeRepeating("Reset", 0, testInterval);
	}
	public void Reset () {
			Debug.Log(Application.loadedLevelName);
		    if (transform.position.y <= fallThreshold) {
				LevelManager.instance.ResetLevel(Application.loadedLevelName);	
		    }
		    
		}
	
}
