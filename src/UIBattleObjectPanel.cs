using UIFramework;
using battle;

public class UIBattleObjectPanel : UIBasePanel
{
    public void CreateUiActor(HBattleActor actor) { }
    public void DestroyUiActor(HBattleActor actor) { }
    public void HideUiActor(HBattleActor actor) { }
    public void UpdateHp(HBattleActor actor) { }
    public void SetSpeak(HBattleActor actor, CardSpeakCfg speak, string[] args) { }
}
