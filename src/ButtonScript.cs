/*
 * Offers a public Go method that does nothing when called.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public void Go() {}
}
