/*
 * Hides itself at Awake. After entryDelay it swaps itself for the object named Yarn plus yarnNum,
 * for example Yarn3, placed at the same parent, position and rotation.
 */
using UnityEngine;

public class YarnPrefabSpawner : MonoBehaviour
{
		public int yarnNum;
		public float entryDelay;

		void Awake ()
		{
				gameObject.SetActive (false);
				Invoke ("Setup", entryDelay);
		}

		void Setup ()
		{
				// After a hit, nothing is spawned and this placeholder stays inactive.
				if (GlobalManager.isRunning == false) {
						return;
				}
            
				GameObject newPrefab = GeneralScript.instance.GetGameObject ("Yarn" + yarnNum);

				newPrefab.transform.parent = transform.parent;
				newPrefab.transform.position = transform.position;
				newPrefab.transform.rotation = transform.rotation;

				newPrefab.SetActive (true);

				Destroy (gameObject);
		}
}
