using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public bool paused;
	public bool options;
	
	private bool resume = false;
	private bool restart = false;
	private bool quit = false;
	
	//Set default styles manually as default styles refuse to work.
	public GUIStyle ResumeStyle;
	public GUIStyle QuitStyle;
	public GUIStyle RestartStyle;
	public GUIStyle OptionsStyle;
	public GUIStyle HeaderStyle;
	public GUIStyle blackStyle;
	public GUIStyle BGStyle;
	
	private GameObject player;
	private GameObject LaserGUI;
	private Transform myTransform;
	private Vector3 menuLocation;
	private Quaternion menuRotation;
	public Vector3 debug;
	public Vector3 debug2;
	
	public GUIStyle Blue;
	
	public Texture2D black;

	private float xBorder;
    private float yBorder;
    public bool display;

	
	//Option storage variables
	private float sfxVolume;

    private float Width;
	private float Height;
	
	
	public Vector2 scrollPosition = Vector2.zero;

    public Vector2 radarLocationCustom;
	
	//Radar Variables
		public enum RadarLocations { TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight, Left, Center, Right, Custom , evenMoreBottomRight};
		public RadarLocations radarLocation = RadarLocations.BottomCenter;		// Radar Position
		public enum RadarTypes { Textured, Round, Transparent};					// Radar Types
		public RadarTypes radarType;
		public Texture2D radarTexture;											// Custom Radar Texture to use
		public Texture2D radarUndamaged;
		public Texture2D radarDamaged;
		/// <summary>
		/// Color takes floats where 1 is full intensity. Written into an RGB24 texture, any
		/// component above 1 ends up at full intensity, so 255 acts as 1 here.
		/// </summary>
		public Color radarBackgroundA = new Color(255, 255, 0);						// First background color
		public Color radarBackgroundB = new Color(0, 255, 255);						// Second background Color
		public float radarSize = 0.25f;											// Percentage represented in decimals 0.1 = 10%
		public float radarZoom = 2.0f;											// How zoomed in the Radar should be

		public bool radarCenterActive = false;									// Radar Center Activation
		public Color radarCenterColor = new Color(255, 0, 255);					// Radar Center Color
		public string radarCenterTag = "Player";								// Object type to target in the center
		
		public bool radarBlip1Active = false;									// Radar Blip Activation
		public Color radarBlip1Color = new Color(0, 0, 255);						// Radar Blip Color
		public string radarBlip1Tag = "Astroid";									// Object type for Blip
		
		public bool radarBlip2Active = false;									// Radar Blip Activation
		public Color radarBlip2Color = new Color(0, 255, 0);						// Radar Blip Color
		public string radarBlip2Tag = "Small_Asteroid";									// Object type for Blip
		
		public bool radarBlip3Active = false;									// Radar Blip Activation
		public Color radarBlip3Color = new Color(255, 0, 0);						// Radar Blip Color
		public string radarBlip3Tag = "Med_Asteroid";									// Object type for Blip
		
		public bool radarBlip4Active = false;									// Radar Blip Activation
		public Color radarBlip4Color = new Color(255, 0, 255);						// Radar Blip Color
		public string radarBlip4Tag = "Rare_Asteroid";									// Object type for Blip
		
		public bool radarBlip5Active = false;									// Radar Blip Activation
		public Color radarBlip5Color = new Color(255, 0, 0);						// Radar Blip Color
		public string radarBlip5Tag = "Scrap";									// Object type for Blip
		
		public bool radarBlip6Active = false;									// Radar Blip Activation
		public Color radarBlip6Color = new Color(255, 0, 255);						// Radar Blip Color
		public string radarBlip6Tag = "Mineral";									// Object type for Blip
		
		public bool radarBlip7Active = false;									// Radar Blip Activation
		public Color radarBlip7Color = new Color(255, 0, 0);						// Radar Blip Color
		public string radarBlip7Tag = "Fragment";									// Object type for Blip

public bool radarBlip8Active = false;									// Radar Blip Activation
public Color radarBlip8Color = new Color(255, 0, 255);						// Radar Blip Color
public string radarBlip8Tag = "RareFrag";									// Object type for Blip		

public bool radarBlip9Active = false;									// Radar Blip Activation
public Color radarBlip9Color = new Color(255, 0, 255);						// Radar Blip Color
public string radarBlip9Tag = "WarpPoint";			



