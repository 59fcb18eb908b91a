using UnityEngine;

[System.Serializable]
public class TimeScale : MonoBehaviour
{
	//The timescale variable can now be changed in the inspector to control the speed of the game
	public float timeScale = 0.1f;

	public	 void Start (  )
	{
		// Applied once at start. At 0.1, deltaTime-scaled motion runs at a tenth of normal speed.
		Time.timeScale = timeScale;
	}

	public	 void	 Update ()
	{
		
	}
	
}
