// Stand-in for NGUI's UILabel (the label of the NGUI interface kit), not NGUI: it holds the text that src/ sets.
public class UILabel : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// A plain field here. In NGUI, setting text also redraws the label.
    /// </summary>
    public string text;
}
