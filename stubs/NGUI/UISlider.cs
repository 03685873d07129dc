// Stand-in for NGUI's UISlider: a progress bar the player drags (no input here); keeps its value.
public class UISlider : UIProgressBar
{
}
