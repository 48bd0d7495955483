/*
 * Draws a 2D GUI radar made of a background at a screen anchor, a 3x3 mark for each object
 * carrying one of up to four enabled tags, and an optional centre mark. Start fixes the size and
 * anchor from the screen, builds the blip textures and, unless a texture is supplied, a ring
 * background. It also caches the first object tagged radarCenterTag. Each OnGUI pass searches the
 * tagged objects again and places them by their distance and bearing from that cached object.
 */
using UnityEngine;
 
public class Radar : MonoBehaviour {
	
	public Vector2 radarLocationCustom;
	public Radar.RadarLocations radarLocation = Radar.RadarLocations.BottomCenter;
	
	public Radar.RadarTypes radarType;
	public Color radarBackgroundA = new Color(255, 255, 0);
	public Color radarBackgroundB = new Color(0, 255, 255);
	public Texture2D radarTexture; 
	/// <summary>
	/// Multiplies world distance into radar pixels and also divides the range check in drawBlip.
	/// For example, a zoom of 0.5 on a 200-pixel radar shows objects up to 198 units away.
	/// </summary>
	public float radarZoom;
	public float radarSize = 0.25f;
	
	public bool radarCenterActive = false;
	public Color radarCenterColor = new Color(255, 255, 255);
	public string radarCenterTag = "Player"; 
	private GameObject _centerObject;
	
	public bool radarBlip1Active = false;
	public Color radarBlip1Color = new Color(0, 0, 255);
	public string radarBlip1Tag = "Astroid";

	public bool radarBlip2Active = false;
	public Color radarBlip2Color = new Color(0, 255, 0);
	public string radarBlip2Tag = "Small_Asteroid";

	public bool radarBlip3Active = false;
	public Color radarBlip3Color = new Color(255, 0, 0);
	public string radarBlip3Tag = "Med_Asteroid";

	public bool radarBlip4Active = false;
	public Color radarBlip4Color = new Color(255, 0, 255);
	public string radarBlip4Tag = "Rare_Asteroid";
	
	public int _radarWidth;
	public int _radarHeight;
	private Vector2 _radarCenter;	
	public Texture2D _radarCenterTexture;
	private Texture2D _radarBlip1Texture;
	private Texture2D _radarBlip2Texture;
	private Texture2D _radarBlip3Texture;
	private Texture2D _radarBlip4Texture;
	
	public enum RadarTypes{
		Textured,
		Round,
		Transparent
	} 
	
	public enum RadarLocations{
		TopLeft,
		TopCenter,
		TopRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
		Left,
		Center,
		Right,
		Custom
	}
	
	void Start() {
		// The size follows the screen width at Start only. For example, an 800-pixel-wide screen
		// with radarSize 0.25 gives a radar of 200 by 186.
		_radarWidth = (int) (Screen.width * radarSize);
		_radarHeight = _radarWidth - 14;
		
		setRadarLocation();
		
		_radarCenterTexture = new Texture2D(3,3,TextureFormat.RGB24 ,false);
		_radarBlip1Texture = new Texture2D(3,3,TextureFormat.RGB24 ,false);
		_radarBlip2Texture = new Texture2D(3,3,TextureFormat.RGB24 ,false);
		_radarBlip3Texture = new Texture2D(3,3,TextureFormat.RGB24 ,false);
		_radarBlip4Texture = new Texture2D(3,3,TextureFormat.RGB24 ,false);
		
		CreateBlipTexture(_radarCenterTexture, radarCenterColor);
		CreateBlipTexture(_radarBlip1Texture, radarBlip1Color);
		CreateBlipTexture(_radarBlip2Texture, radarBlip2Color);
		CreateBlipTexture(_radarBlip3Texture, radarBlip3Color);
		CreateBlipTexture(_radarBlip4Texture, radarBlip4Color);
		
		// Textured keeps the assigned radarTexture. Round and Transparent both build the ring
		// texture, though Transparent never draws it.
		if(radarType != RadarTypes.Textured){
			radarTexture = new Texture2D(_radarWidth,_radarHeight,TextureFormat.RGB24 ,false);
			CreateRoundTexture(radarTexture, radarBackgroundA, radarBackgroundB);
		}
		
		GameObject[] objects = GameObject.FindGameObjectsWithTag(radarCenterTag);
		// At least one object must carry radarCenterTag when Start runs, because an empty result
		// makes this index throw. Any later objects with that tag are ignored.
		_centerObject = objects[0];
	}
	void OnGUI() {
		
		if(radarType != RadarTypes.Transparent){
			// Centred on _radarCenter, where the rings, the centre mark and the blips are placed.
			Rect radarRect = new Rect(_radarCenter.x - (_radarWidth/2f), _radarCenter.y - (_radarHeight/2f), _radarWidth, _radarHeight);
			GUI.DrawTexture(radarRect, radarTexture);
		}
		
		if(radarBlip1Active){
			GameObject[] objects = GameObject.FindGameObjectsWithTag(radarBlip1Tag); 
			foreach (GameObject go in objects) {
				drawBlip(go, _radarBlip1Texture);
			}
        }
		if(radarBlip2Active){
			GameObject[] objects = GameObject.FindGameObjectsWithTag(radarBlip2Tag); 
			foreach (GameObject go in objects) {
				drawBlip(go, _radarBlip2Texture);
			}
        }	
		if(radarBlip3Active){
			GameObject[] objects = GameObject.FindGameObjectsWithTag(radarBlip3Tag); 
			foreach (GameObject go in objects) {
				drawBlip(go, _radarBlip3Texture);
			}
        }
		if(radarBlip4Active){
			GameObject[] objects = GameObject.FindGameObjectsWithTag(radarBlip4Tag); 
			foreach (GameObject go in objects) {
				drawBlip(go, _radarBlip4Texture);
			}
        }
		
		if(radarCenterActive){
			Rect BlipRect = new Rect(_radarCenter.x - 1.5f, _radarCenter.y - 1.5f, 3, 3);
			GUI.DrawTexture(BlipRect, _radarCenterTexture);		
		}
	}
	
