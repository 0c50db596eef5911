// Stand-in for the NGUI UI kit's UISprite and UISlicedSprite: keep the sprite name; no renderer here.
public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}
