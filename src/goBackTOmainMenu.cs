/// <summary>
/// Draws a Back button in the bottom-right corner and loads the "Tittle" scene when it is clicked
/// or while Escape is held.
/// </summary>
[System.Serializable]
public class goBackTOmainMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin skin;
    public void OnGUI()
    {
        UnityEngine.GUI.skin = skin;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 140, UnityEngine.Screen.height - 80, 140, 60), "Back"))
        UnityEngine.Application.LoadLevel("Tittle");
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
        UnityEngine.Application.LoadLevel("Tittle");
    }
}
