/*
 * Static message bus keyed by EMessage. Handlers with zero to three typed parameters are stored as
 * plain delegates, one list per message, and called by reflection through DynamicInvoke. A post
 * reaches a handler only if its parameter count fits the arguments. The general PostMessage first
 * prunes dead handlers and catches each handler's exception; the panel overload does neither.
 */
using System.Collections.Generic;
using UIFramework;
/// <summary>
/// 消息中心
/// </summary>
public class MessageCenter
{
    static readonly Dictionary<EMessage, List<System.Delegate>> delegateList = new Dictionary<EMessage, List<System.Delegate>>();
    /// <summary>
    /// A call such as PostMessage(EMessage.Open_View, EPanelID.LoginServer) binds to this overload
    /// because EPanelID matches exactly. With no extra args, only one-parameter handlers receive
    /// the panel id. With extra args, only two-parameter handlers receive the id and the args
    /// array.
    /// </summary>
    public static void PostMessage(EMessage msg, EPanelID panelId, params object[] args)
    {
        if (delegateList.ContainsKey(msg))
            new List<System.Delegate>(delegateList[msg]).ForEach((mDelegate) =>
            {
                if (!GameObjectUtil.IsNullOrEmpty(mDelegate))
                {
                    if (args.Length == 0 && mDelegate.Method.GetParameters().Length == 1)
                        mDelegate.DynamicInvoke(panelId);
                    else if (args.Length > 0 && mDelegate.Method.GetParameters().Length == 2)
                        mDelegate.DynamicInvoke(panelId, args);
                }
            });
    }
    public static void PostMessage(EMessage msg, params object[] args)
    {
        ClearEmpty();
        // A handler may add or remove handlers (a panel that closes), so a copy of the list is walked.
        if (delegateList.ContainsKey(msg))
            new List<System.Delegate>(delegateList[msg]).ForEach((mDelegate) =>
            {
                // For example, PostMessage(msg, go) invokes only one-parameter handlers. If the
                // argument type does not match, DynamicInvoke throws; the exception is logged and
                // the remaining handlers still run.
                if (!GameObjectUtil.IsNullOrEmpty(mDelegate) && mDelegate.Method.GetParameters().Length == args.Length)
                    try
                    {
                        mDelegate.DynamicInvoke(args);
                    }
                    catch (System.Exception ex)
                    {
                        OutLog.LogError(ex.Message, ex.StackTrace);
                    }
            });
    }



    public static void AddMessage(EMessage msg, Handler del)
    {
        Add(msg, del);
    }

    public static void AddMessage<T1>(EMessage msg, Handler<T1> del)
    {
        Add(msg, del);
    }

    public static void AddMessage<T1, T2>(EMessage msg, Handler<T1, T2> del)
    {
        Add(msg, del);
    }

    public static void AddMessage<T1, T2, T3>(EMessage msg, Handler<T1, T2, T3> del)
    {
        Add(msg, del);
    }

    static void Add(EMessage msg, System.Delegate messageDelegate)
    {
        if (messageDelegate == null) return;
        if (!delegateList.ContainsKey(msg))
            delegateList.Add(msg, new List<System.Delegate>());
        // Delegate equality compares method and target, so the same method on the same object is
        // stored once however often it is added.
        if (!delegateList[msg].Contains(messageDelegate))
            delegateList[msg].Add(messageDelegate);
    }

    public static void RemoveMessage(EMessage msg, Handler del)
    {
        Remove(msg, del);
    }

    public static void RemoveMessage<T1>(EMessage msg, Handler<T1> del)
    {
        Remove(msg, del);
    }

    public static void RemoveMessage<T1, T2>(EMessage msg, Handler<T1, T2> del)
    {
        Remove(msg, del);
    }

    public static void RemoveMessage<T1, T2, T3>(EMessage msg, Handler<T1, T2, T3> del)
    {
        Remove(msg, del);
    }

    static void Remove(EMessage msg, System.Delegate del)
    {
        if (delegateList.ContainsKey(msg))
        {
            delegateList[msg].Remove(del);
            // Removing the last handler drops the key, so PostMessage's ContainsKey is false for
            // messages with no listeners. ClearEmpty, by contrast, can leave an empty list in
            // place.
            if (delegateList[msg].Count == 0)
                delegateList.Remove(msg);
        }
    }

    /// <summary>
    /// 定期清空废弃的委托，已经在内部使用，外部无需调用
    /// </summary>
    static void ClearEmpty()
    {
        delegateList.ForEach((keyValue) =>
        {
            // A handler is dropped when GameObjectUtil.IsNullOrEmpty reports the delegate as
            // empty, or, for an instance method, reports its target as empty.
            keyValue.Value.RemoveAll(del => GameObjectUtil.IsNullOrEmpty(del) || (!del.Method.IsStatic && GameObjectUtil.IsNullOrEmpty(del.Target)));
        });
    }
}
