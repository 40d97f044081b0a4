/*
 * Declares two empty classes, one a PureSingleton and one a MonoBehaviour.
 */
using System.Net.Sockets;
using UnityEngine;


#region sdk 自带的测试模块
public class HMyIAPTest : PureSingleton<HMyIAPTest>
{
}

public class HMyStoreKitTest : MonoBehaviour
{
}

#endregion
