/*
 * Turns an obstacle by baseRotationSpeed degrees about z each frame, so it freezes when a hit
 * zeroes that speed. Once its angle lies between 30 and 40 degrees, it returns to the pool.
 */
using UnityEngine;

public class ObstacleMoveScript : MonoBehaviour
{
		public void Destroy ()
		{
				transform.parent = GeneralScript.instance.obstaclesPool.transform;
				gameObject.SetActive (false);
		}

		void Update ()
		{
				transform.Rotate (Vector3.forward * GlobalManager.baseRotationSpeed);

				float zAngle = transform.rotation.eulerAngles.z;
				if (zAngle > 30.0f && zAngle < 40.0f) {
						Invoke ("Destroy", 0.0f);
				}
		}
}
