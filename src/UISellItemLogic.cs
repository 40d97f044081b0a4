/// <summary>
/// Sell item logic.
/// </summary>
public class UISellItemLogic : UIBaseLogic<UISellItemPanel>
{ 
	/// <summary>
	/// This panel wires up no handlers or observers.
	/// </summary>
	protected override void InitPanel () { 
	}
} 
