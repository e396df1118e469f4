/*
 * Keeps the obstacle pool alive across scene loads, so pooled obstacles survive restarts.
 */
using UnityEngine;

public class ObstaclesPoolScript : MonoBehaviour
{
		void Awake ()
		{
				DontDestroyOnLoad (transform.gameObject);
		}
}
