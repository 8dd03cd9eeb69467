/// <summary>
/// Runs the slicing game. Each frame it turns up to two touches into camera rays and moves the
/// matching pointer transforms to the hit points. It then passes each touch to isLove, which scores
/// and splits any object tagged "cutble". The static missCount, raised by divideAndExplosive,
/// drives the miss texture, shakes and sound. A third miss, a bomb hit, Escape outside the "Menu"
/// level or the pause button each set isPause, pull gravity down to -8000 and schedule retryMenu.
/// Because each path checks isPause first, the ending runs once.
/// </summary>
[System.Serializable]
public class GameController : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] pointers;
    public bool isMenuLevel;
    public UnityEngine.Camera cam;
    public float buttonPressedTime;
    public UnityEngine.TrailRenderer trail;
    public bool isPause;
    public UnityEngine.GameObject light;
    public int lastMissCount;
    public UnityEngine.Material missMaterial;
    public UnityEngine.Texture[] missTex;
    public UnityEngine.GameObject missDisplayerObject;
    public UnityEngine.AudioSource audioMiss;
    public int scoreCounter;
    public UnityEngine.GameObject[] splashEffect;
    public UILabel score;
    public UnityEngine.GUIText scoreStatic;
    public UnityEngine.GameObject displayText;
    public static int missCount;
    public UnityEngine.GameObject retryMenuObjectEasy;
    public UnityEngine.GameObject retryMenuObjectHard;
    public UnityEngine.GUISkin skin;
    public UnityEngine.Texture pauseTexure;
    /// <summary>
    /// Resets the physics and timing for the level. missCount is static and so outlives a level
    /// load, which is why it is set back to 0 here before the first miss texture is shown.
    /// </summary>
    public void Start()
    {
        UnityEngine.Vector3 gravity = UnityEngine.Physics.gravity;
        gravity.y = -30.41f;
        UnityEngine.Physics.gravity = gravity;
        // Any level whose name contains "Menu" counts as a menu, and isLove then returns before
        // nudging the splash.
        if (UnityEngine.Application.loadedLevelName.Contains("Menu"))
        isMenuLevel = true;
        UnityEngine.Time.timeScale = 2f;
        missCount = 0;
        // missTex needs at least four entries, since Update reads indexes up to 3.
        missMaterial.mainTexture = missTex[missCount];
    }
    public void Update()
    {
        // divideAndExplosive stops counting at 3, so this block runs once each for the counts 1, 2
        // and 3, and the < 4 bound keeps missTex in range.
        if (lastMissCount != missCount && missCount < 4)
        {
            missMaterial.mainTexture = missTex[missCount];
            lastMissCount = missCount;
            shakeGameObjectPosition shake = missDisplayerObject.AddComponent<shakeGameObjectPosition>();
            shake.timeOut = 0.3f;
            shake.shakeAmount = 2f;
            // The camera gets the component's default shake (0.4 for 2 seconds), while the miss
            // display gets a short, strong one.
            cam.gameObject.AddComponent<shakeGameObjectPosition>();
            audioMiss.Play();
        }
        // The extreme gravity pulls every falling rigidbody down at once when the run ends.
        if (missCount >= 3 && !isPause)
        {
            isPause = true;
            UnityEngine.Vector3 gravity = UnityEngine.Physics.gravity;
            gravity.y = -8000f;
            UnityEngine.Physics.gravity = gravity;
            Invoke("retryMenu", 0);
        }
        // Only the first two touches move pointers, so pointers needs two entries, and any further
        // touches loop without effect.
        if (UnityEngine.Input.touchCount > 0)
        {
            for (int touchIndex = 0; touchIndex < UnityEngine.Input.touchCount; touchIndex++)
            {
                if (touchIndex == 0)
                {
                    pointers[0].position = MousePoint(UnityEngine.Input.touches[0].position);
                    // isLove casts its own ray from the same screen point, and its returned vector
                    // is ignored.
                    isLove(UnityEngine.Input.touches[0].position);
                    UnityEngine.Vector3 position = pointers[0].position;
                    // The pointer is pinned to z -78.8 whatever depth the ray hit.
                    position.z = -78.8f;
                    pointers[0].position = position;
                }
                else
                {
                    if (touchIndex == 1)
                    {
                        pointers[1].position = MousePoint(UnityEngine.Input.touches[1].position);
                        isLove(UnityEngine.Input.touches[1].position);
                        UnityEngine.Vector3 position = pointers[1].position;
                        position.z = -78.8f;
                        pointers[1].position = position;
                    }
                }
            }
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape) && !isPause)
        {
            // Only the level named exactly "Menu" sends Escape back to build index 0; every other
            // level pauses into the retry menu.
            if (UnityEngine.Application.loadedLevelName == "Menu")
            {
                UnityEngine.Application.LoadLevel(0);
            }
            else
            {
                UnityEngine.Vector3 gravity = UnityEngine.Physics.gravity;
                gravity.y = -8000f;
                UnityEngine.Physics.gravity = gravity;
                Invoke("retryMenu", 0);
                isPause = true;
            }
        }
    }
    public UnityEngine.Vector3 MousePoint(UnityEngine.Vector3 mousePos)
    {
        UnityEngine.Ray ray = cam.ScreenPointToRay(mousePos);
        UnityEngine.RaycastHit hit;
        UnityEngine.Physics.Raycast(ray, out hit, 1000);
        return hit.point;
    }
    /// <summary>
    /// A hit on a "cutble" collider is retagged "Finish" so it cannot score twice, then split
    /// through its divideAndExplosive. A name containing "love" spawns splashEffect[0]. A name
    /// containing "bomb" destroys the object instead. Unless already paused, a bomb also ends the
    /// run with splashEffect[5], a camera shake, a saved score and retryMenu after 3 seconds. Every
    /// path returns a default vector.
    /// </summary>
    public UnityEngine.Vector3 isLove(UnityEngine.Vector3 mousePos)
    {
        UnityEngine.Vector3 empty = default(UnityEngine.Vector3);
        UnityEngine.Ray ray = cam.ScreenPointToRay(mousePos);
        UnityEngine.RaycastHit hit;
        if (UnityEngine.Physics.Raycast(ray, out hit, 1000) && hit.collider.tag == "cutble")
        {
            hit.collider.tag = "Finish";
            string hitName = hit.collider.gameObject.name;
            UnityEngine.GameObject splash = null;
            if (hitName.Contains("love"))
            splash = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(splashEffect[0], hit.point, UnityEngine.Quaternion.identity);
            else
            {
                if (hitName.Contains("bomb"))
                {
                    UnityEngine.Object.Destroy(hit.collider.gameObject);
                    if (!isPause)
                    {
                        splash = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(splashEffect[5], hit.point, UnityEngine.Quaternion.identity);
                        UnityEngine.Vector3 gravity = UnityEngine.Physics.gravity;
                        gravity.y = -8000f;
                        UnityEngine.Physics.gravity = gravity;
                        cam.gameObject.AddComponent<shakeGameObjectPosition>();
                        // The shown score text is saved under the current level's name.
                        UnityEngine.PlayerPrefs.SetString(UnityEngine.Application.loadedLevelName, score.text);
                        Invoke("retryMenu", 3);
                        isPause = true;
                    }
                    return empty;
                }
            }
            // Once paused, a cut no longer adds a point, but the split, shake and sound below
            // still happen.
            if (!isPause)
            {
                scoreCounter = scoreCounter + 1;
                if (score != null)
                score.text = "Points: " + scoreCounter;
            }
            if (score != null)
            {
                shakeGameObjectPosition scoreShake = score.gameObject.AddComponent<shakeGameObjectPosition>();
                scoreShake.timeOut = 0.3f;
                scoreShake.shakeAmount = 0.001f;
            }
            divideAndExplosive divider = hit.collider.gameObject.GetComponent<divideAndExplosive>();
            // The collider goes a second after the cut, while divide removes the whole object
            // after 20 seconds.
            UnityEngine.Object.Destroy(hit.collider, 1);
            divider.divide();
            audio.Play();
            if (isMenuLevel)
            return empty;
            // Menu levels and objects named with "Button" return before the splash is pushed 100
            // units along its local z.
            if (hitName.Contains("Button"))
            return empty;
            if (splash != null)
            splash.transform.Translate(0, 0, 100);
        }
        return empty;
    }
    /// <summary>
    /// Saves the level name under "NivelJugado", then spawns the easy retry menu only for
    /// "easyLove" and the hard one for any other level. Unlike isLove, this writes to score without
    /// a null check.
    /// </summary>
    public void retryMenu()
    {
        UnityEngine.PlayerPrefs.SetString("NivelJugado", UnityEngine.Application.loadedLevelName);
        if (UnityEngine.Application.loadedLevelName.CompareTo("easyLove") == 0)
        UnityEngine.Object.Instantiate(retryMenuObjectEasy);
        else
        UnityEngine.Object.Instantiate(retryMenuObjectHard);
        score.text = "  Points :: " + scoreCounter;
    }
    /// <summary>
    /// On non-menu levels, draws a 70-pixel pause button near the bottom-left corner; pressing it
    /// ends the run the same way Escape does.
    /// </summary>
    public void OnGUI()
    {
        UnityEngine.GUI.skin = skin;
        if (UnityEngine.Application.loadedLevelName.Contains("Menu"))
        return ;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, UnityEngine.Screen.height - 80, 70, 70), pauseTexure) && !isPause)
        {
            UnityEngine.Vector3 gravity = UnityEngine.Physics.gravity;
            gravity.y = -8000f;
            UnityEngine.Physics.gravity = gravity;
            Invoke("retryMenu", 0);
            isPause = true;
        }
    }
}
