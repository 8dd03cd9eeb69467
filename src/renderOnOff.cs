/// <summary>
/// Flickers the attached GUIText each frame, showing "Slice to Begin" when a roll of 0 to 9 exceeds
/// 5, in about 40% of frames.
/// </summary>
[System.Serializable]
public class renderOnOff : UnityEngine.MonoBehaviour
{
    public float on;
    public void Update()
    {
        if (UnityEngine.Random.Range(0, 10) > 5)
        guiText.text = "Slice to Begin";
        else
        guiText.text = string.Empty;
    }
}
