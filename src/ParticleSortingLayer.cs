/*
 * Applies the configured sorting layer and order to this particle system's renderer at start,
 * setting where it draws among 2D layers.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour
{
	public string sortingLayerName;
	public int sortingOrder;

	void Start()
	{
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = sortingLayerName;
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
}
