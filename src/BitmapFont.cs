using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// Parses font XML into glyph rectangles, advances and kerning, then lays out strings as positioned
/// glyph sprites.
/// </summary>
public class BitmapFont {

	public class Sprite {
		public float x;
		public float y;
		public Rect texCoords;
		public char c;
		
		public Sprite(float x, float y, Rect texCoords, char c) {
			this.x = x;
			this.y = y;
			this.texCoords = texCoords;
			this.c = c;
		}
	}
	
	private class Glyph {
		public Rect texCoords;
		//Generally holds the width of the glyph.
		public float advance;
		//Used for kerning pairs.
		public Dictionary<uint, int> kerning;
		
		public Glyph(float x, float y, float w, float h, float advance = 0f) {
			texCoords = new Rect(x, y, w, h);
			kerning = new Dictionary<uint, int>();
			this.advance = advance;
		}
		
		//Lets the font quickly find kerning information.
		public int GetKerning(uint leftChar) {
			if (kerning.ContainsKey(leftChar)) {return kerning[leftChar];}
			//Can't find kerning setting.
			return 0;
		}
	}
	
	//variables
	private float lineHeight;
	private Dictionary<uint, Glyph> glyphs = new Dictionary<uint,Glyph>();
	
	public BitmapFont(string input, float offsetX, float offsetY) {
		LoadXML(input, offsetX, offsetY);
	}
	
	//Utilizes the text string passed. It creates a List with the sprites representing the passed text.
	public List<Sprite> GetSprites(string text, float x, float y) {
		List<Sprite> sprites = new List<Sprite>();
		// prev starts at code 0, which only kerns if the font defines a pair with that code.
		char prev = (char)0;
		
		// Remember the starting x so each '\n' returns to it.
		float startX = x;
		
		foreach (char c in text) {
			if (c == '\n') {
				x = startX;
				// y grows by one line per newline, e.g. lineHeight 20 puts the third line at y +
				// 40.
				y += lineHeight;
			} else {
				// A character the font does not define is left out.
				Glyph g;
				if (!glyphs.TryGetValue(c, out g)) {continue;}
				Rect texCoords = GetTexCoords(c);
				
				// The pair's kerning moves this glyph, its second, and all that follow.
				int kern = g.GetKerning(prev);
				
				sprites.Add( new Sprite(x + kern, y, texCoords, c) );
				
				x += g.advance + kern;
				prev = c;
			}
		}
		return sprites;
	}
	
	//Checks if the current character exists in the font.
	private Rect GetTexCoords(char c) {
		Glyph glyph;
		if (!glyphs.TryGetValue(c, out glyph)) {return new Rect();}
		return glyph.texCoords;
	}
	
	//Function to load the XML file.
	private bool LoadXML(string input, float offsetX, float offsetY) {
		XmlDocument document = new XmlDocument();
		// With no resolver, loading never fetches external DTDs or entities.
		document.XmlResolver = null;
		
		///Strip text up until first "<"
		input = input.Substring(input.IndexOf("<"));
		
		// Text before the first '<', such as a byte-order mark, was cut off above; input with no
		// '<' makes Substring throw.
		document.LoadXml(input);
		
		foreach (XmlNode child in document.ChildNodes) {
			if (child.Name == "font") {
				foreach (XmlNode node in child.ChildNodes) {
					if (node.Name == "glyphs") {
						foreach (XmlNode glyph in node.ChildNodes) {
							//Code is in a hex format, so we parse it as hexadecimal.
							uint code = uint.Parse(GetXMLAttribute(glyph, "code"), System.Globalization.NumberStyles.AllowHexSpecifier);
							// origin is "x,y" and size is "WxH", e.g. origin "10,20" and size
							// "8x12".
							string[] originInfo = GetXMLAttribute(glyph, "origin").Split(',');
							string[] sizeInfo = GetXMLAttribute(glyph, "size").Split('x');
							
							//First we parse the information about the position of each glyph.
							float originX = Convert.ToSingle(originInfo[0], CultureInfo.InvariantCulture);
							float originY = Convert.ToSingle(originInfo[1], CultureInfo.InvariantCulture);
							
							//Next we parse the information about the size.
							float sizeX = Convert.ToSingle(sizeInfo[0], CultureInfo.InvariantCulture);
							float sizeY = Convert.ToSingle(sizeInfo[1], CultureInfo.InvariantCulture);
							
							//Next we parse the information about the advance.
							float advance = Convert.ToSingle(GetXMLAttribute(glyph, "aw"), CultureInfo.InvariantCulture);
							// Line height is the tallest glyph seen, so a newline steps down by
							// that many pixels.
							lineHeight = Mathf.Max(lineHeight, sizeY);
							
							//We store the glyph's position and other data.
							glyphs[code] = new Glyph(originX + offsetX, originY + offsetY, sizeX, sizeY, advance);
						}
					} else if (node.Name == "kernpairs") {
						foreach(XmlNode kernel in node.ChildNodes) {
							//We obtain the left char, the right char, and the kerning information.
							char left = GetXMLAttribute(kernel, "left")[0];
							char right = GetXMLAttribute(kernel, "right")[0];
							int adjust = Convert.ToInt32(GetXMLAttribute(kernel, "adjust"), CultureInfo.InvariantCulture);
							// Kerning is stored on the right glyph keyed by the left char,
							// matching GetKerning(prev); the right glyph must already be loaded,
							// so glyphs must come before kernpairs.
							glyphs[right].kerning[left] = adjust;
						}
					}
				}
			}
		}
		return true;
	}
	
	//Used to get XML attribute.
	private static string GetXMLAttribute(XmlNode n, string strAttr) {
		// A missing attribute yields an empty string, and the parses in LoadXML then throw.
		if (n.Attributes.GetNamedItem(strAttr) as XmlAttribute != null)
			return (n.Attributes.GetNamedItem(strAttr) as XmlAttribute).Value;
		return string.Empty;
	}
}
