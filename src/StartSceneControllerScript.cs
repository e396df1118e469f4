/*
 * Title-screen controller. It starts the music and the splash exit 1.6 s in. On a start request it
 * shows a help transition, fades the music out and preloads GameScene with activation held. When
 * the load reaches 0.9 it triggers hideHelp; the switch itself happens in SwitchScene, which
 * TransitionHelpScript.EndAnim calls.
 */
using UnityEngine;
using System.Collections;

public class StartSceneControllerScript : MonoBehaviour
{
		public AudioSource audioSource;
		public GameObject transition;
		public GameObject transitionTV;
		AsyncOperation async;
		private bool hasStarted = false;
		public bool isEnabled = true;
    

		void Start ()
		{
				Invoke ("StartMusic", 1.6f);
		}

		void StartMusic ()
		{
				audioSource.Play ();
				StartCoroutine (FadeMusicIn ());

				GameObject splash = GameObject.Find ("splashscreen");
				Animator animator = splash.gameObject.GetComponent<Animator> ();
				animator.SetTrigger (Animator.StringToHash ("goOut"));
		}

		IEnumerator FadeMusicIn ()
		{
				// Adds 0.05 per frame until the volume reaches 0.6, which takes about 12 frames
				// from silence.
				while (audioSource.volume < 0.6f) {
						audioSource.volume += 0.05f;
						yield return 0;
				}
		}
    
		IEnumerator FadeMusicOut ()
		{
				// Steps the volume down by 0.05 per frame until it reaches zero, then stops the
				// source.
				while (audioSource.volume > 0) {
						audioSource.volume -= 0.05f;
						yield return 0;
				}     
        
				audioSource.Stop ();
		}

		/// <summary>
		/// isEnabled blocks repeat starts until SwitchScene sets it again.
		/// </summary>
		public void SelectStart ()
		{
				if (isEnabled == false) {
						return;
				}
				isEnabled = false;
        
				Animator animator = transition.gameObject.GetComponent<Animator> ();
				// Device models containing AFT use the separate transitionTV animator.
				if (SystemInfo.deviceModel.Contains ("AFT")) {
						animator = transitionTV.gameObject.GetComponent<Animator> ();
				}
				animator.SetTrigger (Animator.StringToHash ("showHelp"));
		
				// Loading starts 3.5 s after the help transition is shown.
				Invoke ("CallLoadScene", 3.5f);
		}

		public void CallLoadScene ()
		{
				StartCoroutine (LoadScene ());
		}

		IEnumerator LoadScene ()
		{
				StartCoroutine (FadeMusicOut ());
				async = Application.LoadLevelAsync ("GameScene");
				async.allowSceneActivation = false;
				yield return async;
		}

		public void SwitchScene ()
		{
				if (async != null) {
						isEnabled = true;
						async.allowSceneActivation = true;
				}
		}

		void Update ()
		{
				if (async != null && async.progress >= 0.9f && !hasStarted) {
						hasStarted = true;
						Invoke ("TransitionFadeOut", 0.5f);
				}

				// Button 0 or Space plays the play-button press animation even when SelectStart
				// ignores the input.
				if (Input.GetKeyDown (KeyCode.JoystickButton0) || Input.GetKeyDown (KeyCode.Space)) {

						GameObject splashBotPlay = GameObject.FindGameObjectWithTag ("BotPlay");
						Animator animator = splashBotPlay.gameObject.GetComponent<Animator> ();
						animator.SetTrigger (Animator.StringToHash ("Pressed"));

						SelectStart ();
				}
        
				if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();
				}

		}

		void TransitionFadeOut ()
		{
				Animator animator = transition.gameObject.GetComponent<Animator> ();
				if (SystemInfo.deviceModel.Contains ("AFT")) {
						animator = transitionTV.gameObject.GetComponent<Animator> ();
				}
				animator.SetTrigger (Animator.StringToHash ("hideHelp"));
		}
}
