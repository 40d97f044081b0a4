using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using battle;

/// <summary>
/// Fixed layer holding one UIBattleObjectItem (view UI_Fight/PART_BattleObject: HP bar, speech
/// bubble and click area) over each fighter on the scene, kept in step by the battle messages.
/// </summary>
public class UIBattleObjectPanel : UIBasePanel
{
    Dictionary<HBattleActor, UIBattleObjectItem> items = new Dictionary<HBattleActor, UIBattleObjectItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        gameObject.name = "UIBattleObjectPanel";
    }

    protected override void OnShowPanel()
    {
        // Fighters made before the panel opened get their item now.
        HBattleActorMgr.instance.roleList.ForEach(CreateUiActor);
        HBattleActorMgr.instance.enemyList.ForEach(CreateUiActor);
    }

    public void CreateUiActor(HBattleActor actor)
    {
        if (actor == null || items.ContainsKey(actor))
            return;
        GameObject prefab = HBattleResCache.LoadUIPrefab("UI_Fight/PART_BattleObject");
        GameObject go = GameObjectUtil.AddChild(gameObject, prefab);
        items[actor] = go.AddComponent<UIBattleObjectItem>().Init(actor);
    }

    public void DestroyUiActor(HBattleActor actor)
    {
        UIBattleObjectItem item;
        if (actor != null && items.TryGetValue(actor, out item))
        {
            items.Remove(actor);
            if (item != null)
                Destroy(item.gameObject);
        }
    }

    public void HideUiActor(HBattleActor actor)
    {
        UIBattleObjectItem item;
        if (actor != null && items.TryGetValue(actor, out item) && item != null)
            item.gameObject.SetActive(false);
    }

    public void UpdateHp(HBattleActor actor)
    {
        UIBattleObjectItem item;
        if (actor != null && items.TryGetValue(actor, out item) && item != null)
            item.SetHp(actor.actorInfo.HP);
    }

    public void SetSpeak(HBattleActor actor, CardSpeakCfg speak, object[] args)
    {
        UIBattleObjectItem item;
        if (actor != null && items.TryGetValue(actor, out item) && item != null)
            item.SetSpeak(speak, args);
    }
}
