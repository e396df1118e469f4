/*
 * Builds a scrolling scenery from object pools and keeps it refilled. On Start it fills fixed-size
 * pools of bush, fence and grass prefabs loaded from Resources, parents each clone under its layer
 * container and deactivates it, then spreads an initial set of each layer over a range of angles.
 * Every element sits at the same position and is placed only by its z rotation, so the angle
 * decides where it shows. While GlobalManager.isRunning holds, two coroutines keep adding bushes
 * and animated objects, and one obstacle set is instantiated a second after Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	public GameObject bushElements;
	public GameObject fenceBackElements;
	public GameObject fenceFrontElements;
	public GameObject grassBackElements;
	public GameObject grassFrontElements;
	public GameObject obstaclesElements;
	
	/// <summary>
	/// Static, so every GameController shares these lists; each PrepareScenario call replaces them
	/// with new lists.
	/// </summary>
	private static List<GameObject> bushList;
	private static List<GameObject> fenceBackList;
	private static List<GameObject> fenceFrontList;
	private static List<GameObject> grassBackList;
	private static List<GameObject> grassFrontList;

	/// <summary>
	/// Pool sizes cap how many elements of each kind can be active at once; a Deploy call finding
	/// every pooled object active places nothing.
	/// </summary>
	private int pooledAmount_bush = 10;
	private int pooledAmount_fenceBack = 5;
	private int pooledAmount_fenceFront = 5;
	private int pooledAmount_grassBack = 5;
	private int pooledAmount_grassFront = 3;

	void Start () {
		// Must run before anything deploys, because the Deploy methods scan these lists.
		PrepareScenario();
		// call first obstacle
		Invoke("AttachNewSet", 1.0f);
	}

	public void AttachNewSet() {
		// get an obstacle
		GameObject setClone = Instantiate(GeneralScript.instance.GetObstacleSetObject()) as GameObject;
		setClone.transform.parent = obstaclesElements.transform;
		// Applied after parenting, so the clone ends with identity world rotation whatever the
		// parent's rotation is.
		setClone.transform.rotation = Quaternion.Euler (0, 0, 0);
	}

	void PrepareScenario() {
		bushList = new List<GameObject>();
		for (int i = 0; i < pooledAmount_bush; i++) {
			GameObject bushClone = Instantiate(Resources.Load("ScenarioElements/Bush")) as GameObject;
			bushClone.transform.parent = bushElements.transform; 
			// Deactivated so that inactive means free: the Deploy methods take only objects with
			// activeInHierarchy false.
			bushClone.SetActive(false);
			bushList.Add(bushClone);
		}

		fenceBackList = new List<GameObject>();
		for (int i = 0; i < pooledAmount_fenceBack; i++) {
			GameObject fenceBackClone = Instantiate(Resources.Load("ScenarioElements/FenceBack")) as GameObject;
			fenceBackClone.transform.parent = fenceBackElements.transform; 
			fenceBackClone.SetActive(false);
			fenceBackList.Add(fenceBackClone);
		}

		fenceFrontList = new List<GameObject>();
		for (int i = 0; i < pooledAmount_fenceFront; i++) {
			GameObject fenceFrontClone = Instantiate(Resources.Load("ScenarioElements/FenceFront")) as GameObject;
			fenceFrontClone.transform.parent = fenceFrontElements.transform; 
			fenceFrontClone.SetActive(false);
			fenceFrontList.Add(fenceFrontClone);
		}

		grassBackList = new List<GameObject>();
		for (int i = 0; i < pooledAmount_grassBack; i++) {
			GameObject grassBackClone = Instantiate(Resources.Load("ScenarioElements/GrassBack")) as GameObject;
			grassBackClone.transform.parent = grassBackElements.transform; 
			grassBackClone.SetActive(false);
			grassBackList.Add(grassBackClone);
		}

		grassFrontList = new List<GameObject>();
		for (int i = 0; i < pooledAmount_grassFront; i++) {
			GameObject grassFrontClone = Instantiate(Resources.Load("ScenarioElements/GrassFront")) as GameObject;
			grassFrontClone.transform.parent = grassFrontElements.transform; 
			grassFrontClone.SetActive(false);
			grassFrontList.Add(grassFrontClone);
		}

		// dispose cenario
		PrepareBush();
		PrepareClouds();
		PrepareFencesBack();
		PrepareFencesFront();
		PrepareGrassFront();
		PrepareGrassBack();
	}	

// bush

	void PrepareBush() {
		// Angle for i is -25 + bushWidthAngle*1.5*i plus 0 to 25 random degrees; if bushWidthAngle
		// were 10, i = 1 lands between -10 and 15.
		int total = 5;
		for (int i = 1; i <= total; i++) {
			DeployBushAtAngle(-25 + GlobalManager.bushWidthAngle*1.5f*i + 25.0f*UnityEngine.Random.value);
		}

		// Both coroutines run side by side, each with its own wait timer.
		StartCoroutine(SpawnBush());
		StartCoroutine(SpawnBushAlternative());
	}

	void PrepareClouds() {
		int total = 5;
		for (int i = 0; i < total; i++) {
			// Starts at i = 0 with only 0 to 5 random degrees; clouds come from GeneralScript
			// rather than from a pool here, and are parented under the bush container.
			DeployCloudAtAngle(-25 + GlobalManager.bushWidthAngle*1.5f*i + 5.0f*UnityEngine.Random.value);
		}
	}

	void DeployCloudAtAngle(float angle) {
		GameObject cloudClone = GeneralScript.instance.GetCloudObject();
		cloudClone.transform.parent = bushElements.transform;
		
		// Same position for every element; only the z angle below differs between them.
		Vector3 pos = new Vector3(0, -32.8f, 0);
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		
		cloudClone.transform.position = pos; 
		cloudClone.transform.rotation = rot; 
		cloudClone.SetActive (true);
	}

	void DeployAnimAtAngle(float angle) {
		GameObject animClone = GeneralScript.instance.GetAnimObject();
		animClone.transform.parent = bushElements.transform;
		
		Vector3 pos = new Vector3(0, -32.8f, 0);
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		
		animClone.transform.position = pos; 
		animClone.transform.rotation = rot; 
		animClone.SetActive (true);
	}
	
	IEnumerator SpawnBushAlternative() {
		// isRunning is checked only before each wait, so a stop during a wait still deploys once;
		// if it is false at start the coroutine ends at once.
		while (GlobalManager.isRunning) {
			int minA = 1;
			int maxA = 4;
			int rndA = Random.Range( minA, maxA + 1 );
			// Overwrites the draw, so each pass takes the anim branch. Random.Range with int
			// arguments excludes the maximum, hence maxA + 1.
			rndA = 1;
			
			// anim
			if (rndA == 1) {
				// Waits 5 to 9 seconds before the next animated object.
				float timeToNextBushAlternative = 5.0f + 4.0f*UnityEngine.Random.value;
				yield return new WaitForSeconds (timeToNextBushAlternative);
				DeployAnimAtAngle (-30);
			} else {
				// cloud
				float timeToNextBushAlternative = 3.0f + 3.0f*UnityEngine.Random.value;
				yield return new WaitForSeconds (timeToNextBushAlternative);
				DeployCloudAtAngle (-25);
			}
			
		}
	}

// spawn bush

	IEnumerator SpawnBush() {
		while (GlobalManager.isRunning) {
			// A new bush every 0.3 to 1.3 seconds.
			float timeToNextBush = 0.3f + 1.0f*UnityEngine.Random.value;
			yield return new WaitForSeconds (timeToNextBush);
			DeployBush();
		}
	}
	
	public void DeployBush() {
		DeployBushAtAngle(-25);
	}
	
	public void DeployBushAtAngle(float angle) {
		Vector3 pos = new Vector3(0, -32.8f, 0);
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		// Takes the first inactive bush in list order; when all ten are active the call does
		// nothing.
		for (int i = 0; i < bushList.Count; i++) {
			if (!bushList[i].activeInHierarchy) {
				bushList[i].transform.position = pos; 
				bushList[i].transform.rotation = rot; 
				bushList[i].SetActive (true);
				break;
			}
		}
	}

// fence back
	
	void PrepareFencesBack() {
		// Places three fences at -25 + fenceBackWidthAngle*i without a child, then one at -25 with
		// shouldGenerateChild set, using 4 of the 5 pooled fences.
		int total = 3;
		for (int i = 1; i <= total; i++) {
			DeployFenceBackAtAngle(-25 + GlobalManager.fenceBackWidthAngle*i, false);
		}
		
		DeployFenceBackAtAngle(-25, true);
	}

	public void DeployFenceBack() {
		DeployFenceBackAtAngle(-25, true);
	}
	
	public void DeployFenceBackAtAngle(float angle, bool hasChild) {
		Vector3 pos = new Vector3(0, -32.8f, 0);
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		for (int i = 0; i < fenceBackList.Count; i++) {
			if (!fenceBackList[i].activeInHierarchy) {
				fenceBackList[i].transform.position = pos; 
				fenceBackList[i].transform.rotation = rot; 
				// Reset on each reuse, because a pooled object keeps component values from its
				// earlier activation.
				fenceBackList[i].GetComponent<FenceBackScript>().hasCreatedNext = false;
				fenceBackList[i].GetComponent<FenceBackScript>().shouldGenerateChild = hasChild;
				fenceBackList[i].SetActive (true);				
				break;
			}
		}	
		
	}

// fence front
	
	void PrepareFencesFront() {
		// Same pattern as the back fences but offset to -50, again using 4 of the 5 pooled
		// objects.
		int total = 3;
		for (int i = 1; i <= total; i++) {
			DeployFenceFrontAtAngle(-50 + GlobalManager.fenceFrontWidthAngle*i, false);
		}
		
		DeployFenceFrontAtAngle(-50, true);
	}
	
	public void DeployFenceFront() {
		DeployFenceFrontAtAngle(-50, true);
	}
	
	public void DeployFenceFrontAtAngle(float angle, bool hasChild) {
		Vector3 pos = new Vector3(0, -32.8f, 0);
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		// Becomes true once an element is placed; despite the name, false after the loop means the
		// pool was exhausted and triggers the log.
		bool notDeployed = false;
		for (int i = 0; i < fenceFrontList.Count; i++) {
			if (!fenceFrontList[i].activeInHierarchy) {
				fenceFrontList[i].transform.position = pos; 
				fenceFrontList[i].transform.rotation = rot; 
				fenceFrontList[i].GetComponent<FenceFrontScript>().shouldGenerateChild = hasChild;
				fenceFrontList[i].GetComponent<FenceFrontScript>().hasCreatedNext = false;
				fenceFrontList[i].SetActive (true);
				notDeployed = true;
				break;
			}
		}

		if (!notDeployed) {
			Debug.Log ("FENCE FRONT NOT PLACED!!!");
		}
		
	}

	
// grass bush front
	
	void PrepareGrassFront() {
		// Two spaced elements plus the one at -40 use all 3 pooled grass fronts, so a
		// DeployGrassFront call places nothing until one of them is deactivated.
		int total = 2;
		for (int i = 1; i <= total; i++) {
			DeployGrassFrontAtAngle(-40 + GlobalManager.grassFrontWidthAngle*i, false);
		}
		
		DeployGrassFrontAtAngle(-40, true);
	}
	
	public void DeployGrassFront() {
		DeployGrassFrontAtAngle(-40, true);
	}
	
	/// <summary>
	/// Sets shouldGenerateChild before hasCreatedNext, unlike the back fence; both are written
	/// before SetActive, so the object starts with fresh values either way.
	/// </summary>
	public void DeployGrassFrontAtAngle(float angle, bool hasChild) {
		Vector3 pos = new Vector3(0, -32.8f, 0);
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		for (int i = 0; i < grassFrontList.Count; i++) {
			if (!grassFrontList[i].activeInHierarchy) {
				grassFrontList[i].transform.position = pos; 
				grassFrontList[i].transform.rotation = rot; 
				grassFrontList[i].GetComponent<GrassFrontScript>().shouldGenerateChild = hasChild;
				grassFrontList[i].GetComponent<GrassFrontScript>().hasCreatedNext = false;
				grassFrontList[i].SetActive (true);				
				break;
			}
		}	
		
	}
	
// grass bush back
	
	void PrepareGrassBack() {
		// Three spaced elements plus the one at -40 use 4 of the 5 pooled grass backs, leaving one
		// free.
		int total = 3;
		for (int i = 1; i <= total; i++) {
			DeployGrassBackAtAngle(-40 + GlobalManager.grassBackWidthAngle*i, false);
		}
		
		DeployGrassBackAtAngle(-40, true);

	}
	
	public void DeployGrassBack() {
		DeployGrassBackAtAngle(-40, true);
	}
	
	public void DeployGrassBackAtAngle(float angle, bool hasChild) {
		Vector3 pos = new Vector3(0, -32.8f, 0);
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		for (int i = 0; i < grassBackList.Count; i++) {
			if (!grassBackList[i].activeInHierarchy) {
				grassBackList[i].transform.position = pos; 
				grassBackList[i].transform.rotation = rot; 
				grassBackList[i].GetComponent<GrassBackScript>().shouldGenerateChild = hasChild;
				grassBackList[i].GetComponent<GrassBackScript>().hasCreatedNext = false;
				grassBackList[i].SetActive (true);				
				break;
			}
		}	
		
	}
	
}
