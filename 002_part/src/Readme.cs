using System;
using UnityEngine;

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

    [Serializable]
    public class Section
    {
        public string heading;
        public string text;
        public string linkText;
        public string url;
    }
}
