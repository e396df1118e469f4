/*
 * While a round runs, this trigger disables the entering collider and reports the hit, with this
 * obstacle's type, to GlobalManager.
 */
using UnityEngine;

public class ObstacleColliderScript : MonoBehaviour
{
		public string obstacleType;

		void OnTriggerEnter2D (Collider2D other)
		{
				if (GlobalManager.isRunning == false) {
						return;
				}

				other.GetComponent<Collider2D> ().enabled = false;
				GlobalManager.HitObstacle (gameObject, obstacleType);
		}
}
