  /*
   * Message bodies for the role module, carried as JSON. Requests sit in the C2S region and server
   * replies and pushes in S2C. UIRoleRequest fills several of the request bodies and
   * UIRoleReception parses several of the reply bodies.
   */
  namespace UIRoleNetVo
  {
    #region C2S

    //重置连接
    public class ChongLianCVo
    {
      /// <summary>
      /// Filled from the current player's guid by UIRoleRequest.ResetConnect.
      /// </summary>
      public long playerId;
    }


    //创建玩家
    //cmd:1
    public class CreatePlayerCVo
    {

      public int startCardId;

      public string icon;

      public string name;
    }

    //修改玩家头像
    //cmd:11
    public class ChangePlayerIconCVo
    {

      public string icon;
    }

    //修改玩家称号
    //cmd:12
    public class ChangePlayerTitleCVo
    {

      public string title;
    }

    //修改玩家名字
    //cmd:8
    public class ChangePlayerNameCVo
    {
      /// <summary>
      /// Also read back from the echoed request when the rename reply arrives, because that reply
      /// is parsed only as a result.
      /// </summary>
      public string name;
    }

    public class ChangeCityMapCVo {
      public string map;
    }

    #endregion

    #region S2C

    //重置连接返回
    public class ChongLianSVo : CommonResult
    {
      public bool isInBattle;
    }

    /// <summary>
    /// 玩家信息返回
    /// </summary>
    public class PlayerCreateSvo
    {

      public EResultCode result;

      public PlayerVo playerBaseSVo;
    }


    //Ping返回 cmd:2
    public class RolePingSVo
    {
      /// <summary>
      /// Stored as TimerManager.serviceTime on each ping reply.
      /// </summary>
      public long last_packate_time;
    }

    /// <summary>
    /// 在其他设备登陆 - leaveType = 1
    /// 开服维护 - leaveType = 2
    /// </summary>
    public class NotifyLeaveGameSVo {
      /// <summary>
      /// Any value other than 1 or 2 shows the fatigue message.
      /// </summary>
      public int leaveType;
    }

    //购买错误返回码
    public class BuyPowerMaxSVo {
      public  EResultCode result;
      //购买体力上线后的体力最大值
      public  int powerMax;
    }

    //请求增加体力消息返回
    public class RequestAddPowerSVo {
      public  EResultCode result;
      //下一次可以增加体力的时间
      public  long nextAddPowerTime;
    }

    /// <summary>
    /// cmd: 11  改变玩家头像返回
    /// </summary>
    public class ChangePlayerIconSVo : CommonResult {
      public  string icon;
    }

    /// <summary>
    /// cmd:12   改变玩家头衔返回
    /// </summary>
    public class ChangePlayerTitleSVo : CommonResult {
      public  string title;
    }

    public class PushRoleParamSVo {

      public  GameType.ParamChangeType paramType;
      /// <summary>
      /// Parsed with int.Parse for the four parameter types the reception handles.
      /// </summary>
      public  string paramValue;
    }

    //引导请求
    //cmd:17
    public class SaveGuideIdCVo {
      public  string guide;
    }

	//ios校验订单
	public class IosDeliverOrderCVo {
      public  int order_id;
      public  string receipt;
	}

	public class ChangeCityMapSVo : CommonResult {
      public  string map;
    }

    #endregion
}
