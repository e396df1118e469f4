/*
 * Sets this object's SpriteRenderer to show spriteImage at start.
 */
using UnityEngine;

public class Teste : MonoBehaviour
{
		public Sprite[] sprites;
		private SpriteRenderer spriteRenderer;
		public int index;
		public Sprite spriteImage;
		
		
		void Start ()
		{
				spriteRenderer = GetComponent<Renderer> () as SpriteRenderer;
				spriteRenderer.sprite = spriteImage;
		}
}
