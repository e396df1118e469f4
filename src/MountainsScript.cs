/*
 * An empty component that carries no behaviour of its own.
 */
using UnityEngine;

public class MountainsScript : MonoBehaviour
{
}
