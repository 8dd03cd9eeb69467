/// <summary>
/// At Start, sets the GUITexture's pixel inset to the screen's width and height while keeping its x
/// and y offset, then removes this component.
/// </summary>
[System.Serializable]
public class setGuiTextureToFullScreen : UnityEngine.MonoBehaviour
{
    public void Start()
    {
        UnityEngine.Rect widthInset = guiTexture.pixelInset;
        widthInset.width = UnityEngine.Screen.width;
        guiTexture.pixelInset = widthInset;
        UnityEngine.Rect heightInset = guiTexture.pixelInset;
        heightInset.height = UnityEngine.Screen.height;
        guiTexture.pixelInset = heightInset;
        UnityEngine.Object.Destroy(this);
    }
}
