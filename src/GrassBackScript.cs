/*
 * Turns the back grass at base speed times grassBackIncrementSpeed. It requests the next piece
 * once it is grassBackWidthAngle degrees past 320, and it deactivates itself between 40 and 180
 * degrees.
 */
using UnityEngine;

public class GrassBackScript : MonoBehaviour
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
		transform.Rotate (Vector3.forward * GlobalManager.baseRotationSpeed * GlobalManager.grassBackIncrementSpeed);
		
		float currAngle = transform.rotation.eulerAngles.z;
		float startSpawnPos = 320;
		// E.g. angle 335 gives 15, which spawns when the width is 10; once the angle wraps to
		// small values the result is negative.
		float currentPos = currAngle - startSpawnPos;

		if (shouldGenerateChild && !hasCreatedNext) {
			if (currentPos > GlobalManager.grassBackWidthAngle) {
				hasCreatedNext = true;
				gameController.DeployGrassBack ();
			}
		}

		if (currAngle > 40 && currAngle < 180) {
			Invoke ("Destroy", 0f);	
		}
	}
}
