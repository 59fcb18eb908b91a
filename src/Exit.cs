/*
 * Loads the level named goToLevel through LevelManager when anything enters this object's trigger.
 */
using UnityEngine;

[System.Serializable]
public class Exit : MonoBehaviour {
	
	public string goToLevel;
	
	public void OnTriggerEnter(){
		
	LevelManager.instance.SetLevel(goToLevel);
	}
	
	public	 void	 Main ()
	{
		this.collider.isTrigger =true;	
	}
	
}
