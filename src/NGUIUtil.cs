/// <summary>
/// Sets a button and its target sprite to a given state: Disabled turns the button off and shows
/// its disabled sprite, while other states enable it and pick the matching sprite, with normal as
/// the fallback.
/// </summary>
public class NGUIUtil
{
	public static void SetBtnState(UIButton btn, UISprite target, UIButtonColor.State state)
	{
		if (state == UIButtonColor.State.Disabled)
		{
			btn.enabled = false;
			target.spriteName = btn.disabledSprite;
		}
		else
		{
			btn.enabled = true;
			switch (state)
			{
                case UIButtonColor.State.Normal:
                default:
                    target.spriteName = btn.normalSprite;
                    break;
                case UIButtonColor.State.Hover:
                    target.spriteName = btn.hoverSprite;
                    break;
                case UIButtonColor.State.Pressed:
                    target.spriteName = btn.pressedSprite;
                    break;
			}
		}
	}
}
