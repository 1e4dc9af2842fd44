/*
 * Each time the object is enabled, it adds a random turn of 0 to 360 degrees around every local
 * axis whose flag is set. The turns add to the current rotation rather than replacing it.
 */
using UnityEngine;

public class randomParticleRotation : MonoBehaviour {

	public bool x;

	public bool y;

	public bool z;

	// Use this for initialization
	void OnEnable ()
    {
		if (x){
			transform.localEulerAngles += new Vector3(Random.value*360.0f,0,0);
		}

		if (y) {
			transform.localEulerAngles += new Vector3(0,Random.value*360.0f,0);
		}

		if (z) {
			transform.localEulerAngles += new Vector3(0,0,Random.value*360.0f);
		}
	}
}
