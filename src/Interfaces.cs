/*
 * Declares small unrelated contracts for time advancing, config entries, net message handling,
 * disposal, JSON-to-field loading and UI logic. The using directive serves IFieldFromJson's
 * FieldInfo return type.
 */
using System.Reflection;

public interface IAnimatable
{
    void AdvanceTime();
}

public interface ICfg
{
    string GetKey();
    void Init();
}

public interface IClientCallback
{
    void ProcessNetMessage(Msg msg, string clientJson);
}

public interface IDispose
{
    void Dispose();
}

public interface IFieldFromJson
{
    FieldInfo GetFiledInfo();
    void FromJson(object target, string json);
    void FromJson(object target, object json);
}

public interface ILogicBase
{
    void Show(UIFramework.EPanelID mPanelId, object[] mData = null);
    void Hide();
    void Destroy();
}

public interface INetReception
{
    void ProcessNetMessage(int mCmd, string json, string clientJson);
}
