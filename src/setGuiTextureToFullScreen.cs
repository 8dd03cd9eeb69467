[System.Serializable]
public class setGuiTextureToFullScreen : UnityEngine.MonoBehaviour
{
    public void Start()
    {
        int screenWidth = UnityEngine.Screen.width;
        UnityEngine.Rect widthInset = guiTexture.pixelInset;
        widthInset.width = screenWidth;
        guiTexture.pixelInset = widthInset;
        int screenHeight = UnityEngine.Screen.height;
        UnityEngine.Rect heightInset = guiTexture.pixelInset;
        heightInset.height = screenHeight;
        guiTexture.pixelInset = heightInset;
        UnityEngine.Object.Destroy(this);
    }
}
