/// <summary>
/// Panel logic whose InitPanel attaches no behaviour.
/// </summary>
public class UIBagCompoundFinishedLogic : UIBaseLogic<UIBagCompoundFinishedPanel>
{
    protected override void InitPanel()
    {
    }
}
