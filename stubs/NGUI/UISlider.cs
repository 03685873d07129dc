// Stands in for NGUI's UISlider.
public class UISlider : UIProgressBar
{
}
