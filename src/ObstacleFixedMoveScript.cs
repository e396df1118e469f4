/*
 * Returns an obstacle to the shared pool. EndAnim first sets the restart trigger on the animation
 * found from its first child; then, like Destroy, it reparents the obstacle under the pool and
 * deactivates it.
 */
using UnityEngine;

public class ObstacleFixedMoveScript : MonoBehaviour
{
		public GameObject body;

		void Start ()
		{
				gameObject.SetActive (true);
		}

		/// <summary>
		/// Unlike Object.Destroy, this keeps the object so it can be reused.
		/// </summary>
		void Destroy ()
		{
				transform.parent = GeneralScript.instance.obstaclesPool.transform;
				gameObject.SetActive (false);
		}

		public void EndAnim ()
		{
				transform.GetChild (0).GetComponentInParent<ObstacleAnimationScript> ().Restart ();
				transform.parent = GeneralScript.instance.obstaclesPool.transform;
				gameObject.SetActive (false);
		}
}
