/*
 * Plays the object's AudioSource once, two seconds after the object starts.
 */
using UnityEngine;

public class HiscoreSound : MonoBehaviour
{

		void Start ()
		{
				Invoke ("PlaySound", 2.0f);
		}

		private void PlaySound ()
		{
				AudioSource audioSource = gameObject.GetComponent<AudioSource> ();
				audioSource.Play ();
		}
}
