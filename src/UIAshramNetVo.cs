/// <summary>
/// Reply shapes for the ashram requests, each a CommonResult carrying one count.
/// </summary>
public class UIAshramNetVo
{
    public class GetExpSVo : CommonResult
    {
        public int expNum;         //收获的经验数量
    }

    public class GetAshramInfoSVo : CommonResult
    {
        public int currExp;     //当前经验
    }
}
