/*
 * Keeps the current player and login account in static properties. Setting a non-null player also
 * reports the user id, level, name and server name to the analytics account, sending "null" when
 * no server is set.
 */
using UnityEngine;

public class PlayerData  : PureSingleton<PlayerData>{

	public static PlayerVo playerVo{ get; private set;}
	public static UILoginAccountSVo accountVo { get; private set;}
	public void SetPlayerBaseVo(PlayerVo vo) {
		playerVo = vo;
		if(playerVo!=null){
			TDGAAccount account = TDGAAccount.SetAccount(SDK.GetUserUnicodeID());
			account.SetLevel(playerVo.level);
			account.SetAccountName(playerVo.name);
			ServerVo serverVo = PureSingleton<ServerListDataMgr>.instance.curServerVo;
			account.SetGameServer(serverVo==null ? "null" : serverVo.name);
		}
	}
	public void SetAccountVo(UILoginAccountSVo vo){
		accountVo = vo;
	}
}
