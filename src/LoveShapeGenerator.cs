/// <summary>
/// Spawns a random prefab from LoveShapes at this object's position on a repeating timer, tilting
/// each one by a small random angle. Spawning stops once GameController.missCount reaches 3.
/// </summary>
[System.Serializable]
public class LoveShapeGenerator : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] LoveShapes;
    public float startTime;
    public float interval;
    public float random;
    public UnityEngine.Quaternion originalRotation;
    public UnityEngine.Transform thisTransform;
    public UnityEngine.GameObject love;
    public void Start()
    {
        InvokeRepeating("genLoveShapes", startTime, interval);
        thisTransform = transform;
        originalRotation = thisTransform.rotation;
    }
    public void genLoveShapes()
    {
        if (GameController.missCount >= 3)
        return ;
        // The integer overload excludes its upper bound, so the tilt is a whole number from -8 to
        // 7.
        random = UnityEngine.Random.Range(-8, 8);
        thisTransform.Rotate(0, 0, random);
        love = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(LoveShapes[UnityEngine.Random.Range(0, LoveShapes.Length)], transform.position, transform.rotation);
        love.transform.Rotate(0, random, 0);
        UnityEngine.Object.Destroy(love, 10);
        // Undoing the tilt keeps the spawner's rotation from drifting. For example, a roll of 5
        // turns it 5 degrees, the spawn copies that rotation, and -5 restores it.
        thisTransform.Rotate(0, 0, -random);
    }
}
