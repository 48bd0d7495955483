using UnityEngine;

/// <summary>
/// Game over screen: plays looping music, draws its own cursor and a quit button that loads the
/// first scene.
/// </summary>
public class EndGameTemp : MonoBehaviour
{
    public Texture2D GameOver;
    public GUIStyle QuitStyle;
    public Texture2D cursor;
    Vector3 scale;

    public AudioClip music;
    float volume;
    AudioSource MenuSoundSource;

    int cursorSizeX = 9;
    int cursorSizeY = 9;

    float originalWidth = 300f;
    float originalHeight = 200f;

    // Use this for initialization
    void Start()
    {
        Cursor.visible = false;

        // With no volume ever saved the music plays at the menu's default of 0.5.
        volume = PlayerPrefs.GetFloat("Volume", .5f);

        playMusic();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void playMusic()
    {

        // A new source is added each time this runs, so calling it twice would play the music
        // twice.
        MenuSoundSource = gameObject.AddComponent<AudioSource>();//add a new component of type audio source to a variable we can use

        MenuSoundSource.volume = volume;

        MenuSoundSource.loop = true;

        MenuSoundSource.clip = music;

        MenuSoundSource.Play();
    }

    void OnGUI()
    {
        GUI.depth = 0;

        // Scales a 300 by 200 layout to the real screen, so all rectangles below are in that
        // virtual space.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        // The matrix is restored at the end so later GUI drawing is not scaled.
        Matrix4x4 backupMatrix = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        Vector2 mousePos = Event.current.mousePosition;

        // Here the cursor is drawn at 9 by 9 virtual units, which the matrix then stretches with
        // the screen.
        GUI.DrawTexture((new Rect(mousePos.x - cursorSizeX, Event.current.mousePosition.y - cursorSizeY, cursorSizeX, cursorSizeY)), cursor);

        // 300 / 1.5 is 200, so the image starts at x 125 in the 300 wide layout.
        GUI.DrawTexture(new Rect((originalWidth / 1.5f) - 75, 50, 56, 28), GameOver);

        if (GUI.Button(new Rect((originalWidth / 1.5f) - 95, 120, 103, 18), string.Empty, QuitStyle))
        {
            // Scene index 0 is the first scene in the build list.
            Application.LoadLevel(0);
        }

        GUI.matrix = backupMatrix;
    }
}
