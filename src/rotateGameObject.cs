/// <summary>
/// Rotates by axis × speed degrees per second, independent of frame rate.
/// </summary>
[System.Serializable]
public class rotateGameObject : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 axis;
    public int speed;
    public void Update()
    {
        transform.Rotate(axis * speed * UnityEngine.Time.deltaTime);
    }
}
