/*
 * Creates and removes two scene flag objects, one for cave missions and one for monster tasks, in
 * response to message-center events that the constructor subscribes to. Each create handler makes
 * a flag through the battle actor utility and places it at a position read from that battle's
 * data. Each remove handler destroys the stored object if it is still alive. Init does no setup of
 * its own.
 */
using UnityEngine;
using battle;

public class BattleFlagMgr : PureSingleton<BattleFlagMgr>
{

    private GameObject CaveFlag;
    private GameObject MonsterTaskFlag;

    public BattleFlagMgr()
    {
        // The handlers are registered in the constructor, so they are live from the moment the
        // instance exists.
        MessageCenter.AddMessage(EMessage.CaveMission_CreateFlag, this.CreateCaveFlag);
        MessageCenter.AddMessage(EMessage.CaveMission_Finished, this.RemoveCaveFlag);

        MessageCenter.AddMessage(EMessage.Task_OnStart, this.CreateMonsterTaskFlag);
        MessageCenter.AddMessage(EMessage.Task_FightFinished, this.RemoveMonsterTaskFlag);
    }


    public void Init()
    {

    }

    private void RemoveMonsterTaskFlag()
    {
        // Unity's overloaded null check treats an already destroyed object as null, so a repeated
        // finish message does nothing even though the field is not cleared.
        if (MonsterTaskFlag != null)
        {
            GameObject.Destroy(MonsterTaskFlag);
        }
    }

    private void CreateMonsterTaskFlag()
    {
        MonsterTaskFlag = battle.HBattleActorUtil.CreateFlag(FlagType.MonsterTask);
        // The position comes from the monster task battle data, so that data must be set before
        // Task_OnStart is posted.
        MonsterTaskFlag.transform.localPosition = PureSingleton<MonsterTaskBattleDataMgr>.instance.BattlePosition.position;
    }

    private void RemoveCaveFlag()
    {
        if (CaveFlag != null)
        {
            GameObject.Destroy(CaveFlag);
        }
    }



    private void CreateCaveFlag()
    {
        CaveFlag = HBattleActorUtil.CreateFlag(FlagType.Cave);
        // The cave flag is placed at the map position config entry whose id is the current cave
        // battle's positionId.
        CaveFlag.transform.localPosition = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetCfg(PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo.positionId).position;
    }
}
