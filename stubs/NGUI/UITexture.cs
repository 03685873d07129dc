// Stands in for NGUI's UITexture.
using UnityEngine;

public class UITexture : UIWidget
{
    /// <summary>
    /// Ignored here; NGUI keeps and draws the texture.
    /// </summary>
    public Texture mainTexture { set { } }
}
