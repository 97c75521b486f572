using System;
using UnityEngine;

/// <summary>
/// One promoted game shown in the more-games panel.
/// </summary>
[Serializable]
public class XPDataInfo
{
    /// <summary>
    /// Renaming these fields loses values already set in the inspector.
    /// </summary>
    public string title;
    public string marketLink;
    public Texture2D iconTexure;
}
