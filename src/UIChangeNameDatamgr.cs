/*
 * Singleton holding a PlayerVo whose name ChangeName overwrites; Dispose is empty and leaves
 * playerVo as it is.
 */
using UnityEngine;

public class UIChangeNameDatamgr : PureSingleton<UIChangeNameDatamgr>, IDispose
{
    private UIRoleNetVo.ChangePlayerNameCVo changePlayerName;

    public PlayerVo playerVo = new PlayerVo();

    internal void ChangeName(string name)
    {
        playerVo.name = name;
    }

    public void Dispose()
    {
    }
}
