namespace UIEventSystem
{
    /// <summary>
    /// 生命周期事件: Engine raises an event value (an EngineRule.GameMainEvent) with its sender.
    /// Nothing in the game listens for one, so a raised event reaches no one.
    /// </summary>
    public static class UIEventMgr
    {
        public static void Raise<T>(T evt, object sender)
        {
        }
    }
}
