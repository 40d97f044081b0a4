/// <summary>
/// Item details logic.
/// </summary>
public class UIBagItemDetailsLogic : UIBaseLogic<UIBagItemDetailsPanel>
{ 
	/// <summary>
	/// This panel wires up no handlers or observers.
	/// </summary>
	protected override void InitPanel () { 
	}
} 
