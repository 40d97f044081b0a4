/*
 * Wraps one instantiated building model. It finds the model's labeled child transforms and
 * installs a click handler that opens the matching building view or requests that building's info.
 * Which children are looked up depends on the building type. Each accessor falls back to the
 * model's root transform when its child was not found or was never looked up.
 */
using UnityEngine;

public class UIBuildingItem : IDispose {
	internal GameObject go;
	protected Transform _modelTop,_name,_num,_rest;
	
	public Transform ModelTop {
		get {
			return _modelTop ?? go.transform;
		}
	}
	public Transform ModelName {
		get {
			return _name ?? go.transform;
		}
	}
	public Transform Num {
		get {
			return _num ?? go.transform;
		}
	}
	public Transform Rest {
		get {
			return _rest ?? go.transform;
		}
	}
	public UIBuildingItem(GameObject go,BuildingType type) {
		this.go = go;
		_modelTop = Util.FindSkeletonInChildren(go.transform,"Top");
		_name = Util.FindSkeletonInChildren(go.transform,"Name");
		// Build is looked up only for WorkShop and Ashram, and Rest only for Hostel. For any other
		// type, Num and Rest return the root transform.
		switch (type) {
		case BuildingType.WorkShop:
		case BuildingType.Ashram:
			_num = Util.FindSkeletonInChildren(go.transform, "Build");
            break;
		case BuildingType.Hoste:
			_rest = Util.FindSkeletonInChildren(go.transform,"Rest");
			break;
		}
		MyEventListener.Get (go.gameObject).onClick = (g)=>{
			// Clicks do nothing outside the player's own city. For WorkShop and Ashram, a click
			// sends an info request and marks that data manager active instead of opening a view.
			if(PureSingleton<UIMainCityUtil>.instance.IsInMyCity){
				switch(type){
				case BuildingType.Palace:
					MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.Building,new object[]{BuildingType.Palace});
					break;
				case BuildingType.Hoste:
					MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.Building,new object[]{BuildingType.Hoste});
					break;
				case BuildingType.WorkShop:
					UIWorkShiopRequest.GetWorkshopInfo();
					PureSingleton<UIWorkShopDatMgr>.instance.isActive = true;
					break;
				case BuildingType.Ashram:
					UIAshramRequest.GetAshramInfo();
					PureSingleton<UIAshramDatMgr>.instance.isActive = true;
					break;
				case BuildingType.WareHouser:
					MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.Building,new object[]{BuildingType.WareHouser});
					break;
				}
			}
		};
	}
	public void Dispose() {

	}
}