public bool radarBlip10Active = false;									// Radar Blip Activation
public Color radarBlip10Color = new Color(255, 0, 255);						// Radar Blip Color
public string radarBlip10Tag = "Enemy";	



public bool radarBlip11Active = false;									// Radar Blip Activation
public Color radarBlip11Color = new Color(255, 0, 255);						// Radar Blip Color
public string radarBlip11Tag = "SonicBoom";	


public bool radarBlip12Active = false;									// Radar Blip Activation
public Color radarBlip12Color = new Color(255, 0, 255);						// Radar Blip Color
public string radarBlip12Tag = "EyeSpawner";	


		private GameObject _centerObject;										// Current object at the center - used to center Blip calculations
		
		public int _radarWidth = 0;												
		public int _radarHeight = 0;
		private Vector2 _radarCenter;
		
		public Texture2D _radarCenterTexture;									// Used for coloring the center Blip
		private Texture2D _radarBlip1Texture;									// Used for coloring the Blip
		private Texture2D _radarBlip2Texture;									// Used for coloring the Blip
		private Texture2D _radarBlip3Texture;									// Used for coloring the Blip
		private Texture2D _radarBlip4Texture;									// Used for coloring the Blip
		private Texture2D _radarBlip5Texture;									// Used for coloring the Blip
		private Texture2D _radarBlip6Texture;									// Used for coloring the Blip
		private Texture2D _radarBlip7Texture;									// Used for coloring the Blip
		private Texture2D _radarBlip8Texture;									// Used for coloring the Blip	
		private Texture2D _radarBlip9Texture;									// Used for coloring the Blip	
		private Texture2D _radarBlip10Texture;									// Used for coloring the Blip	
		private Texture2D _radarBlip11Texture;									// Used for coloring the Blip	
		private Texture2D _radarBlip12Texture;									// Used for coloring the Blip	

	/// <summary>
	/// Reference resolution for all GUI coordinates. OnGUI scales this 300 x 200 space to the real
	/// screen, and radar width is derived from originalWidth.
	/// </summary>
	private float originalWidth = 300.0f; // You can use any value here that you want to use as a reference it doesn't matter
	private float originalHeight = 200.0f; // You can use any value here that you want to use as a reference it doesn't matter
	
	private Vector3 scale;

	private GameObject player1;

	private Vector3 spawnFront;

	void Start ()
	{
	
	display = true;
	player = GameObject.FindGameObjectWithTag("Player");
	LaserGUI = GameObject.FindGameObjectWithTag("LaserGUI");
	sfxVolume = 0.5f;
	paused = false;
	resume = false;
	options = false;


	myTransform = transform;
	// Set at runtime, so it overrides any font size set in the inspector.
	Blue.fontSize = 50;







//Radar Setup
		_radarWidth = (int)(originalWidth * radarSize); 					// Get the radar width
		// The factor 0.666 keeps roughly the 3:2 shape of the 300 x 200 reference. Default:
		// (int)(300 * 0.25) = 75 wide and (int)(75 * 0.666) = (int)49.95 = 49 high.
		_radarHeight = (int)(_radarWidth * 0.666f);							// Calculate the radar height to maintain aspect ratio
		
			setRadarLocation();
		xBorder = 13.9f;
   yBorder = 8.9f;
   
   _radarCenterTexture =  new Texture2D(3, 3 , TextureFormat.RGB24, false);
_radarBlip1Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip2Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip3Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip4Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip5Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip6Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip7Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip8Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip9Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false); 
_radarBlip10Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false);
_radarBlip11Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false);
_radarBlip12Texture  =  new Texture2D(3, 3 , TextureFormat.RGB24, false);
		CreateBlipTexture(_radarCenterTexture, radarCenterColor);				// Create Blip Texture
		CreateBlipTexture(_radarBlip1Texture, radarBlip1Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip2Texture, radarBlip2Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip3Texture, radarBlip3Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip4Texture, radarBlip4Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip5Texture, radarBlip5Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip6Texture, radarBlip6Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip7Texture, radarBlip7Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip8Texture, radarBlip8Color);					// Create Blip Texture	
		CreateBlipTexture(_radarBlip9Texture, radarBlip9Color);					// Create Blip Texture	
		CreateBlipTexture(_radarBlip10Texture, radarBlip10Color);					// Create Blip Texture	
		CreateBlipTexture(_radarBlip11Texture, radarBlip11Color);					// Create Blip Texture
		CreateBlipTexture(_radarBlip12Texture, radarBlip12Color);					// Create Blip Texture		
	//Create Background texture
		if (radarType != RadarTypes.Textured)
		{
			radarTexture = new Texture2D(_radarWidth * 10, _radarHeight * 10, TextureFormat.RGB24, false);
			CreateRoundTexture(radarTexture, radarBackgroundA, radarBackgroundB);
		}
		// Find Center Object
		GameObject[] gos;
		// Lookup by tag happens once, so a replacement centre object spawned later is not picked
		// up.
		gos = GameObject.FindGameObjectsWithTag(radarCenterTag);	
		
		// At least one object must carry radarCenterTag when Start runs, otherwise indexing the
		// empty array throws. With several, the first one returned is used.
		_centerObject = gos[0];		
		
		}	
		
		// Create a radar blip texture (a small colored square)
	void CreateBlipTexture(Texture2D tex, Color c) 
	{
		// Nine entries fill a 3 x 3 texture exactly. SetPixels expects the array length to match
		// the texture's pixel count.
		Color[] bc = new Color[] { c, c, c, c, c ,c ,c, c , c};
		tex.SetPixels(bc,0);													
		tex.Apply();
	}
		
	// Create a Round Radar Texture
	void CreateRoundTexture(Texture2D tex, Color a, Color b)
	{
		Color bgColor = new Color(0,0,0);
		// Integer division: (75 / 2) / 4 = 37 / 4 = 9, so the four circles have radii 36, 27, 18
		// and 9.
		int _step = (_radarWidth / 2) / 4;								
		
		// Fill Background
		for(int y=0;y < _radarWidth;y++)											
		{
			for(int x=0;x < _radarWidth;x++)
			{
				tex.SetPixel(y, x, bgColor);
			}			
		}
		// Draw circles		
		for (int i=4;i>0;i--)
		{
			if (i % 2 == 0)
				bgColor = a;
			else
				bgColor = b;
			// Centre for the default size is (37, 24) in texture pixels.
			DrawFilledCircle(tex, _radarWidth / 2, _radarHeight / 2, i * _step, bgColor);							
		}
		
		tex.Apply();
	}
	
	void radarBGDecide(){
	player1 = GameObject.FindGameObjectWithTag("Player");
	Player playerScript = player1.GetComponent<Player>();
	
	if(!playerScript.hullGUIImpact){
		radarTexture = radarUndamaged;
	}
	
	if(playerScript.hullGUIImpact){
		radarTexture = radarDamaged;
	}
	
	}
		
	// Circle Algorithm
	void DrawFilledCircle(Texture2D tex, int cx, int cy, int r, Color c)
	{		
		// Both loops are half-open, so a circle of radius r covers columns -r to r - 1 around cx.
		for (int x=-r;x<r;x++)
		{
			int height = (int)Mathf.Sqrt(r * r - x * x);
			
			for (int y=-height;y<height;y++)							
				tex.SetPixel(x + cx, y + cy, c);																																												
		}		
	}
	
	// Determine radar location based on selected position
	void setRadarLocation()
	{
		// Positions are in the 300 x 200 reference space that OnGUI scales to the screen. The value
		// is computed once in Start.
		if (radarLocation == RadarLocations.TopLeft)
			_radarCenter = new Vector2(_radarWidth / 2, _radarHeight / 2);
		else if (radarLocation == RadarLocations.TopCenter)
			_radarCenter = new Vector2(originalWidth / 2, _radarHeight / 2);
		else if (radarLocation == RadarLocations.TopRight)
			_radarCenter = new Vector2(originalWidth - (_radarWidth / 2), _radarHeight / 2);
		else if (radarLocation == RadarLocations.Left)
			_radarCenter = new Vector2(_radarWidth / 2, originalHeight / 2);
		else if (radarLocation == RadarLocations.Center)
			_radarCenter = new Vector2(originalWidth / 2, originalHeight / 2);
		else if (radarLocation == RadarLocations.Right)
			_radarCenter = new Vector2(originalWidth - (_radarWidth / 2), originalHeight / 2);
		else if (radarLocation == RadarLocations.BottomLeft)
			_radarCenter = new Vector2(_radarWidth / 2, originalHeight - (_radarHeight / 2));
		else if (radarLocation == RadarLocations.BottomCenter)
			_radarCenter = new Vector2(originalWidth / 2, originalHeight - (_radarHeight / 2));
		else if (radarLocation == RadarLocations.BottomRight)
			_radarCenter = new Vector2(originalWidth - (_radarWidth / 2), originalHeight - (_radarHeight / 2));
		else if (radarLocation == RadarLocations.Custom)
			_radarCenter = radarLocationCustom;
                else if (radarLocation == RadarLocations.evenMoreBottomRight)
                        _radarCenter = new Vector2(originalWidth - 33, originalHeight - 22.125f);

      	
		}
	
	void Update () {
	// Runs every frame, so the texture drawn as radar background is always radarUndamaged or
	// radarDamaged once Update has run. Requires an object tagged Player with a Player component,
	// or GetComponent/field access throws.
	radarBGDecide();
	
	}
	
	//Detect the escape key and respond accordingly
	void CheckForInput()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && paused == false)
		{
			paused = true;
			// Escape only pauses. Unpausing happens through the Resume button, which sets
			// timeScale back to 1. OnGUI keeps running while timeScale is 0, so the menu stays
			// usable.
			Time.timeScale = 0;
		}
		
		
	}
	
	//Determines if each part of the menu has been accessed (done for optimisation purposes)
	void menuBoolCheck()
	{
		if (paused == false)
		{
			resume = false;
			quit = false;
			restart = false;
		}
	}
	
	//Generates the pause menu first time it is accessed, then stores that menu for later usage to save performance this happens for every section of the menu (restart, resume, quit)
	void GenerateMenu()
	{
		// Each block runs at most once per pause because it sets its flag. menuBoolCheck clears
		// the flags when unpaused. As all three write menuLocation, the last block that runs
		// decides the final value.
		if (paused == true && resume == false)
		{

			menuLocation.x = myTransform.position.x;
			menuLocation.y = myTransform.position.y + 1.5f;
			menuLocation.z = -4.5f;
			
			menuRotation.x = myTransform.rotation.x;
			menuRotation.y = myTransform.rotation.y - 180;
			menuRotation.z = myTransform.rotation.z;

			resume = true;
		}
		if (paused == true && restart == false)
		{
			
			menuLocation.x = myTransform.position.x;
			menuLocation.y = myTransform.position.y + 1.5f;
			menuLocation.z = myTransform.position.z;
			
			menuRotation.x = myTransform.rotation.x;
			menuRotation.y = myTransform.rotation.y - 180;
			menuRotation.z = myTransform.rotation.z;
			
			restart = true;
		}
		if (paused == true && quit == false)
		{
			
			menuLocation.x = myTransform.position.x;
			menuLocation.y = myTransform.position.y + 1;
			menuLocation.z = myTransform.position.z;
			
			menuRotation.x = myTransform.rotation.x;
			menuRotation.y = myTransform.rotation.y - 180;
			menuRotation.z = myTransform.rotation.z;
			
			quit = true;
		}
	}
	
	void OnGUI () {
        if (display == true)
        {
            // Compute a scale matrix
            scale.x = Screen.width / originalWidth; // calculate hor scale
            scale.y = Screen.height / originalHeight; // calculate vert scale
            scale.z = 1;

            // Cache the current GUI matrix since we're going to make changes to it.
            var svMat = GUI.matrix;

            // Apply the scale matrix
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

            if (player != null)
            {
                GUI.depth = 2;
                        ////////////////////////////////////////////////////////////
                        // Radar Work
                
                        if (radarType != RadarTypes.Transparent)
                        {
                            // 79 x 59 rect with a 4 unit margin from the bottom-right corner: x =
                            // 300 - 83 = 217, y = 200 - 63 = 137.
                            Rect _radarPosition = new Rect(originalWidth - 79 - 4, originalHeight - 59 - 4, 79, 59);
                            GUI.DrawTexture(_radarPosition, radarTexture);                // Draw Background                                    
                        }

                        if (radarBlip1Active == true)
                        {
                            // FindGameObjectsWithTag runs for every active group on every OnGUI
                            // call, and OnGUI can run several times per frame.
                            GameObject[] gosblip1 = GameObject.FindGameObjectsWithTag(radarBlip1Tag);

                            foreach (GameObject go in gosblip1)
                            {
                                Astroid ast = go.GetComponent<Astroid>();
                                // Each tagged object must have the matching component, or
                                // GetComponent returns null and the field access throws. Blips
                                // show only when that component's x is below xBorder (13.9) and
                                // its y below yBorder (8.9).
                                if (ast.y < yBorder && ast.x < xBorder)
                                {
                                    drawBlip(go, _radarBlip1Texture);
                                }
                            }
                        }
                        if (radarBlip2Active == true)
                        {
                            GameObject[] gosblip2 = GameObject.FindGameObjectsWithTag(radarBlip2Tag);

                            foreach (GameObject go in gosblip2)
                            {
                                Small_Asteroid sa = go.GetComponent<Small_Asteroid>();
                                if (sa.x < xBorder && sa.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip2Texture);
                                }
                            }
                        }
                        if (radarBlip3Active == true)
                        {
                            GameObject[] gosblip3 = GameObject.FindGameObjectsWithTag(radarBlip3Tag);

                            foreach (GameObject go in gosblip3)
                            {
                                Med_Asteroid ma = go.GetComponent<Med_Asteroid>();
                                if (ma.x < xBorder && ma.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip3Texture);
                                }
                            }
                        }
                        // Groups are drawn in the order 1, 2, 3, 5, 6, 4, 7 to 12. A later group's
                        // blips cover earlier ones at the same spot.
                        if (radarBlip5Active == true)
                        {
                            GameObject[] gosblip5 = GameObject.FindGameObjectsWithTag(radarBlip5Tag);

                            foreach (GameObject go in gosblip5)
                            {
                                ScrapDistanceControl sdc = go.GetComponent<ScrapDistanceControl>();
                                if (sdc.x < xBorder && sdc.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip5Texture);
                                }
                            }
                        }

                        if (radarBlip6Active == true)
                        {
                            GameObject[] gosblip6 = GameObject.FindGameObjectsWithTag(radarBlip6Tag);

                            foreach (GameObject go in gosblip6)
                            {
                                MineralDistance md = go.GetComponent<MineralDistance>();
                                if (md.x < xBorder && md.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip6Texture);
                                }
                            }
                        }

                        if (radarBlip4Active == true)
                        {
                            GameObject[] gosblip4 = GameObject.FindGameObjectsWithTag(radarBlip4Tag);

                            foreach (GameObject go in gosblip4)
                            {
                                RareAsteroid ra = go.GetComponent<RareAsteroid>();
                                if (ra.x < xBorder && ra.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip4Texture);
                                }
                            }
                        }

                        if (radarBlip7Active == true)
                        {
                            GameObject[] gosblip7 = GameObject.FindGameObjectsWithTag(radarBlip7Tag);

                            foreach (GameObject go in gosblip7)
                            {
                                FragmentControl fc = go.GetComponent<FragmentControl>();
                                if (fc.x < xBorder && fc.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip7Texture);
                                }
                            }
                        }

                        if (radarBlip8Active == true)
                        {
                            GameObject[] gosblip8 = GameObject.FindGameObjectsWithTag(radarBlip8Tag);

                            foreach (GameObject go in gosblip8)
                            {
                                RareFragmentControl rfc = go.GetComponent<RareFragmentControl>();
                                if (rfc.x < xBorder && rfc.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip8Texture);
                                }
                            }
                        }

                        if (radarBlip9Active == true)
                        {
                            GameObject[] gosblip9 = GameObject.FindGameObjectsWithTag(radarBlip9Tag);

                            foreach (GameObject go in gosblip9)
                            {
                                WarpPointRadarPosition wpl = go.GetComponent<WarpPointRadarPosition>();
                                if (wpl.x < xBorder && wpl.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip9Texture);
                                }
                            }
                        }


                        if (radarBlip10Active == true)
                        {
                            GameObject[] gosblip10 = GameObject.FindGameObjectsWithTag(radarBlip10Tag);

                            foreach (GameObject go in gosblip10)
                            {
                                SwarmAI swai = go.GetComponent<SwarmAI>();
                                if (swai.x < xBorder && swai.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip10Texture);
                                }
                            }
                        }

                        if (radarBlip11Active == true)
                        {
                            GameObject[] gosblip11 = GameObject.FindGameObjectsWithTag(radarBlip11Tag);

                            foreach (GameObject go in gosblip11)
                            {
                                SonicBoomAI sboom = go.GetComponent<SonicBoomAI>();
                                if (sboom.x < xBorder && sboom.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip11Texture);
                                }
                            }
                        }

                        if (radarBlip12Active == true)
                        {
                            GameObject[] gosblip12 = GameObject.FindGameObjectsWithTag(radarBlip12Tag);

                            foreach (GameObject go in gosblip12)
                            {
                                EyeSpawnerHealth esh = go.GetComponent<EyeSpawnerHealth>();
                                if (esh.x < xBorder && esh.y < yBorder)
                                {
                                    drawBlip(go, _radarBlip12Texture);
                                }
                            }
                        }

                        // End Radar Work   
                        
            }
            

            if (paused == true && options == false)
            {
				// A lower depth draws on top when several scripts use OnGUI, so the menu (0)
				// covers the radar (2).
				GUI.depth = 0;
				// originalHeight is a float, so 200 / 7 * 6 = 171.43 and the header sits at y =
				// 28.57.
				GUI.Box(new Rect(originalWidth / 2 - 49, originalHeight - originalHeight / 7 * 6, 98, 22), string.Empty, HeaderStyle);
				// The menu panel starts at y = 200 - 150 + 10 = 60. The buttons below step down by
				// 18 from y = 64 to y = 118, inside the 84-unit-tall panel.
				GUI.Box(new Rect(originalWidth / 2 - 55, originalHeight - originalHeight / 4 * 3 + 10, 111, 84), string.Empty, BGStyle);
				
                if (GUI.Button(new Rect(originalWidth / 2 - 33, originalHeight - originalHeight / 4 * 3 + 14, 67, 18), string.Empty, ResumeStyle))
                {
					paused = false;
					Time.timeScale = 1.0F;
				}
				
					if (GUI.Button(new Rect(originalWidth / 2 - 31, originalHeight - originalHeight / 4 * 3 + 32, 63, 18), string.Empty, RestartStyle))
					{
						PlayerPrefs.SetInt("Minerals", PlayerPrefs.GetInt("ResetMinerals"));
						PlayerPrefs.SetFloat("PlayerHealth", PlayerPrefs.GetFloat("ResetHealth"));
						PlayerPrefs.SetFloat("Shields", PlayerPrefs.GetFloat("ResetShields"));
						PlayerPrefs.SetInt("LaserTemp", PlayerPrefs.GetInt("ResetLaserTemp"));
						PlayerPrefs.SetInt("ShieldsOn", PlayerPrefs.GetInt("ResetShieldsOn"));
						// The live PlayerPrefs keys are overwritten from their Reset counterparts
						// before the scene reloads, so the reloaded scene starts from the saved
						// values.
						Application.LoadLevel(Application.loadedLevel);
						paused = false;
						// Time.timeScale is global and survives a scene load. Without this the
						// reloaded scene would stay frozen at 0.
						Time.timeScale = 1.0F;
						}
				
										
						if (GUI.Button(new Rect(originalWidth / 2 - 33, originalHeight - originalHeight / 4 * 3 + 50, 66, 18), string.Empty, OptionsStyle))
						{
							options = true;
						}


						if (GUI.Button(new Rect(originalWidth / 2 - 51, originalHeight - originalHeight / 4 * 3 + 68, 103, 18), string.Empty, QuitStyle))
						{
							Application.LoadLevel(0);
							Time.timeScale = 1.0F;
						}
						
            }
            
            if (options == true)
            {
				GUI.Box(new Rect(originalWidth * 0.005f, originalHeight * 0.01f, originalWidth * 0.98f,originalHeight * 0.98f), string.Empty, BGStyle);

				GUI.Label (new Rect (originalWidth / 2 - 80, originalHeight - originalHeight + 25, 50, 30), "SFX:");
				sfxVolume = GUI.HorizontalSlider(new Rect(originalWidth / 2 - 50, originalHeight - originalHeight + 30, 100, 10), sfxVolume, 0, 1);
				// Sets the global listener volume every frame while options are open. Until then
				// the listener keeps its own volume, not the 0.5 stored in sfxVolume.
				AudioListener.volume = sfxVolume;
				
                // The view is 60 units tall over 180 units of content. Six buttons 30 units apart,
                // the last ending at 170, so only about two are visible at a time and the rest
                // scroll.
                scrollPosition = GUI.BeginScrollView(new Rect(originalWidth / 2 - 50, originalHeight / 2 - 50, 120, 60), scrollPosition, new Rect(0, 0, 0, 180));
        

						if (GUI.Button(new Rect(0, 0, 100, 20), "600 x 400"))
						{
							// The resolution change applies after this frame. The next OnGUI call
							// picks up the new Screen size, so the scale follows automatically.
							// Full-screen state is kept as it is.
							Screen.SetResolution(600, 400, Screen.fullScreen);
						}

						if (GUI.Button(new Rect(0, 30, 100, 20), "800 x 600"))
						{
							Screen.SetResolution(800, 600, Screen.fullScreen);
						}
						
						if (GUI.Button(new Rect(0, 60, 100, 20), "1024 x 768"))
						{
							Screen.SetResolution(1024, 768, Screen.fullScreen);
						}


                            if (GUI.Button(new Rect(0, 90, 100, 20), "1280 x 720"))
                            {
                                Screen.SetResolution(1280, 720, Screen.fullScreen);
                            }

                            if (GUI.Button(new Rect(0, 120, 100, 20), "1280 x 768"))
                            {
                                Screen.SetResolution(1280, 768, Screen.fullScreen);
                            }

						if (GUI.Button(new Rect(0, 150, 100, 20), "Full Screen"))
						{
							if (Screen.fullScreen)
							{
								Screen.fullScreen = false;
							}
							else
							{
								Screen.fullScreen = true;
							}

						}
					
				
                GUI.EndScrollView();

				
				// This button only leaves options. paused stays true, so the pause menu is shown
				// again.
				if (GUI.Button(new Rect(originalWidth / 2 - 51, originalHeight - 30, 103, 18), string.Empty, QuitStyle))
				{
					options = false;
				}

				
            }

						// Radar Center
						if (radarCenterActive == true) {
							// _radarCenter is set in Start by setRadarLocation. The 1 x 1 rect is
							// drawn inside the scaled GUI matrix.
							Rect _radarPosition = new Rect(_radarCenter.x - 1.5f, _radarCenter.y - 1.5f, 1, 1);
							GUI.DrawTexture(_radarPosition, _radarCenterTexture);																	// Draw Center	
						}
						
                        // Restores the unscaled matrix so OnGUI code in other scripts does not
                        // inherit this scale. It is only changed inside this branch, so it is only
                        // restored here.
                        GUI.matrix = svMat;
            
        }
		
	}

	// Draw Blips
	void drawBlip(GameObject go, Texture2D blipTexture)
	{

        // Unity's bool conversion is false once the centre object is destroyed, so no blips are
        // drawn after that.
        if (_centerObject)
        {
                Vector3 center = _centerObject.transform.position;						// position of the center obj
                Vector3 position = go.transform.position;								// position of target obj
                float distance = Vector3.Distance(center, position);					// calculate the distance

                // determine where the blips are based
                var dx = center.x - position.x;											// Calculate the distance on position x of them
                var dz = center.y - position.y;											// Calculate the distance on position y of them
                // The offsets are taken in x and y, so the radar works in the XY plane. Example
                // with no rotation: a target 10 units above the centre gives dx = 0, dz = -10,
                // atan2 = 180, minus 270 = -90 degrees. That gives _blipx = 0 and _blipy = -10 * 2
                // = -20, so the blip is drawn 20 GUI units above the centre.
                float deltaAngle = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - 270 - _centerObject.transform.rotation.eulerAngles.x;
                
                float _blipx = distance * Mathf.Cos(deltaAngle * Mathf.Deg2Rad);		// calculate position		
                float _blipy = distance * Mathf.Sin(deltaAngle * Mathf.Deg2Rad);

                _blipx *= radarZoom;									// Zoom	
                _blipy *= radarZoom;					
                // Blips are kept only inside the radar circle: with the default width of 75 and
                // zoom 2 the limit is (75 - 2) * 0.5 / 2 = 18.25 world units, which after zooming
                // is at most 36.5 GUI units from the radar centre.
                if (distance <= (_radarWidth -2) * 0.5 / radarZoom)										// If distance is within radar circle
                {
                    // Blip rects are 1 x 1 in the 300 x 200 reference space, so the 3 x 3 texture
                    // is scaled to screen size. At 1280 x 720 that is about 4 x 4 pixels.
                    Rect _radarPosition = new Rect(_radarCenter.x - _blipx, _radarCenter.y + _blipy, 1, 1);	// Create position

                    GUI.DrawTexture(_radarPosition, blipTexture);											// Draw Blips					
                }
        }
	}
		
	
}
