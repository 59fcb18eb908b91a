/*
 * Draws a Whitewash button that moves on to level1 only while the title level is loaded.
 */
using UnityEngine;

[System.Serializable]
public class GUIManager : MonoBehaviour {
	
	public	 void OnGUI ()
	{
        if(GUI.Button(new Rect(10,10,150,100), "Whitewash"))
		{
			print("You clicked the start button!");
			if(Application.loadedLevelName == "title") LevelManager.instance.SetLevel("level1");
		}
			
	}
}
