/*
 * Turns the front fence at base speed times fenceFrontIncrementSpeed. It requests the next piece
 * once it passes fenceFrontWidthAngle degrees beyond 310, and it deactivates itself between 50 and
 * 180 degrees.
 */
using UnityEngine;

public class FenceFrontScript : MonoBehaviour
{
	public GameController gameController;
	public bool hasCreatedNext = false;
	public bool shouldGenerateChild = true;

	/// <summary>
	/// Drops queued Destroy calls when the object is disabled.
	/// </summary>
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
		transform.Rotate (Vector3.forward * GlobalManager.baseRotationSpeed * GlobalManager.fenceFrontIncrementSpeed);

		float currAngle = transform.rotation.eulerAngles.z;
		float startSpawnPos = 310;
		
		float currentPos = currAngle - startSpawnPos;

		if (shouldGenerateChild && !hasCreatedNext) {
			if (currentPos > GlobalManager.fenceFrontWidthAngle) {
				hasCreatedNext = true;
				gameController.DeployFenceFront ();
			}
		}
		
		if (currAngle > 50 && currAngle < 180) {
			Invoke ("Destroy", 0f);	
		}
	}
}
