/*
 * Turns the back fence at base speed. After turning fenceBackWidthAngle degrees beyond 335, it
 * asks gameController for the next piece once. It deactivates itself when its angle is between 25
 * and 180 degrees.
 */
using UnityEngine;

public class FenceBackScript : MonoBehaviour
{
	public GameController gameController;
	public bool hasCreatedNext = false;
	public bool shouldGenerateChild = true;

	void OnDisable()
	{
		CancelInvoke ();
	}

	void Destroy()
	{
		gameObject.SetActive (false);
	}
	
	void Update()
	{
		transform.Rotate (Vector3.forward * GlobalManager.baseRotationSpeed);

		float currAngle = transform.rotation.eulerAngles.z;
		float startSpawnPos = 335;
		float currentPos = currAngle - startSpawnPos;

		if (shouldGenerateChild && !hasCreatedNext) {
			if (currentPos > GlobalManager.fenceBackWidthAngle) {
				hasCreatedNext = true;
				shouldGenerateChild = false;
				gameController.DeployFenceBack ();
			}
		}
		
		if (currAngle > 25 && currAngle < 180) {
			Invoke ("Destroy", 0f);	
		}
	}
}
