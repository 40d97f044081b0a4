/*
 * Holds the fetched server list, picks the server to connect to, and builds a server's display
 * name from its state and load.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServerListDataMgr : PureSingleton<ServerListDataMgr>
{
    ServerVo _curServerVo;

    public ServerListVo serverListVo
    {
        get;
        set;
    }

    public List<ServerVo> serverList
    {
        get;
        set;
    }

    public bool updateServerResult
    {
        get
        {
            return serverList != null && serverList.Count > 0;
        }
    }

    public ServerVo curServerVo
    {
        get
        {
            // Until a list is loaded there is no current server, even if one was assigned through
            // the setter.
            if (serverList == null)
            {
                return null;
            }
            // Selection order is the cached choice, then the server whose name matches the saved
            // serverName, then the first recommended server, then the first listed server; the
            // result is cached.
            if (_curServerVo == null)
            {
                var serverName = SettingData.setting.serverName;
                serverList.ForEach(temp =>
                {
                    // No break is possible inside ForEach, so if names repeat, the last match
                    // wins.
                    if (temp.name == serverName)
                    {
                        _curServerVo = temp;
                    }
                });
            }
            if (_curServerVo == null && serverListVo.recommend.Count > 0)
            {
                _curServerVo = serverListVo.recommend[0];
            }
            if (_curServerVo == null && serverList.Count > 0)
            {
                _curServerVo = serverList[0];
            }
            return _curServerVo;
        }
        set
        {
            _curServerVo = value;
        }
    }
    public string GetToServerName(ServerVo serverVo)
    {
        if (serverVo != null)
        {
            // State 0 gets the ui_login_whz label and no load suffix; any other state gets
            // ui_login_zc.
            string state = serverVo.state == 0 ? Language.text("ui_login_whz") : Language.text("ui_login_zc");
            float fill = 0;
            if(serverVo.maxconnections!=0)
            {
                // Load ratio; it stays 0 when maxconnections is 0, which avoids a division by
                // zero.
                fill = (float)serverVo.connections/(float)serverVo.maxconnections;
            }
            // A ratio below 0.8 picks ui_login_lc, otherwise ui_login_bm: 400 of 500 gives exactly
            // 0.8 and therefore ui_login_bm.
            string limit = serverVo.state == 0 ? string.Empty :fill<0.8f? Language.text("ui_login_lc"):Language.text("ui_login_bm");
            return state + serverVo.name + limit;
        }
        else
        {
            return Language.text("ui_login_whz");
        }
    }
}

public class ServerListVo
{
    public List<ServerVo> recommend;
    public List<ServerVo> common;
    public int minVersion;
    public int maxVersion;
}

public class ServerVo
{
    public int id;
    public string name;
    public string ip;
    public int port;
    public int connections;
    public int maxconnections;
    public int state;
    public int test;
}
