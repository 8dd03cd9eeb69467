/// <summary>
/// Shows a random splash texture, fades its tint alpha from 1 by a quarter per second, and destroys
/// the object after 6 seconds.
/// </summary>
[System.Serializable]
public class splashTextureChange : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture[] textures;
    public UnityEngine.Color color;
    public float i;
    public splashTextureChange()
    {
        i = 1;
    }
    public void Start()
    {
        UnityEngine.Object.Destroy(gameObject, 6);
        renderer.material.mainTexture = textures[UnityEngine.Random.Range(0, textures.Length)];
        color = renderer.material.GetColor("_TintColor");
    }
    public void Update()
    {
        // Alpha reaches 0 at 4 seconds and keeps falling below zero until the destroy at 6
        // seconds.
        i = i - UnityEngine.Time.deltaTime / 4;
        color.a = i;
        renderer.material.SetColor("_TintColor", color);
    }
}
