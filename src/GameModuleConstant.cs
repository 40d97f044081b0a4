/// <summary>
/// 模块常量
/// </summary>
public class GameModuleConstant
{
    /// <summary>
    /// The result of a request that succeeded.
    /// </summary>
    public const EResultCode SUCCESS = EResultCode.success;
}
