/// <summary>
/// Gives this object's material one texture, picked at random from TexArray, when it starts.
/// </summary>
[System.Serializable]
public class randomTextureChanger : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture[] TexArray;
    public void Start()
    {
        renderer.material.mainTexture = TexArray[UnityEngine.Random.Range(0, TexArray.Length)];
    }
}
