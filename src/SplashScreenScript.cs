/*
 * Splash object that persists into the next scene. It starts loading MainScene 0.1 s after start
 * with activation held, then activates it 1.5 s after the load reaches 0.9, where a held load
 * pauses. GoEnd destroys the object.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenScript : MonoBehaviour
{
		AsyncOperation async;
		private bool hasStarted = false;

		void Awake ()
		{
				DontDestroyOnLoad (transform.gameObject);
		}

		void Start ()
		{
				Invoke ("CallLoadScene", 0.1f);
		}

		public void CallLoadScene ()
		{
				StartCoroutine (LoadScene ());
		}

		IEnumerator LoadScene ()
		{
				async = Application.LoadLevelAsync ("MainScene");
				async.allowSceneActivation = false;
				yield return async;
		}

		public void SwitchScene ()
		{
				if (async != null) {
						async.allowSceneActivation = true;
				}
		}

		void Update ()
		{
				if (async != null && async.progress >= 0.9f && !hasStarted) {
						Invoke ("SwitchScene", 1.5f);
						hasStarted = true;
				}
		}

		public void GoEnd ()
		{
				Destroy (this.gameObject);
		}
}
