/// <summary>
/// Makes a sliceable object act as a level selector. Ten times a second, Updates checks the
/// divideAndExplosive on the same object. Once a cut object's fallSpeed passes -3, the main camera
/// moves to x 480. The level named "pause" only resets time scale to 2; any other levelName is
/// loaded. justOnce limits this to one trigger.
/// </summary>
[System.Serializable]
public class loadLevel : UnityEngine.MonoBehaviour
{
    public string levelName;
    public divideAndExplosive divideScript;
    public UnityEngine.Transform trans;
    public bool justOnce;
    public loadLevel()
    {
        levelName = "easy";
    }
    public void Start()
    {
        if (divideScript == null)
        divideScript = gameObject.GetComponent<divideAndExplosive>();
        InvokeRepeating("Updates", 0.1f, 0.1f);
        trans = transform;
        // The int range times 10 gives a start angle from 0 to 3590 degrees, in steps of 10.
        trans.Rotate(0, UnityEngine.Random.Range(0, 360) * 10, 0);
    }
    public void Updates()
    {
        // fallSpeed only falls after divide, by 0.05 per frame, so starting from 0 this fires
        // about 61 frames after the cut.
        if (!(divideScript.fallSpeed >= -3) && !justOnce)
        {
            UnityEngine.Vector3 cameraPosition = UnityEngine.Camera.main.gameObject.transform.position;
            cameraPosition.x = 480f;
            UnityEngine.Camera.main.gameObject.transform.position = cameraPosition;
            if (levelName == "pause")
            UnityEngine.Time.timeScale = 2f;
            else
            UnityEngine.Application.LoadLevel(levelName);
            justOnce = true;
            UnityEngine.Debug.Log("ESTA ENTRANDO ACA " + levelName);
        }
    }
    public void Update()
    {
        trans.Rotate(0, 100 * UnityEngine.Time.deltaTime, 0);
    }
}
