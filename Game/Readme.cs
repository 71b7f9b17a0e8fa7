using UnityEngine;

// This class just stores the Readme data

/// <summary>
/// Asset holding the title, icon and text sections of the project readme.
/// </summary>
public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    /// <summary>
    /// Flag stored with the asset alongside its readme sections.
    /// </summary>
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
