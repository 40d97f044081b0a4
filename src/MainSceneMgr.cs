/*
 * Builds and rebuilds the five building models of the main city scene, and shows click and
 * construction effects on it. Awake picks the mode. In a world boss or country battle it sets up
 * no buildings. Otherwise it reads building levels, finds the five anchor objects and creates each
 * model through ChangeModel. Later rebuilds come from messages: a building change rebuilds one
 * building, a bag success rebuilds the palace, and a construction message adds an effect under an
 * anchor. Each build goes through a CreateX method, which clears the anchor, drops the cached
 * prefab, instantiates a fresh model and records the wrapper in AllBuilding.
 */
using UnityEngine;

using System.Collections.Generic;
public class MainSceneMgr : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it refers to whichever scene object woke last.
	/// </summary>
	internal static MainSceneMgr instance;
	/// <summary>
	/// Level data the GetX methods use to pick each model's config. GetBuildData sets it once, from
	/// either the player's own city or the matched opponent's city.
	/// </summary>
	BuildingLevelData buildLevel;
	/// <summary>
	/// Anchor objects under this transform, each holding one building model and its effects. They
	/// are assigned only in OnBindElements, so they stay null in both battle modes.
	/// </summary>
	GameObject MainParent, WorkShopParent, HostelParent, AshramPaernt, WareHouserParent;
	/// <summary>
	/// Cached model prefabs. The GetX methods load them lazily, and the CreateX methods reset them
	/// to null so each rebuild loads the model for the current level.
	/// </summary>
	GameObject MainPrefab, WorkShopPrefab, HostelPrefab, AshramPrefab, WareHouserPrefab;
	/// <summary>
	/// Latest wrapper for each building type. A type whose model could not be created is stored
	/// with a null value.
	/// </summary>
	public Dictionary<BuildingType, UIBuildingItem> AllBuilding = new Dictionary<BuildingType, UIBuildingItem> ();
	GameObject FX_biaoji, FX_dazao;
	void Awake () {
		instance = this;
		// In either battle mode the scene gets no buildings. The only handler registered is the
		// click marker, and only in country battle. Map_Change is still posted before returning.
		if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.WorldBossBattle
		    || PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.CountryBattle) {
			if( PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.CountryBattle){
				FX_biaoji = HBattleResCache.LoadFx ("FX_biaoji");
				MessageCenter.AddMessage<Vector3>(EMessage.City_OnSceneClick,OnSceneClick);
			}
			MessageCenter.PostMessage(EMessage.Map_Change);
			return;
		}
		// Buildings are created before any message handler is registered, so the anchors and
		// effect prefabs the handlers use are already set when one fires.
		OnBindElements ();
		AddObserver ();
		AddDelegate ();
		MessageCenter.PostMessage(EMessage.Map_Change);
	}
	void AddObserver () {
		MessageCenter.AddMessage<int>(EMessage.Building_Chanege,ChangeModel);
		MessageCenter.AddMessage(EMessage.Bag_Get_Succes,CreateMainCity);
		MessageCenter.AddMessage<Vector3>(EMessage.City_OnSceneClick,OnSceneClick);
		MessageCenter.AddMessage<BuildingType>(EMessage.Building_Fx_Dazao,DaZao);
	}
	void OnSceneClick(Vector3 point){
		// Does nothing while the battle type is world boss. Otherwise a marker effect is spawned
		// as a child of this object and moved to the clicked world point.
		if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.WorldBossBattle)
			return;
		GameObject go = GameObjectUtil.AddChild (gameObject, FX_biaoji);
		go.transform.position = point;
	}
	/// <summary>
	/// Takes the building type as an int, as sent with Building_Chanege. Values that match none of
	/// the five cases are ignored. Each case first destroys a child named FX_dazao under that
	/// anchor, if one is found, and then rebuilds that building.
	/// </summary>
	public void ChangeModel(int type){
		switch ((BuildingType)type) {
		case BuildingType.Palace:
			if(GameObjectUtil.FindChild(MainParent,"FX_dazao")!=null)
				Destroy (GameObjectUtil.FindChild(MainParent,"FX_dazao"));
			CreateMainCity ();
			break;
		case BuildingType.Hoste:
			if(GameObjectUtil.FindChild(HostelParent,"FX_dazao")!=null)
				Destroy (GameObjectUtil.FindChild(HostelParent,"FX_dazao"));
			CreateHostel ();
			break;
		case BuildingType.WorkShop:
			if(GameObjectUtil.FindChild(WorkShopParent,"FX_dazao")!=null)
				Destroy (GameObjectUtil.FindChild(WorkShopParent,"FX_dazao"));
			CreateWorkShop ();
			break;
		case BuildingType.Ashram:
			if(GameObjectUtil.FindChild(AshramPaernt,"FX_dazao")!=null)
				Destroy (GameObjectUtil.FindChild(AshramPaernt,"FX_dazao"));
			CreateAshram ();
			break;
		case BuildingType.WareHouser:
			if(GameObjectUtil.FindChild(WareHouserParent,"FX_dazao")!=null)
				Destroy (GameObjectUtil.FindChild(WareHouserParent,"FX_dazao"));
			CreateWareHouser ();
			break;
		}
	}
	void OnBindElements () {
		// Level data must be read first, because the ChangeModel loop below builds models from it.
		GetBuildData ();
		MainParent = GameObjectUtil.FindChildGO (transform, "Pos_Building1");
		HostelParent = GameObjectUtil.FindChildGO (transform, "Pos_Building2");
		WorkShopParent = GameObjectUtil.FindChildGO (transform, "Pos_Building3");
		AshramPaernt = GameObjectUtil.FindChildGO (transform, "Pos_Building4");
		WareHouserParent = GameObjectUtil.FindChildGO (transform, "Pos_Building5");
		// Casts 1 to 5 to BuildingType, so it relies on those values naming the five buildings in
		// ChangeModel. A value that matches no case builds nothing.
		for(int i=1;i<=5;i++){
			ChangeModel(i);
		}
		// The effect prefabs are loaded only after the first builds, which is fine because
		// ChangeModel does not use them.
		FX_biaoji = HBattleResCache.LoadFx ("FX_biaoji");
		FX_dazao = HBattleResCache.LoadFx ("FX_dazao");
	}
	/// <summary>
	/// Instantiates the construction effect under the anchor of the given building. The created
	/// objects are not kept in any field.
	/// </summary>
	public void DaZao(BuildingType type){
		switch (type) {
		case BuildingType.Palace:
			GameObject main = GameObjectUtil.AddChild(MainParent,FX_dazao);
			break;
		case BuildingType.Hoste:
			GameObject host = GameObjectUtil.AddChild(HostelParent,FX_dazao);
			break;
		case BuildingType.WorkShop:
			GameObject work = GameObjectUtil.AddChild(WorkShopParent,FX_dazao);
			break;
		case BuildingType.Ashram:
			GameObject ashram = GameObjectUtil.AddChild(AshramPaernt,FX_dazao);
			break;
		case BuildingType.WareHouser:
			GameObject wareHouser = GameObjectUtil.AddChild(WareHouserParent,FX_dazao);
			break;
		}
	}
	void GetBuildData () {
		// In the player's own city the player's building data is used. Otherwise the matched
		// opponent's data is used, so visiting another city builds that city's models.
		if ( PureSingleton<UIMainCityUtil>.instance.IsInMyCity)
			buildLevel = PureSingleton<UIMainCityDataMgr>.instance.buildingData;
		else
			buildLevel = PureSingleton<battle.PKBattleDataMgr>.instance.matchedData;
	}
	void AddDelegate () {
	}

	/// <summary>
	/// Returns null if the anchor is missing, no level data is set, the palace config for the
	/// current level is missing (this case is logged), or the model fails to load. Otherwise it
	/// instantiates the cached prefab under the anchor. The other GetX methods follow the same
	/// steps with their own config and building type.
	/// </summary>
	public UIBuildingItem GetMain (GameObject parent) {
		if (parent == null)
			return null;
		if (MainPrefab == null) {
			if (buildLevel == null) {
				return null;
			}
			// Example: a palace level of 3 looks up the config for 3 and loads its model. That
			// prefab is then reused until CreateMainCity clears it.
			PalaceCfg cfg = PalaceCfgHelper.instance.GetCfg (buildLevel.BuildingLevel
			                                                 [BuildingType.Palace]);
			if (cfg == null) {
				OutLog.Log (" PalaceCfg is Null, MainCity ID is"
				            + buildLevel.BuildingLevel[BuildingType.Palace]);
				return null;
			}
			MainPrefab = AssetMgr.LoadBuilding (cfg.model);
		}
		if (MainPrefab == null) {
			return null;
		}
		GameObject go = GameObjectUtil.AddChild (parent, MainPrefab);
		return new UIBuildingItem (go,BuildingType.Palace);
	} 

	public UIBuildingItem GetWorkShop (GameObject parent) {
		if (parent == null)
			return null;
		if (WorkShopPrefab == null) {
			if (buildLevel == null) {
				return null;
			}
			WorkShopCfg cfg = WorkShopCfgHelper.instance.GetCfg (buildLevel.BuildingLevel
			                                                     [BuildingType.WorkShop]);
			if (cfg == null) {
				OutLog.Log (" WorkShopCfg is Null,WorkShop ID " 
				            + buildLevel.BuildingLevel[BuildingType.WorkShop]);
				return null;
			}
			WorkShopPrefab = AssetMgr.LoadBuilding (cfg.model);
		}
		if (WorkShopPrefab == null) {
			return null;
		}
		GameObject go = GameObjectUtil.AddChild (parent, WorkShopPrefab);
		return new UIBuildingItem (go,BuildingType.WorkShop);
	} 
	
	public UIBuildingItem GetHostel (GameObject parent) {
		if (parent == null)
			return null;
		if (HostelPrefab == null) {
			if (buildLevel == null) {
				return null;
			}
			HostelCfg cfg = HostelCfgHelper.instance.GetCfg (buildLevel.BuildingLevel
			                                                 [BuildingType.Hoste]);
			if (cfg == null) {
				OutLog.Log ("HostelCfg is Null,Hostel ID" 
				            + buildLevel.BuildingLevel[BuildingType.Hoste]);
				return null;
			}
			HostelPrefab = AssetMgr.LoadBuilding (cfg.model);
		}
		if (HostelPrefab == null) {
			return null;
		}
		GameObject go = GameObjectUtil.AddChild (parent, HostelPrefab);
		return new UIBuildingItem (go,BuildingType.Hoste);
	} 
	
	public UIBuildingItem GetAshram (GameObject parent) {
		if (parent == null)
			return null;
		if (AshramPrefab == null) {
			if (buildLevel == null) {
				return null;
			}
			AshramCfg cfg = AshramCfgHelper.instance.GetCfg (buildLevel.BuildingLevel
			                                                 [BuildingType.Ashram]);
			if (cfg == null) {
				OutLog.Log ("AshramCfg is Null,Ashram ID" 
				            + buildLevel.BuildingLevel[BuildingType.Ashram]);
				return null;
			}
			AshramPrefab = AssetMgr.LoadBuilding (cfg.model);
		}
		if (AshramPrefab == null) {
			return null;
		}
		GameObject go = GameObjectUtil.AddChild (parent, AshramPrefab);
		return new UIBuildingItem (go, BuildingType.Ashram);
	} 
	
	public UIBuildingItem GetWareHouser (GameObject parent) {
		if (parent == null)
			return null;
		if (WareHouserPrefab == null) {
			if (buildLevel == null) {
				return null;
			}
			WareHouseCfg cfg = WareHouseCfgHelper.instance.GetCfg (buildLevel.BuildingLevel
			                                                       [BuildingType.WareHouser]);
			if (cfg == null) {
				OutLog.Log ("WareHouseCfg is Null,WareHouse ID" 
				            + buildLevel.BuildingLevel[BuildingType.WareHouser]);
				return null;
			}
			WareHouserPrefab = AssetMgr.LoadBuilding (cfg.model);
		}
		if (WareHouserPrefab == null) {
			return null;
		}
		GameObject go = GameObjectUtil.AddChild (parent, WareHouserPrefab);
		return new UIBuildingItem (go,BuildingType.WareHouser);
	} 
	/// <summary>
	/// Clears the anchor's children, forces the prefab to reload and stores the new wrapper in
	/// AllBuilding, even when it is null. It reads MainParent.transform, so OnBindElements must
	/// have bound the anchor first.
	/// </summary>
	public void CreateMainCity () {
		if(MainParent.transform.childCount != 0)
			GameObjectUtil.DestroyChildren (MainParent,false);
		MainPrefab = null;
		Change (BuildingType.Palace,GetMain (MainParent));
	}
	
	public void CreateWorkShop () {
		if(WorkShopParent.transform.childCount != 0)
			GameObjectUtil.DestroyChildren (WorkShopParent,false);
		WorkShopPrefab = null;
		Change (BuildingType.WorkShop,GetWorkShop (WorkShopParent));
	}
	
	public void CreateHostel () {
		if(HostelParent.transform.childCount != 0)
			GameObjectUtil.DestroyChildren (HostelParent,false);
		HostelPrefab = null;
		Change (BuildingType.Hoste,GetHostel (HostelParent));
	}
	
	public void CreateAshram () {
		if(AshramPaernt.transform.childCount != 0)
			GameObjectUtil.DestroyChildren (AshramPaernt,false);
		AshramPrefab = null;
		Change (BuildingType.Ashram,GetAshram (AshramPaernt));
	}
	
	public void CreateWareHouser () {
		if(WareHouserParent.transform.childCount != 0)
			GameObjectUtil.DestroyChildren (WareHouserParent,false);
		WareHouserPrefab = null;
		Change (BuildingType.WareHouser,GetWareHouser (WareHouserParent));
	}
	/// <summary>
	/// Inserts or replaces the entry for the key, so each building type keeps only its latest
	/// wrapper.
	/// </summary>
	public void Change (BuildingType key, UIBuildingItem value) {
		if (AllBuilding.ContainsKey (key))
			AllBuilding [key] = value;
		else
			AllBuilding.Add (key, value);
	}
}
