using UnityEngine;

/// <summary>
/// 触摸相机
/// </summary>
public class HTouchCamera : MonoBehaviour
{
    /// <summary>
    /// The actor the camera is centred on; null when none is.
    /// </summary>
    public static battle.HBattleActor CenterActor;
}
