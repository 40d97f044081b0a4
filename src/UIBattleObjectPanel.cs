/*
 * The items dictionary, keyed by fighter, is the only link between a fighter and its hud item.
 * CreateUiActor is the only method that adds entries. It ignores null and already known fighters.
 * HideUiActor, UpdateHp, SetSpeak and DestroyUiActor look the item up and do nothing for a fighter
 * that has no entry.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using battle;

/// <summary>
/// The heads-up layer of the battle map: one UI_Fight/PART_BattleObject (a UIBattleObjectItem with
/// its hp bar and speech bubble) for each fighter, made when the fighter is added and removed with it.
/// </summary>
public class UIBattleObjectPanel : UIBasePanel
{
    private GameObject itemPrefab;
    /// <summary>
    /// Holds at most one entry per fighter, because CreateUiActor returns early for a fighter it
    /// already holds.
    /// </summary>
    private Dictionary<HBattleActor, UIBattleObjectItem> items = new Dictionary<HBattleActor, UIBattleObjectItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    public void CreateUiActor(HBattleActor actor)
    {
        if (actor == null || items.ContainsKey(actor))
            return;
        // The prefab is loaded when the first fighter arrives, and every later item reuses it.
        if (itemPrefab == null)
            itemPrefab = AssetMgr.LoadUIPrefab("UI_Fight/PART_BattleObject");
        GameObject go = GameObjectUtil.AddChild(gameObject, itemPrefab);
        // Init returns the item itself, so the component that was just added is what gets stored.
        items[actor] = go.AddComponent<UIBattleObjectItem>().Init(actor);
    }

    public void DestroyUiActor(HBattleActor actor)
    {
        UIBattleObjectItem item;
        if (actor == null || !items.TryGetValue(actor, out item))
            return;
        // The entry goes first, so later calls for this fighter find nothing. If Unity has already
        // destroyed the item, it compares equal to null and is skipped.
        items.Remove(actor);
        if (item != null)
            Destroy(item.gameObject);
    }

    public void HideUiActor(HBattleActor actor)
    {
        UIBattleObjectItem item;
        // Only the object is switched off and the entry stays. UpdateHp and SetSpeak still reach
        // the hidden item, and DestroyUiActor still removes it.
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
