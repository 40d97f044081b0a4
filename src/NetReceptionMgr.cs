/*
 * Routes each incoming message to the handler registered for its module in a shared static
 * dictionary; messages for modules with no handler are only logged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


    /// <summary>
    /// 体内消息处理中心
    /// </summary>
 public class NetReceptionMgr
{
    private static Dictionary<ENetModule, INetReception> receptionDic = new Dictionary<ENetModule, INetReception>() ;
		
		/// <summary>
		/// 消息分拣
		/// </summary>
	public static void PostReception(Msg msg,string clientJson)
	{
		if(receptionDic.ContainsKey((ENetModule)msg.module))
		{
            try
            {
                // A global flag decides whether the body is decompressed or just turned into a
                // string; any handler exception is logged, not rethrown.
                receptionDic[(ENetModule)msg.module].ProcessNetMessage(msg.cmd, WorldRule.compress_network_data ? Util.Decompress(msg.Body) : Util.bytesToString(msg.Body), clientJson);
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
		}
		else
		{
			Debug.Log("Not Object For Module:"+msg.module+"  type:"+msg.cmd);
		}
	}
		
		/// <summary>
		/// 添加消息处理器
		/// </summary>
 public static void AddReception(ENetModule module, INetReception netReception)
	{
		if(receptionDic.ContainsKey(module))
		{
               // Registering again for a module replaces the earlier handler.
               receptionDic[module] = netReception;
		}else{
               receptionDic.Add(module , netReception) ;
		}
	}
		
    public NetReceptionMgr ()
	{
	}
}
