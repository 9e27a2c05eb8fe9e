// Stand-in for NGUI's UILabel: a text widget.
public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
}
