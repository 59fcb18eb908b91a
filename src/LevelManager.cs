/*
 * Keeps the first LevelManager as a static instance and loads levels by name; any later copy
 * destroys its own game object.
 */
using UnityEngine;

[System.Serializable]
public class LevelManager : MonoBehaviour {
	
	public static LevelManager instance;
	public int currentLevel = 0;
	private string lev;

	
	public	 void		Awake ()
	{
		if(instance) {
						Destroy(this.gameObject);
				} else {
					instance = this;
		}
	}

	public void Start () {
	}
	
	public void SetLevel(string lev){
		
		// On the last build index the requested name is replaced with title, so play wraps around.
		if(Application.loadedLevel < Application.levelCount-1) {
		} else {
			Debug.Log("There are no more levels, starting again");
			lev ="title";
			
		}
		Application.LoadLevel(lev);
	}
	public void ResetLevel(string lev){
		Application.LoadLevel(lev);
		}
	
}
