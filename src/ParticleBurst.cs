/// <summary>
/// Sets the emitter's maximum emission to 500 while Fire1 reads nonzero; nothing here lowers it
/// again.
/// </summary>
[System.Serializable]
public class ParticleBurst : UnityEngine.MonoBehaviour {
	public UnityEngine.ParticleEmitter thisParticle;

	
	public void  Update () {
		if(UnityEngine.Input.GetAxis("Fire1") != 0)
			thisParticle.maxEmission = 500;
	}
	public void  Main () {
	}
}