	void drawBlip(GameObject go, Texture2D blipTexture){
		if(_centerObject){
			Vector3 center = _centerObject.transform.position;
			Vector3 enemy = go.transform.position;
			float distance = Vector3.Distance(center,enemy);
						
			float deltaX = center.x - enemy.x;
			float deltaZ = center.y - enemy.y;
						
			// Gives the bearing in degrees from the x and y offsets, turned by 270 and by the
			// centre object's x rotation so that the radar rotates with it.
			float angleInDegree = Mathf.Atan2(deltaX, deltaZ) * 180 / Mathf.PI - 270 - _centerObject.transform.rotation.eulerAngles.x;
						
			float radarDotPositionX = distance * Mathf.Cos(angleInDegree *Mathf.Deg2Rad);
			float radarDotPositionZ = distance * Mathf.Sin(angleInDegree*Mathf.Deg2Rad);
				
			radarDotPositionX *= radarZoom;
			radarDotPositionZ *= radarZoom;
				
			// Only objects whose scaled distance lies within the radar radius less one pixel are
			// drawn; width 200 and zoom 0.5 admit (200 - 2) * 0.5 / 0.5 = 198 units. Distance is
			// 3D, so a z offset also counts.
			if(distance <= (_radarWidth-2)*0.5 / radarZoom){
				// GUI y grows downward, so the cosine part is subtracted and the sine part added.
				// The 3-pixel rect starts at that point rather than being centred on it.
				Rect BlipRect = new Rect (_radarCenter.x-radarDotPositionX, _radarCenter.y + radarDotPositionZ, 3,3);
				GUI.DrawTexture(BlipRect, blipTexture);
			}
		}
	}
	void CreateBlipTexture(Texture2D tex, Color c){
		Color[] pix = new Color[9] {c, c, c, c, c, c, c, c, c};
		tex.SetPixels(pix, 0);
		tex.Apply();
	}
	void CreateRoundTexture(Texture2D tex, Color cA, Color cB) {
		Color color = new Color(0, 0, 0);
		// Ring spacing is an eighth of the width, so width 200 gives 25 and the four discs get
		// radii 100, 75, 50 and 25.
		int radarOffset = _radarWidth / 2 / 4;
		
		for(int rows = 0; rows < _radarWidth; rows++){
			for(int columns = 0; columns < _radarWidth; columns++){
				tex.SetPixel(rows, columns, color);
			}
		}
		// Discs are drawn largest first, so each smaller one paints over the middle of the one
		// before, leaving rings. Levels 4 and 2 use colour A, and levels 3 and 1 use colour B.
		for(int radarLevel = 4; radarLevel > 0; radarLevel--){
			
			if(radarLevel % 2 == 0){ 
				color = cA; 
			}else{ 
				color = cB; 
			}
			
			DrawFilledCircle(tex, _radarWidth / 2, _radarHeight / 2, radarLevel*radarOffset, color);
		}
		tex.Apply();
	}
	void DrawFilledCircle(Texture2D tex,int cx,int cy,int r, Color c) {
		for(int x=-r;x<r;x++){
			// Each column x spans sqrt(r² - x²) above and below the centre; for example, r 25 and
			// x 7 give 24.
			int height=(int)Mathf.Sqrt(r*r-x*x);
			for(int y=-height;y<height;y++){
				tex.SetPixel(x+cx,y+cy,c);
			}
		}
	}
	void setRadarLocation(){
		// The anchor is the radar's centre, and edge positions are inset by half the radar size so
		// it stays wholly on screen. It is set once in Start, so it does not follow later screen
		// resizes.
		if(radarLocation == RadarLocations.TopLeft){
			_radarCenter = new UnityEngine.Vector2(_radarWidth / 2, _radarHeight / 2);
		}else if(radarLocation == RadarLocations.TopCenter){
			_radarCenter = new UnityEngine.Vector2(Screen.width / 2, _radarHeight / 2);
		}else if(radarLocation == RadarLocations.TopRight){
			_radarCenter = new UnityEngine.Vector2(Screen.width - (_radarWidth / 2), _radarHeight / 2);
		}else if(radarLocation == RadarLocations.Left){
			_radarCenter = new UnityEngine.Vector2(_radarWidth / 2, Screen.height / 2);
		}else if(radarLocation == RadarLocations.Center){
			_radarCenter = new UnityEngine.Vector2(Screen.width / 2, Screen.height / 2);
		}else if(radarLocation == RadarLocations.Right){
			_radarCenter = new UnityEngine.Vector2(Screen.width - (_radarWidth / 2), Screen.height / 2);
		}else if(radarLocation == RadarLocations.BottomLeft){
			_radarCenter = new UnityEngine.Vector2(_radarWidth / 2, Screen.height - (_radarHeight / 2));
		}else if(radarLocation == RadarLocations.BottomCenter){
			_radarCenter = new UnityEngine.Vector2(Screen.width / 2, Screen.height - (_radarHeight / 2)); 
		}else if(radarLocation == RadarLocations.BottomRight){
			_radarCenter = new UnityEngine.Vector2(Screen.width - (_radarWidth / 2), Screen.height - (_radarHeight / 2));
		}else if(radarLocation == RadarLocations.Custom){
			_radarCenter = radarLocationCustom;
		}
	}
}
