/// <summary>
/// Turns the assigned bloom effect on only for screens wider than 800 pixels.
/// </summary>
[System.Serializable]
public class disableBloom : UnityEngine.MonoBehaviour
{
    public BloomAndLensFlares bloom;
    public void Start()
    {
        if (UnityEngine.Screen.width > 800)
        bloom.enabled = true;
        else
        bloom.enabled = false;
    }
}
