/*
 * At start, either keeps this obstacle or, with even odds, replaces it with an active copy of
 * alternativeObstacle at the same parent, position and rotation, then destroys itself.
 */
using UnityEngine;

public class RandomizeObstacle : MonoBehaviour
{
		public GameObject alternativeObstacle;

		void Start ()
		{
				gameObject.SetActive (false);
				int min = 1;
				int max = 2;
				// Integer Random.Range excludes max + 1, so the result is 1 or 2.
				int random = Random.Range (min, max + 1);

				if (random == 1) {
						gameObject.SetActive (true);
				} else if (random == 2) {
						GameObject newObstacle = Instantiate (alternativeObstacle);

						newObstacle.transform.parent = gameObject.transform.parent;
						newObstacle.transform.position = gameObject.transform.position;
						newObstacle.transform.rotation = gameObject.transform.rotation;

						newObstacle.SetActive (true);

						Destroy (gameObject);
				}


		}

		void Update ()
		{

		}
}
