// Stand-in for NGUI's UIScrollBar: a slider that shows and sets a scroll view's position; keeps its value.
public class UIScrollBar : UISlider
{
}
