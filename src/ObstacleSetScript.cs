/*
 * Holds one set of obstacles. Once all its children have gone and play is still rotating, it asks
 * GlobalManager to attach the next set after timeToNextSet seconds, then destroys itself 0.1 s
 * later.
 */
using UnityEngine;

public class ObstacleSetScript : MonoBehaviour
{
		private bool hasCreatedNext = false;
		public float timeToNextSet;

		void Update ()
		{
				if (GlobalManager.baseRotationSpeed == 0.0f)
						return;

				if (transform.childCount == 0 && !hasCreatedNext) {
						hasCreatedNext = true;
						AttachNewSet ();
						Invoke ("Destroy", 0.1f);
				}
		}

		private void AttachNewSet ()
		{
				GlobalManager.instance.AttachNewSetWithDelay (timeToNextSet);
		}

		private void Destroy ()
		{
				Destroy (gameObject);
		}
}
