/*
 * Hides itself at Awake. After entryDelay plus 0.01 s it swaps itself for an object from
 * GeneralScript.GetGameObject, placed at its own parent, position and rotation, unless the round
 * has ended.
 */
using UnityEngine;

public class PrefabSpawner : MonoBehaviour
{
		public string prefabNumber;
		public string alternativePrefabNumber = string.Empty;
		public float entryDelay;

		void Awake ()
		{
				gameObject.SetActive (false);
				Invoke ("Setup", 0.01f + entryDelay);
		}

		void Setup ()
		{
				if (GlobalManager.isRunning == false) {
						return;
				}

				if (alternativePrefabNumber != string.Empty) {
						int min = 1;
						int max = 2;
						// Integer Random.Range excludes the upper bound, so this yields 1 or 2, a
						// 50% chance of using alternativePrefabNumber.
						int random = Random.Range (min, max + 1);

						if (random == 2) {
								prefabNumber = alternativePrefabNumber;
						}
				}

				GameObject newPrefab = GeneralScript.instance.GetGameObject (prefabNumber);

				newPrefab.transform.parent = transform.parent;
				newPrefab.transform.position = transform.position;
				newPrefab.transform.rotation = transform.rotation;

				newPrefab.SetActive (true);

				Destroy (gameObject);
		}
}
