using UnityEngine;

// This class just stores the Readme data

public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    /// <summary>
    /// Marked serializable so Unity saves each section inside the asset.
    /// </summary>
    [System.Serializable]

    public class Section
    {
        public string heading, text, linkText, url;
    }
}
