/*
 * Holds the battle type and task id that the other parts of this class read. At construction it
 * registers the manager for disposal, subscribes RefreshTeam to two messages, and schedules one
 * more refresh for the next frame.
 */
namespace battle
{
    public partial class BattleTeamMgr : PureSingleton<BattleTeamMgr>, IDispose
    {
        public GameType.BattleType battleType;

        public int taskID;

        public BattleTeamMgr()
        {
            PureSingleton<DisposeDataMgr>.instance.Add(this);
            MessageCenter.AddMessage(EMessage.BattleTeam_Recheck, RefreshTeam);
            MessageCenter.AddMessage(EMessage.Card_List_Refresh, RefreshTeam);
            //pve界面关闭实际没有销毁而是重新打开，所以BattleTeamMgr构造函数
            //没再次调用，需要发广播
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, RefreshTeam);
        }

        public void Dispose()
        {
            // Only the id lists are cleared; battleType and taskID keep their values.
            ProtectTeamIDs.Clear();
            CurrentTeamTempIDs.Clear();
        }
    }
}
