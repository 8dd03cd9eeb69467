/// <summary>
/// Animates a short-lived effect. It gets a random colour and a 0 to 9 degree tilt, then rises at
/// speed × 2000 units per second. Each frame it loses speed/3 alpha and shrinks by speed on x and
/// y. It is destroyed when alpha runs out or after one second, whichever comes first.
/// </summary>
[System.Serializable]
public class moveUpwards : UnityEngine.MonoBehaviour
{
    public float speed;
    public moveUpwards()
    {
        speed = 0.1f;
    }
    public void Start()
    {
        UnityEngine.Object.Destroy(gameObject, 1);
        renderer.material.color = new UnityEngine.Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
        transform.Rotate(0, 0, UnityEngine.Random.Range(0, 10));
    }
    public void Update()
    {
        transform.Translate(UnityEngine.Vector3.up * speed * UnityEngine.Time.deltaTime * 1000 * 2);
        UnityEngine.Color color = renderer.material.color;
        // The fade is per frame rather than per second. With speed 0.1 and the opaque random
        // colour, alpha reaches zero after about 30 frames.
        color.a = color.a - speed / 3;
        renderer.material.color = color;
        UnityEngine.Vector3 widthScale = transform.localScale;
        widthScale.x = widthScale.x - speed;
        transform.localScale = widthScale;
        UnityEngine.Vector3 heightScale = transform.localScale;
        heightScale.y = heightScale.y - speed;
        transform.localScale = heightScale;
        if (!(renderer.material.color.a > 0))
        UnityEngine.Object.Destroy(gameObject);
    }
}
