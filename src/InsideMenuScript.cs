/*
 * Game-over menu behaviour. On start it shifts and scales itself for the device aspect reported by
 * GeneralScript. While it is enabled, it maps controller or keyboard input to GlobalManager's
 * restart and share actions.
 */
using UnityEngine;

public class InsideMenuScript : MonoBehaviour
{
		public bool isEnabled = true;

		void Start ()
		{
				// Every branch lowers the menu by 0.4 units. The named aspects also enlarge it to
				// 1.2 or 1.3, while the fallback keeps its scale and moves it 2 units right.
				if (GeneralScript.instance.deviceAspect == "ipad") {
						Debug.Log ("ipad");
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - .4f, gameObject.transform.position.z);
						gameObject.transform.localScale = new Vector3 (1.3f, 1.3f, 1f);
				} else if (GeneralScript.instance.deviceAspect == "iphone4") {
						Debug.Log ("inside menu iphone4");
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - .4f, gameObject.transform.position.z);
						gameObject.transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
				} else if (GeneralScript.instance.deviceAspect == "aspect_1536x1152") {
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - .4f, gameObject.transform.position.z);
						gameObject.transform.localScale = new Vector3 (1.3f, 1.3f, 1f);
				} else if (GeneralScript.instance.deviceAspect == "aspect_960x640") {
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - .4f, gameObject.transform.position.z);
						gameObject.transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
				} else {
						Debug.Log ("inside menu general");
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x + 2, gameObject.transform.position.y - .4f, gameObject.transform.position.z);
				}
		}

		void Update ()
		{
				if (!isEnabled) {
						return;
				}

				// Button 0 or Space plays the play button's press animation and requests a
				// restart. isEnabled is then cleared, so later presses are ignored for the life of
				// this object, on top of GlobalManager's own 4-second restart lock.
				if (Input.GetKeyDown (KeyCode.JoystickButton0) || Input.GetKeyDown (KeyCode.Space)) {

						GameObject splashBotPlay = GameObject.FindGameObjectWithTag ("BotPlay");
						Animator animator = splashBotPlay.gameObject.GetComponent<Animator> ();
						animator.SetTrigger (Animator.StringToHash ("Pressed"));

						GlobalManager.instance.SelectRestart ();
						isEnabled = false;

				} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
						GlobalManager.instance.SelectShare ();
				}

				// On Android, Escape, which is the back button, quits the application.
				if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();
				}

		}
}
