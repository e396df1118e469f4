/*
 * Runs one round of the game scene: it keeps the score, ends the round on a hit and drives the
 * restart. Obstacle colliders call the static HitObstacle, which freezes play through the static
 * isRunning and baseRotationSpeed fields that obstacle scripts read every frame. Timed Invoke
 * calls then stop rotation, save the score, stop the Everyplay recording and show the menu. A
 * restart plays a transition, returns obstacles to the shared pool and preloads GameScene with
 * activation held until SwitchScene is called.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using System.Collections;
using UnityEngine.UI;

public class GlobalManager : MonoBehaviour
{
		private static GlobalManager _instance;
		public GameController gameController;
		public GameObject sheep;
		public static GameObject objectHit;
		public Text scoreText;
		public Text scoreTitle;
		public Text insideMenuScoreText;
		public Text insideMenuHiScoreText;
		public GameObject hiscoreIndicator;
		private int counter;
		/// <summary>
		/// Score counted by PreAddYarns and used for the record, leaderboard and menu; counter, fed
		/// by AddYarns, only drives the on-screen score text here.
		/// </summary>
		private int preCounter;
		private GameObject iAd;
		public GameObject menu;
		/// <summary>
		/// Record read at Start. PreAddYarns overwrites the saved value during play, so
		/// PrepareScore compares against this copy to tell whether the round set a new record.
		/// </summary>
		private int startingHiscore;
		private static string objectHitType;
		public GameObject transition;
		private bool shouldRestart = false;
		private AsyncOperation async;
		public static float baseRotationSpeed = 0.4f;

		/* Fence */
		public static float fenceBackWidthAngle = 12.0f;
		public static float fenceFrontWidthAngle = 22.0f;
		public static float fenceFrontIncrementSpeed = 2.0f;

		/* Grass */
		public static float grassFrontWidthAngle = 30.0f;
		public static float grassBackWidthAngle = 19.0f;
		public static float grassBackIncrementSpeed = 0.4f;

		/* Bush */
		public static float bushWidthAngle = 10.0f;
		public static float bushIncrementSpeed = 0.2f;

		public static bool isRunning = true;

		public static float speedAdjust = 2.0f;
		private bool canRestart = true;

		/// <summary>
		/// Looked up with FindObjectOfType on first use, and again once the cached object has been
		/// destroyed, because Unity's null check is then true.
		/// </summary>
		public static GlobalManager instance {
				get {
						if (_instance == null) {
								_instance = FindObjectOfType<GlobalManager> ();
						}
						return _instance;
				}
		}

		private void Awake ()
		{
				// Static fields keep their values across scene loads, so each load restores them
				// here; with speedAdjust at 2.0 the rotation speed becomes 0.8 per frame.
				baseRotationSpeed = 0.4f * speedAdjust;
				counter = 0;
				preCounter = 0;
				scoreText.text = counter.ToString ();
				scoreText.enabled = true;
				scoreTitle.enabled = true;
				isRunning = true;
				Debug.Log (SystemInfo.deviceModel);
		}

		private void AddAudioSource (string clipName)
		{
				AddAudioSourceWithVolume (clipName, 1.0f);
		}

		private void AddAudioSourceWithVolume (string clipName, float volume)
		{
				AudioSource audioNew = gameObject.AddComponent<AudioSource> ();
				audioNew.playOnAwake = false;
				audioNew.volume = volume;
				audioNew.loop = false;
				audioNew.clip = Resources.Load ("Sounds/" + clipName) as AudioClip;
		}

		private void Start ()
		{
				startingHiscore = PlayerPrefs.GetInt ("HiScore");
				Everyplay.SetMaxRecordingMinutesLength (1);
				Invoke ("StartRecordingVideo", 0.5f);

				Debug.Log ("Start pool childcount:" + GeneralScript.instance.obstaclesPool.transform.childCount);
		}

		public static void HitObstacle (GameObject obj, string obstacleType)
		{
				// Only the first hit of a round gets through, because isRunning is cleared below.
				// The hit object and type are kept for Reset, rotation stops after 0.2 s and the
				// score is prepared after 0.6 s.
				if (isRunning) {
						objectHit = obj;
						objectHitType = obstacleType;
						obj.GetComponentInParent<ObstacleAnimationScript> ().Hit ();
						instance.sheep.GetComponent<CharacterScript> ().HideCharacter ();
						instance.iAd = GameObject.Find ("iAd");
						instance.iAd.GetComponent<iAdScript> ().ShowBanner ();
						isRunning = false;
						instance.Invoke ("StopRotation", 0.2f);
						instance.Invoke ("PrepareScore", 0.6f);
				}
		}

		public void PrepareScore ()
		{
				if (!GeneralScript.instance.isAmazon) {
						Everyplay.SetMetadata ("score", preCounter);
				}

				// Example: a record of 10 read at Start and 12 collected counts as a new record,
				// even though PreAddYarns has already saved 12.
				if (startingHiscore < preCounter) {
						PlayerPrefs.SetInt ("HiScore", preCounter);
						PlayerPrefs.Save ();
						hiscoreIndicator.SetActive (true);

						// Post the new high score to the selected leaderboard.
						string leaderboardID = "hiscores";
						Social.ReportScore (preCounter, leaderboardID, delegate(bool success) {

						});

						insideMenuHiScoreText.text = preCounter.ToString ();
				} else {
						insideMenuHiScoreText.text = PlayerPrefs.GetInt ("HiScore").ToString ();
				}
		}

		public void StopRotation ()
		{
				// The early return keeps a repeated call from scheduling the recording stop and
				// menu a second time.
				if (baseRotationSpeed == 0.0f)
						return;

				baseRotationSpeed = 0.0f;
				// StopRecordingVideo also shows the menu with the final score 2 s after rotation
				// stops.
				Invoke ("StopRecordingVideo", 2.0f);
		}

		private void StartRecordingVideo ()
		{
				if (GeneralScript.instance.isAmazon) {
						return;
				}

				Everyplay.StartRecording ();
		}

		private void StopRecordingVideo ()
		{
				if (!GeneralScript.instance.isAmazon) {
						Everyplay.StopRecording ();
				}

				insideMenuScoreText.text = preCounter.ToString ();
				scoreText.enabled = false;
				scoreTitle.enabled = false;
				menu.SetActive (true);
		}

		public void CallLoadScene ()
		{
				StartCoroutine (LoadScene ());
		}

		IEnumerator LoadScene ()
		{
				// With activation held, the load pauses at progress 0.9, which Update watches for.
				// The new scene only replaces this one when SwitchScene, called from
				// TransitionHelpScript.EndAnim2, sets allowSceneActivation.
				async = Application.LoadLevelAsync ("GameScene");
				async.allowSceneActivation = false;
				shouldRestart = true;
				yield return async;
		}

		public void SwitchScene ()
		{
				if (async != null) {
						async.allowSceneActivation = true;
				}
		}

		private void Restart ()
		{
				Animator animator = transition.gameObject.GetComponent<Animator> ();
				animator.SetTrigger (Animator.StringToHash ("showTransition"));
				instance.iAd.GetComponent<iAdScript> ().HideBanner ();
				// Reset runs 2 s and the load 2.5 s after the transition is triggered;
				// SelectRestart blocks repeat requests for 4 s.
				Invoke ("Reset", 2.0f);
				Invoke ("CallLoadScene", 2.5f);
		}

		void Update ()
		{
				// Clearing shouldRestart means the hide transition is triggered once per load.
				if (async != null && shouldRestart && async.progress >= 0.9f) {
						shouldRestart = false;
						Invoke ("GoToHideTransition", 1.0f);
				}
		}

		void GoToHideTransition ()
		{
				Animator animator = transition.gameObject.GetComponent<Animator> ();
				animator.SetTrigger (Animator.StringToHash ("hideTransition"));
		}

		private void Reset ()
		{
				Debug.Log ("Reset");

				// Climbs from the hit collider to its ancestor tagged Obstacle. A fresh, inactive
				// copy of that obstacle type is loaded into the pool and handed to GeneralScript
				// together with the old one, and then the hit obstacle is destroyed.
				GameObject parent = objectHit.transform.parent.gameObject;
				if (parent != null) {
						while (parent.tag != "Obstacle") {
								parent = parent.transform.parent.gameObject;
						}

						GameObject newGO = Instantiate (Resources.Load ("Obstacles/Obstacle" + objectHitType)) as GameObject;
						newGO.transform.parent = GeneralScript.instance.obstaclesPool.transform;
						newGO.SetActive (false);
						GeneralScript.instance.RemoveObjectFromListAndAdd (parent, objectHitType, newGO);
						Destroy (parent);
				}

				GameObject actualParent = gameController.GetComponent<GameController> ().obstaclesElements;
				// The loops run backwards because reparenting a child removes it from this child
				// list, which would shift the forward indexes. Children whose names contain
				// placeholder stay in place but are still deactivated.
				for (int i = actualParent.transform.childCount - 1; i >= 0; --i) {
						GameObject child = actualParent.transform.GetChild (i).gameObject;
						for (int j = child.transform.childCount - 1; j >= 0; --j) {
								GameObject subChild = child.transform.GetChild (j).gameObject;
								if (!subChild.name.Contains ("placeholder")) {
										subChild.transform.parent = GeneralScript.instance.obstaclesPool.transform;
								}
								subChild.SetActive (false);
						}
				}

				GeneralScript.instance.ResetCloudObjects ();
				GeneralScript.instance.ResetAnimObjects ();
		}

		public void AttachNewSetWithDelay (float delay)
		{
				Invoke ("AttachNewSet", delay);
		}

		private void AttachNewSet ()
		{
				gameController.AttachNewSet ();
		}

		public void PreAddYarns (int yarns)
		{
				// The record is saved as soon as it is beaten, so the stored value stays current
				// during play.
				preCounter += yarns;
				int lastHiScore = PlayerPrefs.GetInt ("HiScore");
				if (lastHiScore < preCounter) {
						PlayerPrefs.SetInt ("HiScore", preCounter);
						PlayerPrefs.Save ();
				}
		}

		public void AddYarns (int yarns)
		{
				counter += yarns;
				scoreText.text = counter.ToString ();
		}

		public void SelectRestart ()
		{
				// canRestart stays false until EnableRestart runs 4 s later, so repeated presses
				// start only one restart.
				if (!canRestart) {
						return;
				}
				canRestart = false;

				Restart ();
				Invoke ("EnableRestart", 4.0f);
		}

		private void EnableRestart ()
		{
				canRestart = true;
		}

		public void SelectShare ()
		{
				Everyplay.ShowSharingModal ();
		}
}
