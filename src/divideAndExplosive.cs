/// <summary>
/// Drives one sliceable object that has two parts, a1 and b1, whose colliders are removed at Start.
/// If it leaves the screen before being cut, it adds a miss to GameController.missCount, up to 3.
/// After GameController calls divide, Update stops the individualRotate pulse. Each frame it then
/// drops the object faster while moving the parts apart and spinning them by a.
/// </summary>
[System.Serializable]
public class divideAndExplosive : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject a1;
    public UnityEngine.GameObject b1;
    public individualRotate inr;
    public int a;
    public int speed;
    public float fallSpeed;
    public UnityEngine.Transform trans;
    public bool isDown;
    public UnityEngine.Transform a1Transform;
    public UnityEngine.Transform b1Transform;
    public UnityEngine.Vector3 originalScale;
    public divideAndExplosive()
    {
        speed = 2;
    }
    public void Start()
    {
        UnityEngine.Object.Destroy(a1.collider);
        UnityEngine.Object.Destroy(b1.collider);
        trans = transform;
        originalScale = inr.transform.localScale;
        inr.enabled = true;
        // Only objects named with "love" take the random colour, and both parts get the same one.
        UnityEngine.Color color = new UnityEngine.Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
        if (gameObject.name.Contains("love"))
        {
            a1.renderer.material.color = color;
            b1.renderer.material.color = color;
        }
        a1Transform = a1.transform;
        b1Transform = b1.transform;
    }
    /// <summary>
    /// isDown keeps an object that was cut from counting as a miss when it leaves view.
    /// </summary>
    public void OnBecameInvisible()
    {
        if (!isDown && GameController.missCount < 3)
        GameController.missCount = GameController.missCount + 1;
        UnityEngine.Object.Destroy(gameObject);
    }
    public void divide()
    {
        UnityEngine.Object.Destroy(gameObject, 20);
        UnityEngine.Object.Destroy(rigidbody);
        inr.transform.localScale = originalScale;
        inr.enabled = false;
        isDown = true;
        // The int Range(-2, 2) yields -2 to 1, and 0 becomes 1. With speed 2, the parts then spin
        // -4, -2 or 2 degrees per frame.
        a = UnityEngine.Random.Range(-2, 2);
        if (a == 0)
        a = 1;
        a = a * speed;
    }
    public void Update()
    {
        if (isDown)
        {
            if (inr.enabled)
            inr.transform.localScale = originalScale;
            inr.enabled = false;
            // fallSpeed drops 0.05 per frame, so from 0 it reaches -3 after 60 frames; loadLevel
            // watches for that value.
            fallSpeed = fallSpeed - 0.05f;
            trans.Translate(0, fallSpeed * UnityEngine.Time.deltaTime, 0);
            trans.rotation = UnityEngine.Quaternion.identity;
            a1Transform.Translate(UnityEngine.Vector3.right * -1);
            b1Transform.Translate(transform.up);
            a1Transform.Rotate(a, 0, 0);
            b1Transform.Rotate(a, 0, 0);
        }
    }
}
