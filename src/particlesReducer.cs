/// <summary>
/// Gives the object a random roll, then shrinks it linearly from its scene scale by speed units per
/// second.
/// </summary>
[System.Serializable]
public class particlesReducer : UnityEngine.MonoBehaviour
{
    public float scale;
    public float speed;
    public void Start()
    {
        scale = transform.localScale.x;
        float angle = UnityEngine.Random.Range(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360));
        transform.Rotate(0, 0, angle);
    }
    public void Update()
    {
        // Scale is written only while it is positive, so the object never takes a negative size.
        if (!(scale <= 0))
        transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
        scale = scale - speed * UnityEngine.Time.deltaTime;
    }
}
