/*
 * Stand-in for the Everyplay video-sharing plug-in: it records only whether it is recording, the
 * metadata and the max length, and logs each call. No video is made; the share dialog is logged.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay {
	public static bool isRecording;
	public static int maxRecordingMinutesLength;
	public static Dictionary<string, object> metadata = new Dictionary<string, object>();

	public static void SetMaxRecordingMinutesLength(int minutes) {
		maxRecordingMinutesLength = minutes;
		Debug.Log("Everyplay.SetMaxRecordingMinutesLength " + minutes);
	}

	public static void StartRecording() {
		isRecording = true;
		Debug.Log("Everyplay.StartRecording");
	}

	public static void StopRecording() {
		isRecording = false;
		Debug.Log("Everyplay.StopRecording");
	}

	public static void SetMetadata(string key, object value) {
		metadata[key] = value;
		Debug.Log("Everyplay.SetMetadata " + key + "=" + value);
	}

	public static void ShowSharingModal() => Debug.Log("Everyplay.ShowSharingModal: the share dialog would open");
}
