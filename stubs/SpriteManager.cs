// Stand-in for the sprite batcher that BitmapFontDemo hands its glyphs to: it keeps each sprite (its
// client object, size and pixel rectangle in the sprite sheet) and lists them on the screen.
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	public class Sprite
	{
		public GameObject client;
		public float width, height;
		public Rect pixels;
		public bool billboarded;
	}

	public List<Sprite> sprites = new List<Sprite>();

	public Sprite AddSprite(GameObject client, float width, float height, int leftPixelX, int bottomPixelY, int pixelWidth, int pixelHeight, bool billboarded)
	{
		var sprite = new Sprite { client = client, width = width, height = height, pixels = new Rect(leftPixelX, bottomPixelY, pixelWidth, pixelHeight), billboarded = billboarded };
		sprites.Add(sprite);
		return sprite;
	}

	void OnGUI()
	{
		foreach (Sprite s in sprites)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(s.client.transform.position);
			GUI.Label(new Rect(p.x - s.width / 2, Screen.height - p.y - s.height / 2, s.width, s.height), s.client.name + " from " + s.pixels);
		}
	}
}
