/*
 * Declares three shop types numbered 1 to 3; the default 0 names none.
 */
namespace UIShopNetVo
{
    public enum EUIShopType
    {
        Item = 1,
        Box = 2,
        Rechage = 3,
    }
}
