// Stand-in for the web-view plugin: a page shown over the game (here nothing is drawn); it keeps whether it shows and may open.
using UnityEngine;

public class WebView : MonoBehaviour
{
    /// <summary>Whether the page may be opened again.</summary>
    public bool canOpen = true;
    public bool visible;

    public void SetVisibility(bool show) { visible = show; }
}
