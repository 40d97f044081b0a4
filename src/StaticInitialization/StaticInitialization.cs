namespace StaticInitialization
{
    /// <summary>
    /// 静态初始化: sets up, once, the static state that the rest of the start relies on. Called by
    /// Engine.Start on the UI thread.
    /// </summary>
    public static class StaticInitialization
    {
        private static bool isDone = false;

        public static void doOnce()
        {
            if (isDone)
            {
                return;
            }
            isDone = true;
            // Work signalled from other threads and AsynUITask's steps run on the Engine.
            UIThreadEventMgr.InitInUIThread(() => Engine.Instance);
        }
    }
}
