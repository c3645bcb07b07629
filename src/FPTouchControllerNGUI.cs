/// <summary>
/// The touch controller of the NGUI HUD; it works as FPTouchController does.
/// </summary>
public class FPTouchControllerNGUI : FPTouchController {
}
