/*
 * Plays one of the object's AudioSources, chosen by clip name. For the clip named soundToFade, it
 * keeps setting the volume every frame from the parent's z rotation.
 */
using UnityEngine;

public class PlaySoundScript : MonoBehaviour
{
		public string soundToFade = string.Empty;
		private AudioSource[] audioSources;
		private AudioSource audio;
		private bool shouldFadeSound = false;
		private float volume;
		private bool killed = false;
		/// <summary>
		/// Zero means not yet captured. The first matching clip's volume is stored here and reused
		/// as full volume for every later play.
		/// </summary>
		private float originalVolume = 0.0f;

		public void PlaySound (string soundName)
		{

				shouldFadeSound = string.Equals (soundName, soundToFade);
				audioSources = GetComponents<AudioSource> ();

				for (int i = 0; i < audioSources.Length; i++) {
						audio = audioSources [i];

						// Only the first source whose clip name matches is played; if none
						// matches, nothing plays.
						if (string.Equals (audio.clip.name, soundName)) {

								if (originalVolume == 0.0f) {
										originalVolume = audio.volume;
								}
								volume = originalVolume;
								if (shouldFadeSound) {

										audio.volume = GetNewVolume ();
								}

								audio.Play ();
								break;
						}
				}
		}

		void Update ()
		{
				if (!shouldFadeSound)
						return;

				if (audio == null)
						return;

				if (killed)
						return;

				audio.volume = GetNewVolume ();
		}

		private float GetNewVolume ()
		{
				float rotation = this.gameObject.transform.parent.transform.rotation.eulerAngles.z;
        
				float leftStartPoint = 325;
				float leftEndPoint = 355;
				float rightStartPoint = 10;
				float rightEndPoint = 25;
				float percentageOfVolumeToUse = 0f;

				// Volume fades in over 325–355 degrees, stays full from 355 through 10, fades out
				// over 10–25 and is silent elsewhere. Example: 340 gives 1 − 15/30 = 0.5, and 20
				// gives 5/15 ≈ 0.33 of volume.
				if (rotation > leftStartPoint && rotation < leftEndPoint) {
						percentageOfVolumeToUse = 1 - ((leftEndPoint - rotation) / ((leftEndPoint - leftStartPoint)));
				} else if (rotation > rightStartPoint && rotation < rightEndPoint) {
						percentageOfVolumeToUse = (rightEndPoint - rotation) / ((rightEndPoint - rightStartPoint));
				} else if (rotation >= leftEndPoint || rotation <= rightStartPoint) {
						percentageOfVolumeToUse = 1.0f;
				}

				return percentageOfVolumeToUse * volume;
		}


}
