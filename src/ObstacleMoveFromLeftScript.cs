/*
 * Turns an obstacle toward lower z angles each frame and returns it to the pool once its angle
 * falls between 300 and 330 degrees.
 */
using UnityEngine;

public class ObstacleMoveFromLeftScript : MonoBehaviour
{
        
		public GameObject hitCollider;
		private bool hasStarted;

		void Start ()
		{
				hasStarted = true;
				gameObject.SetActive (true);
		}

		void Destroy ()
		{
				transform.parent = GeneralScript.instance.obstaclesPool.transform;
				gameObject.SetActive (false);
		}

		void Update ()
		{
				if (!hasStarted) {
						return;
				}
				// During play it turns 0.3 × speedAdjust degrees per frame, which is 0.6 at the
				// default of 2. After a hit it turns 0.7 × speedAdjust, except for the obstacle
				// whose collider was hit, which stops.
				if (GlobalManager.baseRotationSpeed > 0.0f) {
						transform.Rotate (Vector3.forward * -0.3f * GlobalManager.speedAdjust);
				} else if (GlobalManager.objectHit != hitCollider) {
						transform.Rotate (Vector3.forward * -0.7f * GlobalManager.speedAdjust);
				}

				float zAngle = transform.rotation.eulerAngles.z;
				if (zAngle > 300.0f && zAngle < 330.0f) {
						Invoke ("Destroy", 0.0f);
				}
		}
}
