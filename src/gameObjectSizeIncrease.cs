/// <summary>
/// Grows the object each frame from the inspector's starting scale toward its scene scale, while
/// easing its rotation back to zero.
/// </summary>
[System.Serializable]
public class gameObjectSizeIncrease : UnityEngine.MonoBehaviour
{
    public float scale;
    public float speed;
    private float originalScale;
    public void Start()
    {
        originalScale = transform.localScale.x;
    }
    public void Update()
    {
        // Growth is proportional to the current scale, so it is exponential, and a scale of 0
        // never grows.
        scale = scale + speed * UnityEngine.Time.deltaTime * scale;
        if (!(scale >= originalScale))
        transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
        transform.rotation = UnityEngine.Quaternion.RotateTowards(transform.rotation, UnityEngine.Quaternion.Euler(0, 0, 0), 5);
    }
}
