/*
 * Binds nothing: the about panel gets no handlers or subscriptions from this logic class.
 */
using UIFramework;

public class UISettingAboutLogic : UIBaseLogic<UISettingAboutPanel>
{
    protected override void InitPanel()
    {
       
    }
}
