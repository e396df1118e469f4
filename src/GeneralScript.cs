/*
 * Keeps pools of inactive copies of obstacle, yarn, background animation and cloud prefabs, plus a
 * list of loaded obstacle-set prefabs, in a single object that persists across scene loads. Awake
 * creates every copy from Resources, switches it off and parents it under obstaclesPool, so an
 * inactive entry means a free one. Other code reaches the pool through the static instance
 * property, asks for a free object by string key or at random, and hands objects back through the
 * reset methods. Awake must have run before any getter is called, because the lists stay null
 * until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralScript : MonoBehaviour {
	
	/// <summary>
	/// Cached by the instance property on its first call; Awake never sets it.
	/// </summary>
	private static GeneralScript _instance;

	public string deviceAspect;
	public string androidAspect;

	/// <summary>
	/// Parent for every pooled copy and the place the reset methods return objects to; it must be
	/// assigned before Awake runs, because each instantiation reparents under it.
	/// </summary>
	public GameObject obstaclesPool;

	//List to obtain all the gameobjects
	private List<GameObject> listObstacle01;
	/// <summary>
	/// Each listObstacleNN holds copies of Obstacles/ObstacleNN; most get eight copies, but 03 and
	/// 04 get only one.
	/// </summary>
	private List<GameObject> listObstacle02;
	private List<GameObject> listObstacle03;
	private List<GameObject> listObstacle04;
	private List<GameObject> listObstacle05;
	private List<GameObject> listObstacle06;
	private List<GameObject> listObstacle07;
	private List<GameObject> listObstacle08;
	private List<GameObject> listObstacle09;
	private List<GameObject> listObstacle10;
	private List<GameObject> listObstacle11;
	private List<GameObject> listObstacle12;
	private List<GameObject> listObstacle13;
	private List<GameObject> listObstacle14;
	private List<GameObject> listObstacle15;
	private List<GameObject> listObstacle16;
	private List<GameObject> listObstacle17;
	private List<GameObject> listObstacle18;
	private List<GameObject> listObstacle19;
	private List<GameObject> listObstacle20;
	private List<GameObject> listObstacle21;
	/// <summary>
	/// Twenty copies of each yarn prefab, selected by the keys "Yarn1" to "Yarn4".
	/// </summary>
	private List<GameObject> listYarn1;
	private List<GameObject> listYarn2;
	private List<GameObject> listYarn3;
	private List<GameObject> listYarn4;
	/// <summary>
	/// One copy of each of the twelve bkgAnim prefabs, handed out at random by GetAnimObject.
	/// </summary>
	private List<GameObject> listAnims;
	/// <summary>
	/// Twenty entries: five passes, each adding one copy of bkgCloud1 to bkgCloud4.
	/// </summary>
	private List<GameObject> listClouds;
	/// <summary>
	/// Holds the loaded prefab assets themselves, not instances, so whoever calls
	/// GetObstacleSetObject must instantiate the result.
	/// </summary>
	private List<Object> listObstacleSetObjects;

	void Awake () {
		
		// Keeps this object, and with it the lists, alive across scene loads.
		DontDestroyOnLoad(transform.gameObject);

		int totalYarns = 20;

		listYarn1 = new List<GameObject>();
		for(int i = 0; i < totalYarns; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Yarn1") ) as GameObject;
			// Deactivating here is what marks the copy as free; GetGameObject and the random
			// getters treat only inactive objects as available.
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listYarn1.Add(go);
		}

		listYarn2 = new List<GameObject>();
		for(int i = 0; i < totalYarns; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Yarn2") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listYarn2.Add(go);
		}

		listYarn3 = new List<GameObject>();
		for(int i = 0; i < totalYarns; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Yarn3") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listYarn3.Add(go);
		}

		listYarn4 = new List<GameObject>();
		for(int i = 0; i < totalYarns; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Yarn4") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listYarn4.Add(go);
		}

		//SCENERY ELEMENTS
		listAnims = new List<GameObject>();
		// Runs from 1 to 12 inclusive, loading bkgAnim1 through bkgAnim12 once each.
		for(int i = 1; i <= 12; i++) {
			GameObject anim = Instantiate( Resources.Load("ScenarioElements/bkgAnim"+i) ) as GameObject;
			anim.SetActive(false);
			anim.transform.parent = obstaclesPool.transform;
			listAnims.Add(anim);
		}

		listClouds = new List<GameObject>();
		//Multiple times to make probability
		for(int i = 1; i <= 4; i++) {
			// With five identical passes, each cloud prefab has five copies, so one prefab can
			// still be picked while several of its copies are in use.
			GameObject cloud = Instantiate( Resources.Load("ScenarioElements/bkgCloud"+i) ) as GameObject;
			cloud.SetActive(false);
			cloud.transform.parent = obstaclesPool.transform;
			listClouds.Add(cloud);
		}
		for(int i = 1; i <= 4; i++) {
			GameObject cloud = Instantiate( Resources.Load("ScenarioElements/bkgCloud"+i) ) as GameObject;
			cloud.SetActive(false);
			cloud.transform.parent = obstaclesPool.transform;
			listClouds.Add(cloud);
		}
		for(int i = 1; i <= 4; i++) {
			GameObject cloud = Instantiate( Resources.Load("ScenarioElements/bkgCloud"+i) ) as GameObject;
			cloud.SetActive(false);
			cloud.transform.parent = obstaclesPool.transform;
			listClouds.Add(cloud);
		}
		for(int i = 1; i <= 4; i++) {
			GameObject cloud = Instantiate( Resources.Load("ScenarioElements/bkgCloud"+i) ) as GameObject;
			cloud.SetActive(false);
			cloud.transform.parent = obstaclesPool.transform;
			listClouds.Add(cloud);
		}
		for(int i = 1; i <= 4; i++) {
			GameObject cloud = Instantiate( Resources.Load("ScenarioElements/bkgCloud"+i) ) as GameObject;
			cloud.SetActive(false);
			cloud.transform.parent = obstaclesPool.transform;
			listClouds.Add(cloud);
		}




		// Count used for most obstacle lists; 03 and 04 below use a loop of one instead.
		int totalObstacles = 8;

		listObstacle01 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle01") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle01.Add(go);
		}

		listObstacle02 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle02") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle02.Add(go);
		}

		listObstacle03 = new List<GameObject>();
		// Only one copy, so GetGameObject("03") returns null while that copy is active.
		for(int i = 0; i < 1; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle03") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle03.Add(go);
		}

		listObstacle04 = new List<GameObject>();
		for(int i = 0; i < 1; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle04") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle04.Add(go);
		}

		listObstacle05 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle05") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle05.Add(go);
		}

		listObstacle06 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle06") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle06.Add(go);
		}

		listObstacle07 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle07") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle07.Add(go);
		}

		listObstacle08 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle08") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle08.Add(go);
		}

		listObstacle09 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle09") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle09.Add(go);
		}

		listObstacle10 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle10") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle10.Add(go);
		}

		listObstacle11 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle11") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle11.Add(go);
		}

		listObstacle12 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle12") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle12.Add(go);
		}

		listObstacle13 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle13") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle13.Add(go);
		}

		listObstacle14 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle14") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle14.Add(go);
		}

		listObstacle15 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle15") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle15.Add(go);
		}

		listObstacle16 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle16") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle16.Add(go);
		}

		listObstacle17 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle17") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle17.Add(go);
		}

		listObstacle18 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle18") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle18.Add(go);
		}

		listObstacle19 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle19") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle19.Add(go);
		}

		listObstacle20 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle20") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle20.Add(go);
		}

		listObstacle21 = new List<GameObject>();
		for(int i = 0; i < totalObstacles; i++) {
			GameObject go = Instantiate( Resources.Load("Obstacles/Obstacle21") ) as GameObject;
			go.SetActive(false);
			go.transform.parent = obstaclesPool.transform;
			listObstacle21.Add(go);
		}

		//OBSTACLE SETS
		listObstacleSetObjects = new List<Object>();
		// Loads ObstacleSet1 through ObstacleSet34; Resources.Load returns null for a missing
		// asset, and that null would still be added.
		for(int i = 1; i <= 34; i++) {
			Object go = Resources.Load("ObstacleSets/ObstacleSet"+i);
			listObstacleSetObjects.Add(go);
		}

	}	



	//Get the game object to use
	public static GeneralScript instance {
		get
		{
			// Searches the scene only while no object has been cached; if none exists, null is
			// returned and the search repeats on the next call.
			if(_instance==null)
			{
				_instance = FindObjectOfType<GeneralScript>();
			}
			return _instance;
		}
	}



	/// <summary>
	/// Replaces one pooled object with another in the list chosen by key, so a list keeps its size
	/// when the caller swaps an instance for a new one. Example: ("05", old, fresh) removes old
	/// from listObstacle05 and appends fresh, leaving eight entries; if old was not in the list,
	/// the list grows to nine. Unlike GetGameObject, the key "Anims" is accepted here; clouds have
	/// no key.
	/// </summary>
	public void RemoveObjectFromListAndAdd(GameObject obj, string objectNum, GameObject objToAdd) {

		// An unmatched key leaves this fresh list in place, so the Remove and Add below act on a
		// discarded list and no pool changes.
		List<GameObject> listObstacles = new List<GameObject>();

		if(objectNum == "01") {
			listObstacles = listObstacle01;
		} else if(objectNum == "02") {
			listObstacles = listObstacle02;
		} else if(objectNum == "03") {
			listObstacles = listObstacle03;
		} else if(objectNum == "04") {
			listObstacles = listObstacle04;
		} else if(objectNum == "05") {
			listObstacles = listObstacle05;
		} else if(objectNum == "06") {
			listObstacles = listObstacle06;
		} else if(objectNum == "07") {
			listObstacles = listObstacle07;
		} else if(objectNum == "08") {
			listObstacles = listObstacle08;
		} else if(objectNum == "09") {
			listObstacles = listObstacle09;
		} else if(objectNum == "10") {
			listObstacles = listObstacle10;
		} else if(objectNum == "11") {
			listObstacles = listObstacle11;
		} else if(objectNum == "12") {
			listObstacles = listObstacle12;
		} else if(objectNum == "13") {
			listObstacles = listObstacle13;
		} else if(objectNum == "14") {
			listObstacles = listObstacle14;
		} else if(objectNum == "15") {
			listObstacles = listObstacle15;
		} else if(objectNum == "16") {
			listObstacles = listObstacle16;
		} else if(objectNum == "17") {
			listObstacles = listObstacle17;
		} else if(objectNum == "18") {
			listObstacles = listObstacle18;
		} else if(objectNum == "19") {
			listObstacles = listObstacle19;
		} else if(objectNum == "20") {
			listObstacles = listObstacle20;
		} else if(objectNum == "21") {
			listObstacles = listObstacle21;
		} else if(objectNum == "Yarn1") {
			listObstacles = listYarn1;
		} else if(objectNum == "Yarn2") {
			listObstacles = listYarn2;
		} else if(objectNum == "Yarn3") {
			listObstacles = listYarn3;
		} else if(objectNum == "Yarn4") {
			listObstacles = listYarn4;
		} else if(objectNum == "Anims") {
			listObstacles = listAnims;
		} 

		// Removes only the first matching entry and does nothing if obj is absent.
		listObstacles.Remove(obj);
		listObstacles.Add(objToAdd);

	}



	//Return the next game object
	public GameObject GetGameObject(string objectNum) {

		// Accepts "01" to "21" and "Yarn1" to "Yarn4"; any other key, including "Anims", falls
		// through to this empty list, so the method logs a count of 0 and returns null.
		List<GameObject> listObstacles = new List<GameObject>();

		if(objectNum == "01") {
			listObstacles = listObstacle01;
		} else if(objectNum == "02") {
			listObstacles = listObstacle02;
		} else if(objectNum == "03") {
			listObstacles = listObstacle03;
		} else if(objectNum == "04") {
			listObstacles = listObstacle04;
		} else if(objectNum == "05") {
			listObstacles = listObstacle05;
		} else if(objectNum == "06") {
			listObstacles = listObstacle06;
		} else if(objectNum == "07") {
			listObstacles = listObstacle07;
		} else if(objectNum == "08") {
			listObstacles = listObstacle08;
		} else if(objectNum == "09") {
			listObstacles = listObstacle09;
		} else if(objectNum == "10") {
			listObstacles = listObstacle10;
		} else if(objectNum == "11") {
			listObstacles = listObstacle11;
		} else if(objectNum == "12") {
			listObstacles = listObstacle12;
		} else if(objectNum == "13") {
			listObstacles = listObstacle13;
		} else if(objectNum == "14") {
			listObstacles = listObstacle14;
		} else if(objectNum == "15") {
			listObstacles = listObstacle15;
		} else if(objectNum == "16") {
			listObstacles = listObstacle16;
		} else if(objectNum == "17") {
			listObstacles = listObstacle17;
		} else if(objectNum == "18") {
			listObstacles = listObstacle18;
		} else if(objectNum == "19") {
			listObstacles = listObstacle19;
		} else if(objectNum == "20") {
			listObstacles = listObstacle20;
		} else if(objectNum == "21") {
			listObstacles = listObstacle21;
		} else if(objectNum == "Yarn1") {
			listObstacles = listYarn1;
		} else if(objectNum == "Yarn2") {
			listObstacles = listYarn2;
		} else if(objectNum == "Yarn3") {
			listObstacles = listYarn3;
		} else if(objectNum == "Yarn4") {
			listObstacles = listYarn4;
		} 

		GameObject returnGo = null;
		bool found = false;

		// Linear scan that returns the first inactive entry; the caller has to activate it before
		// the next request, or the same object comes back again. activeInHierarchy is also false
		// when any parent is inactive.
		for(int i = 0; i < listObstacles.Count; i++) {
			if(!listObstacles[i].activeInHierarchy) {
				returnGo = listObstacles[i];
				found = true;
				break;
			}
		}

		// When every copy is in use, null is returned after logging, so callers must check for it.
		if(!found) {
			Debug.Log("NOT FOUND !!!!!!!!!!!!! listObstacles.Count:"+listObstacles.Count );
		} else {
			
		}

		return returnGo;
	}

	//Random anim
	private GameObject lastAnim = null;

	/// <summary>
	/// Collects the non-null, inactive anims and picks one at random, avoiding the previous pick
	/// where it can.
	/// </summary>
	public GameObject GetAnimObject() {

		GameObject returnGO = null;

		if(listAnims.Count == 0) {
			Debug.Log("NOT FOUND !!!!!!!!!!!!! listAnims.Count:"+listAnims.Count );
		} else {

			List<GameObject> availableAnims = new List<GameObject>();
			for(int i = 0; i < listAnims.Count; i++) {

				GameObject anim = listAnims[i];

				if(anim != null ) {
					if(!anim.activeInHierarchy) {
						availableAnims.Add(anim);
					}
				} else {
					Debug.Log("anim was null");
				}
			}

			Debug.Log("availableAnims.Count:"+availableAnims.Count);
			int randomMin = 1;
			int randomMax = availableAnims.Count;
			// Random.Range with integers excludes the maximum, so (1, n + 1) gives 1..n, and the
			// index - 1 below maps that to 0..n-1.
			int randomIndex = Random.Range(randomMin, randomMax + 1);

			// Redraws up to five times while the pick equals lastAnim. With one available anim
			// that is lastAnim, all five redraws match and it is returned anyway; with three
			// available it stays a repeat only if all six draws hit it, a chance of 1 in 729.
			int tries = 0;
			while(availableAnims[randomIndex-1] == lastAnim && tries < 5) {
				tries++;
				randomIndex = Random.Range(randomMin, randomMax + 1);
			}

			// Stored even if the retry limit left a repeat, so the next call compares against this
			// pick.
			lastAnim = availableAnims[randomIndex-1];

			returnGO = availableAnims[randomIndex-1];

		}

		return returnGO;
	}




	//Random cloud
	public GameObject GetCloudObject() {

		// Same 1-based random pick as GetAnimObject, but with no memory of the last cloud, so
		// repeats are allowed. Example: if three bkgCloud1 copies and one bkgCloud2 copy are free,
		// bkgCloud1 comes back three times in four.
		GameObject returnGO = null;

		if(listClouds.Count == 0) {
			Debug.Log("NOT FOUND !!!!!!!!!!!!! listClouds.Count:"+listClouds.Count );
		} else {

			List<GameObject> availableClouds = new List<GameObject>();
			for(int i = 0; i < listClouds.Count; i++) {

				GameObject cloud = listClouds[i];

				if(!cloud.activeInHierarchy) {
					availableClouds.Add(cloud);
				}
			}

			int randomMin = 1;
			int randomMax = availableClouds.Count;
			int randomIndex = Random.Range(randomMin, randomMax + 1);

			returnGO = availableClouds[randomIndex-1];

		}

		return returnGO;
	}


	/// <summary>
	/// Returns clouds that are in use to the pool by deactivating them and parenting them back
	/// under obstaclesPool; inactive clouds are left untouched.
	/// </summary>
	public void ResetCloudObjects() {
		
		for(int i = 0; i < listClouds.Count; i++) {
			GameObject cloud = listClouds[i];

			//If it was being used
			if(cloud.activeInHierarchy) {
				cloud.SetActive(false);
				cloud.transform.parent = GeneralScript.instance.obstaclesPool.transform;
			}
		}
	}

	/// <summary>
	/// Unlike ResetCloudObjects, deactivates and reparents every non-null anim whether or not it
	/// was active.
	/// </summary>
	public void ResetAnimObjects() {
		for(int i = 0; i < listAnims.Count; i++) {
			GameObject anim = listAnims[i];

			if(anim != null ) {
					anim.SetActive(false);
					anim.transform.parent = GeneralScript.instance.obstaclesPool.transform;
			} else {
				Debug.Log("anim = null");
			}
		}
	}

	//Random obstacle set
	private int lastSet = -1;
	/// <summary>
	/// lastSet stores the 1-based index of the previous pick; its starting value of -1 can never
	/// equal a drawn index, so the first call never redraws. Example: with 34 sets and lastSet 7, a
	/// draw of 7 is repeated up to five times before set 7 is accepted again. An empty list returns
	/// null.
	/// </summary>
	public Object GetObstacleSetObject() {

		Object returnGO = null;

		if(listObstacleSetObjects.Count == 0) {
		} else {
			int randomMin = 1;
			int randomMax = listObstacleSetObjects.Count;
			int randomIndex = Random.Range(randomMin, randomMax + 1);

			int tries = 0;
			while(randomIndex == lastSet && tries < 5) {
				tries++;
				randomIndex = Random.Range(randomMin, randomMax + 1);
			}

			lastSet = randomIndex;
				
			// The stored 1-based index is shifted down by one here to address the list.
			returnGO = listObstacleSetObjects[randomIndex-1];

		}

		return returnGO;
	}

	public bool isAmazon = true;
}
