/// <summary>
/// UIManager数据管理类
/// </summary>
public class UIFirstTopupDataMgr : PureSingleton<UIFirstTopupDataMgr>, IDispose
{
    /// <summary>
    /// 首冲状态
    /// </summary>
    public UIFirstTopupNetVo.FirstChangeState state { get; private set; }
    public void Dispose()
    {

    }
    /// <summary>
    /// 设置首充状态
    /// </summary>
    /// <param name="mState"></param>
    public void SetFirstChangeState(UIFirstTopupNetVo.FirstChangeState mState)
    {
        state = mState;
        // Posted even when the state has not changed.
        MessageCenter.PostMessage(EMessage.Change_FirstTopup);
    }
}
