/// <summary>
/// 体内消息接收处理器
/// </summary>
public abstract class NetBaseReception<T> where T : INetReception, new()
{
    private static T _instance;

    public static void Init(ENetModule model)
    {
        // Creates and registers the handler only once per T; later Init calls are ignored, even
        // for another module.
        if (_instance == null)
        {
            _instance = new T();
            NetReceptionMgr.AddReception(model, _instance);
        }
    }

    protected NetBaseReception ()
    {
    }
}
