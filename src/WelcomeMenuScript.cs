/*
 * Shows the saved high score. For four named device aspects it moves and scales the welcome menu
 * to fixed values; other aspects keep the placement set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class WelcomeMenuScript : MonoBehaviour
{	
		public Text scoreText;
	
		void Start ()
		{		
				// GetInt returns 0 when no high score has been saved, so the first launch shows 0.
				int hiScore = PlayerPrefs.GetInt ("HiScore");
				scoreText.text = hiScore.ToString ();

				if (GeneralScript.instance.deviceAspect == "ipad") {
						transform.position = new Vector3 (-0.8f, 5.7f, 99.0f);
						transform.localScale = new Vector3 (0.6f, 0.6f, 1.0f);
				} else if (GeneralScript.instance.deviceAspect == "iphone4") {
						transform.position = new Vector3 (-0.7f, 5.45f, 99.0f);
						transform.localScale = new Vector3 (0.55f, 0.55f, 1.0f);
				} else if (GeneralScript.instance.deviceAspect == "aspect_1536x1152") {
						transform.position = new Vector3 (-0.8f, 5.7f, 99.0f);
						transform.localScale = new Vector3 (0.6f, 0.6f, 1.0f);
				} else if (GeneralScript.instance.deviceAspect == "aspect_960x640") {
						transform.position = new Vector3 (-0.7f, 5.45f, 99.0f);
						transform.localScale = new Vector3 (0.55f, 0.55f, 1.0f);
				}
		}	
}
