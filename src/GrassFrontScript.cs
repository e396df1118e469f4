/*
 * Turns the front grass at base speed. Once it passes grassFrontWidthAngle degrees beyond 320, it
 * requests the next piece from gameController, only once. It deactivates itself when its angle
 * lies between 40 and 180.
 */
using UnityEngine;

public class GrassFrontScript : MonoBehaviour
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
		float startSpawnPos = 320;
		float currentPos = currAngle - startSpawnPos;

		if (shouldGenerateChild && !hasCreatedNext) {
			if (currentPos > GlobalManager.grassFrontWidthAngle) {
				hasCreatedNext = true;
				gameController.DeployGrassFront ();
			}
		}

		if (currAngle > 40 && currAngle < 180) {
			Invoke ("Destroy", 0f);	
		}
	}
}
