/// <summary>
/// Panel logic whose InitPanel adds no bindings.
/// </summary>
public class UIPreviewLogic : UIBaseLogic<UIPreviewPanel>
{
    protected override void InitPanel()
    {
       
    }

}
