// Stand-in for the NGUI UI kit's UILabel: keeps the text; no renderer here.
public class UILabel : UIWidget
{
    public string text = "";
}
