// Stand-in for NGUI's UISprite: keeps atlas, sprite name and fill amount; MakePixelPerfect takes the sprite's size from the atlas.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    [SerializeField] float mFillAmount = 1f;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
        if (sp == null) return;
        // NGUI keeps pixel-perfect sizes even.
        width = sp.width + (sp.width & 1);
        height = sp.height + (sp.height & 1);
    }
}
