/*
 * Drives an obstacle's Animator: Hit and Restart set the hit and restart triggers. EndAnimIdle
 * passes the end of an animation to the ObstacleFixedMoveScript above, which returns the obstacle
 * to the pool.
 */
using UnityEngine;

public class ObstacleAnimationScript : MonoBehaviour
{
		private AudioSource[] audioSources;
	
		public void Hit ()
		{
				Animator animator = GetComponent<Animator> ();
				animator.SetTrigger (Animator.StringToHash ("hit"));
		}

		public void Restart ()
		{
				Animator animator = GetComponent<Animator> ();
				animator.SetTrigger (Animator.StringToHash ("restart"));
		}

		public void EndAnimIdle ()
		{
				transform.GetComponentInParent<ObstacleFixedMoveScript> ().EndAnim ();
		}
}
