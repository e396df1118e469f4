/*
 * Plays this object's AudioSource whose clip is named soundToFade and, each frame, scales its
 * volume by the parent's z rotation. The volume fades in between 335 and 355 degrees, stays full
 * from 355 through 10, fades out by 25, and is silent in between.
 */
using UnityEngine;

public class FadeSoundScript : MonoBehaviour {

	public string soundToFade = string.Empty;
	AudioSource[] audioSources;
	AudioSource audio;
	float volume;
	bool killed;
	float originalVolume;
	
	// Use this for initialization
	void Start () {
	
		audioSources = GetComponents<AudioSource>();
		for ( int i = 0; i < audioSources.Length; i++ ) {
			if ( string.Equals ( audioSources[i].clip.name, soundToFade)  ) {
				audio = audioSources[i];
				// The base volume is captured once so that later scaling is always relative to the
				// inspector value.
				if ( originalVolume == 0.0f ) {
					originalVolume = audio.volume;
				}
				volume = originalVolume;
				audio.volume = GetNewVolume();
				audio.Play();
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( audio == null) {
			return;	
		}
		
		if ( killed ) {
			return;	
		}
		
		audio.volume = GetNewVolume();
		
	}
	
	float GetNewVolume(){
		
		float z = gameObject.transform.parent.transform.rotation.eulerAngles.z;
		float leftStartPoint = 335.0f;
		float leftEndPoint = 355.0f;
		float rightStartPoint = 10.0f;
		float rightEndPoint = 25.0f;
		float percentageOfVolumeToUse = 0.0f;
		// For example, z = 345 gives 1 - 10/20 = 0.5, and z = 17.5 gives 7.5/15 = 0.5.
		if ( z > leftStartPoint && z < leftEndPoint ) {
			
			percentageOfVolumeToUse = 1.0f-((leftEndPoint-z)/(leftEndPoint-leftStartPoint));
			
		} else if ( z > rightStartPoint && z < rightEndPoint ) {
			percentageOfVolumeToUse = ((rightEndPoint-z)/(rightEndPoint-rightStartPoint));
			
		} else if ( z >= leftEndPoint || z <= rightStartPoint ) {
			percentageOfVolumeToUse = 1.0f;	
		}
		
		return percentageOfVolumeToUse * volume;
	}
}
