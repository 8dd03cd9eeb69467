/// <summary>
/// Pulses an object's scale along a sine wave around its starting size. Objects named "Beer" also
/// spin a degrees per frame on y and z. "Heart" objects grow by 0.1 to 0.3 at Start and are
/// destroyed once any camera sees them. divideAndExplosive turns this off and restores
/// originalScale when the object is cut.
/// </summary>
[System.Serializable]
public class individualRotate : UnityEngine.MonoBehaviour
{
    public int a;
    public int speed;
    public float scaleEffect;
    public float effectCounter;
    public UnityEngine.Vector3 originalScale;
    public UnityEngine.Transform trans;
    public bool canRotate;
    public void Start()
    {
        trans = transform;
        // Range(-2, 2) gives -2 to 1, with 0 replaced by 1, and the result is multiplied by speed.
        a = UnityEngine.Random.Range(-2, 2);
        if (a == 0)
        a = 1;
        a = a * speed;
        float extraScale = UnityEngine.Random.Range(0.1f, 0.3f);
        if (gameObject.name.Contains("Heart"))
        trans.localScale = trans.localScale + new UnityEngine.Vector3(extraScale, extraScale, extraScale);
        originalScale = trans.localScale;
        if (gameObject.name.Contains("Beer"))
        canRotate = true;
    }
    public void Update()
    {
        // Scale swings by up to ±0.2, and effectCounter sets how far the phase advances each
        // frame.
        float pulse = UnityEngine.Mathf.Sin(scaleEffect) / 5;
        trans.localScale = originalScale + new UnityEngine.Vector3(pulse, pulse, pulse);
        scaleEffect = scaleEffect + effectCounter;
        if (canRotate)
        trans.Rotate(0, a, a);
    }
    public void OnBecameVisible()
    {
        if (gameObject.name.Contains("Heart"))
        UnityEngine.Object.Destroy(gameObject);
    }
}
