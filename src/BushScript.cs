/*
 * Spins a bush at base speed times bushIncrementSpeed and deactivates it 0.1 s after its angle
 * enters 30 to 40 degrees; only objects named with bkgAnim go back under the pool.
 */
using UnityEngine;

public class BushScript : MonoBehaviour
{
	void Destroy()
	{
		if (gameObject.name.Contains ("bkgAnim")) {
			transform.parent = GeneralScript.instance.obstaclesPool.transform;
		}
		gameObject.SetActive (false);
	}
	
	void Update()
	{
		transform.Rotate (Vector3.forward * GlobalManager.baseRotationSpeed * GlobalManager.bushIncrementSpeed);
		
		float currAngle = transform.rotation.eulerAngles.z;

		if (currAngle > 30 && currAngle < 40) {
			Invoke ("Destroy", 0.1f);	
		}
	}
}
