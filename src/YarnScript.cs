/*
 * Moves a yarn ball with the spinning world until something enters its trigger, then flies it into
 * the score tray and recycles it. While unhit, Update rotates it each frame and returns it to the
 * obstacle pool once its z angle is between 30 and 40 degrees. A hit plays its sound, calls
 * PreAddYarns, picks a target height and angle from the device aspect and the name prefix, and
 * splits the distance into even per-frame steps. Update applies those steps, then calls AddYarns
 * once and queues the same pool return.
 */
using UnityEngine;

public class YarnScript : MonoBehaviour
{
	bool wasHit = false;
	bool hasScored = false;

	/// <summary>
	/// Target y and z angle of the flight. OnTriggerEnter2D overwrites them, and Destroy does not
	/// reset them, so a name starting with none of Yarn1 to Yarn4 keeps the previous values.
	/// </summary>
	float destYpos = -28.2f;
	float destAngle = 14.9f;
	float startYpos;
	/// <summary>
	/// Per-frame change in y; e.g. start y 0 and target -28.2 over 20 steps give -1.41 per frame.
	/// </summary>
	float incrementY;
	float startAngle;
	float incrementAngle;
	int steps = 20;
	int currentStep = 0;

	/// <summary>
	/// Called by name through Invoke. It clears the hit state and step counter so a pooled yarn
	/// starts fresh when reused, then reparents it under the pool and deactivates it.
	/// </summary>
	void Destroy()
	{
		wasHit = false;
		hasScored = false;
		currentStep = 0;
		transform.parent = GeneralScript.instance.obstaclesPool.transform;
		gameObject.SetActive (false);
	}
	
	void Update()
	{
		// After scoring nothing runs until the queued Destroy, so AddYarns is not called twice.
		if (hasScored) {
			return;
		}

		if (!wasHit) {
			// Turns by a fixed amount per frame, not scaled by frame time.
			transform.Rotate (Vector3.forward * GlobalManager.baseRotationSpeed);

			float currAngle = transform.rotation.eulerAngles.z;
			
			if (currAngle > 30 && currAngle < 40) {
				Invoke ("Destroy", 0.01f);	
			}
		}
		else if (currentStep < steps) {
			currentStep += 1;

			transform.position = new Vector3 (transform.position.x, startYpos + incrementY * currentStep, transform.position.z);

			transform.eulerAngles = new Vector3 (0, 0, startAngle + incrementAngle * currentStep);
		}
		else {
			// Flight done: this single AddYarns pairs with the PreAddYarns made at contact.
			GlobalManager.instance.AddYarns (1);
			hasScored = true;
			Invoke ("Destroy", 0.01f);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Only the first contact counts, so overlaps during the flight add no yarns.
		if (wasHit) {
			return;
		}

		wasHit = true;

		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.Play();

		GlobalManager.instance.PreAddYarns (1);

		// calc dest pos
		if (GeneralScript.instance.deviceAspect == "ipad") {
			// Names are matched by prefix, so a name with a suffix after Yarn1 still matches.
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -23.2f;
				destAngle = 16.72f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -25f;
				destAngle = 15.4f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -26.7f;
				destAngle = 14.8f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -28.2f;
				destAngle = 14.2f;
			}
		}
		else if (GeneralScript.instance.deviceAspect == "iphone4") {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -24.1f;
				destAngle = 16.6f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -25.9f;
				destAngle = 15.6f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -27.6f;
				destAngle = 14.9f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -29.1f;
				destAngle = 14.2f;
			}
		} else if (GeneralScript.instance.deviceAspect == "aspect_1280x800") {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -25.4f;
				destAngle = 14.7f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -27.07f;
				destAngle = 13.8f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -28.58f;
				destAngle = 13.2f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -30.3f;
				destAngle = 12.8f;
			}
		} else if (GeneralScript.instance.deviceAspect == "aspect_480x320") {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -24.11f;
				destAngle = 16.46f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -26.1f;
				destAngle = 15.5f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -27.7f;
				destAngle = 14.7f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -29.22f;
				destAngle = 14.1f;
			}
		} else if (GeneralScript.instance.deviceAspect == "aspect_800x480") {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -25.4f;
				destAngle = 15.4f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -27.02f;
				destAngle = 14.7f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -28.71f;
				destAngle = 14.0f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -30.3f;
				destAngle = 13.5f;
			}
		} else if (GeneralScript.instance.deviceAspect == "aspect_960x640") {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -24.11f;
				destAngle = 16.46f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -26.1f;
				destAngle = 15.5f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -27.7f;
				destAngle = 14.7f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -29.22f;
				destAngle = 14.1f;
			}
		} else if (GeneralScript.instance.deviceAspect == "aspect_1024x600") {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -25.21f;
				destAngle = 15.6f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -26.8f;
				destAngle = 14.8f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -28.7f;
				destAngle = 14.1f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -30.1f;
				destAngle = 13.7f;
			}
		} else if (GeneralScript.instance.deviceAspect == "aspect_1536x1152") {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -23.3f;
				destAngle = 16.6f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -24.9f;
				destAngle = 15.6f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -26.8f;
				destAngle = 14.8f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -28.18f;
				destAngle = 14.1f;
			}
		}
		else {
			if (gameObject.name.StartsWith ("Yarn1")) {
				destYpos = -25.32f;
				destAngle = 16.38f;
			}
			else if (gameObject.name.StartsWith ("Yarn2")) {
				destYpos = -26.9f;
				destAngle = 15.7f;
			}
			else if (gameObject.name.StartsWith ("Yarn3")) {
				destYpos = -28.7f;
				destAngle = 14.6f;
			}
			else if (gameObject.name.StartsWith ("Yarn4")) {
				destYpos = -30.15f;
				destAngle = 14.3f;
			}
		}

		// Steps start from where the yarn is at the moment of contact.
		startYpos = transform.position.y;
		incrementY = (destYpos - startYpos) / steps;

		startAngle = transform.eulerAngles.z;
		// The z angle is read in the range 0 to 360 and the step is the plain difference; e.g.
		// start 5 and target 14.9 give 0.495 per frame.
		incrementAngle = (destAngle - startAngle) / steps;
	}
}
