using UnityEngine;

public class BitmapFontDemo : MonoBehaviour {
	//XML file, can use any BMFont generated XML file.
	public TextAsset fontXML1;
	public TextAsset fontXML2;
	
	//SpriteManager object.
	public SpriteManager spriteManager;
	
	// Use this for initialization
	void Start () {
		//Initialize BitmapFont.
		BitmapFont font = new BitmapFont(fontXML1.text, 0, 0);
		// This font's texture coordinates are shifted 256 pixels along x in the sprite sheet.
		BitmapFont font2 = new BitmapFont(fontXML2.text, 256, 0);
		
	        //Add some text and numbers.
	        AddText(font, "abcdefghijklmnopqrstuvxyz", 32, 40);
	        AddText(font, "ABCDEFGHIJKLMNOPQRSTUVXYZ", 32, 70);
		
		//Proper Alignment.
        	AddText(font2, "The quick brown fox jumps over the lazy dog", 52, 120);

	        AddText(font, "Lorem ipsum dolor sit amet, consectetuer adipiscing elit.\nNam cursus. Morbi ut mi. Nullam enim leo, egestas id, \ncondimentum at, laoreet mattis, massa. Sed eleifend \nnonummy diam.", 32, 160);
	
		//Different font will be placed just below for demonstration purposes.
		AddText(font2, "abcdefghijklmnopqrstuvxyz", 64, 280);
		AddText(font2, "ABCDEFGHIJKLMNOPQRSTUVXYZ", 32, 320);
	}
	
	//Function to add text to the scene at a specified x or y.
	void AddText(BitmapFont bmf, string text, int x, int y) {
		// Text is laid out at the origin, and x and y are added per sprite below.
		foreach (BitmapFont.Sprite sprite in bmf.GetSprites(text, 0, 0)) {
			//Creates a new GameObject named after the glyph.
			GameObject g = new GameObject("Glyph \""+sprite.c+"\"");
			// Glyph y grows downward, so it is flipped against Screen.height and the centre lies half
			// a glyph below the top edge; e.g. height 600, y 40, sprite.y 0, glyph height 20 gives
			// 600 - 40 - 0 - 10 = 550.
			g.transform.position = new Vector3(sprite.x+x+sprite.texCoords.width / 2, Screen.height-y-sprite.y-sprite.texCoords.height / 2, 0);
			
			//Send this object to the SpriteManager which will place the sprite in the scene.
			spriteManager.AddSprite(g, sprite.texCoords.width, sprite.texCoords.height, (int)sprite.texCoords.x, (int)sprite.texCoords.y+(int)sprite.texCoords.height, (int)sprite.texCoords.width, (int)sprite.texCoords.height, false);
		}
	}
}
