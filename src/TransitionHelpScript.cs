/*
 * Forwards calls from the transition to the controller object. EndAnim switches the title scene,
 * EndAnim2 switches the game scene, and CallLoadScene starts the game load.
 */
using UnityEngine;

public class TransitionHelpScript : MonoBehaviour
{
		public GameObject controller;

		public void EndAnim ()
		{
				Debug.Log ("EndAnim");
				controller.GetComponent<StartSceneControllerScript> ().SwitchScene ();
		}

		public void EndAnim2 ()
		{
				Debug.Log ("EndAnim2");
				controller.GetComponent<GlobalManager> ().SwitchScene ();
		}

		public void CallLoadScene ()
		{
				controller.GetComponent<GlobalManager> ().CallLoadScene ();
		}
}
