/// <summary>
/// Draws a 200 by 40 "More Games" button whose left edge is 400 pixels from the right and 120 from
/// the bottom; it opens a store page.
/// </summary>
[System.Serializable]
public class moreGamesButton : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin skin;
    public void OnGUI()
    {
        UnityEngine.GUI.skin = skin;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 400, UnityEngine.Screen.height - 120, 200, 40), "More Games"))
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=torvaNia");
    }
}
