/*
 * Spins the cloud about z every frame at the shared global speed, then parks it, inactive, under
 * the obstacles pool.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour {
	
	void Destroy() {
		
		transform.parent = GeneralScript.instance.obstaclesPool.transform;
		this.gameObject.SetActive(false);
	}
		
	void Update () {
		transform.Rotate( Vector3.forward * GlobalManager.baseRotationSpeed * GlobalManager.bushIncrementSpeed);
		
		float z = transform.rotation.eulerAngles.z;
		
		// Each frame inside this band schedules another call, but once the object is deactivated
		// Update stops.
		if ( z > 30.0f && z < 40.0f ) {
			Invoke("Destroy", 0.1f);
		}
	}
}
