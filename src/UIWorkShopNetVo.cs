/// <summary>
/// Holds the workshop reply shapes, gold collected and current gold, each with a result code.
/// </summary>
public class UIWorkShopNetVo  
{
    public class GetGoldSVo : CommonResult
    {
        public int goldNum;        //收获的金币数量
    }

    public class GetWorkShopInfoSVo : CommonResult
    {
        public int currGold;    //当前金币
    }
}
