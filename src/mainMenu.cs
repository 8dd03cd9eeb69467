/// <summary>
/// Draws the title screen. Its two buttons sit at screen width and height divided by adjust[0] and
/// adjust[1]. Play changes its label to "Loading..." and loads the "Menu" level half a second
/// later. More Games opens a store page, and holding Escape quits.
/// </summary>
[System.Serializable]
public class mainMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin skin;
    public float[] adjust;
    public string loading;
    public string urlString;
    public mainMenu()
    {
        loading = "Play Game";
        urlString = "https://play.google.com/store/apps/developer?id=torvaNia";
    }
    public void OnGUI()
    {
        UnityEngine.GUI.skin = skin;
        // adjust needs two entries; on a 1280-wide screen with adjust[0] of 4, the buttons start
        // 320 pixels from the left.
        int left = (int)(UnityEngine.Screen.width / adjust[0]);
        int top = (int)(UnityEngine.Screen.height / adjust[1]);
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(left, top, 220, 60), loading))
        {
            loading = "Loading...";
            Invoke("loadlevel", 0.5f);
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(left, top + 60, 250, 60), "More Games"))
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=torvaNia");
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
        UnityEngine.Application.Quit();
    }
    public void loadlevel()
    {
        UnityEngine.Application.LoadLevel("Menu");
    }
}
