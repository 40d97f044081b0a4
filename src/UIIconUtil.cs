/*
 * Maps a currency type to the name of its top-bar icon. The int overload casts its argument and
 * delegates to the enum overload.
 */
using UnityEngine;

public class UIIconUtil
{

    public static string GetMoneyIcon(int moneyType)
    {
        return GetMoneyIcon((MoneyType)moneyType);
    }

    public static string GetMoneyIcon(MoneyType moneyType)
    {
        switch (moneyType)
        {
            case MoneyType.Gold:
                return "图标-顶部金币";
            case MoneyType.Diamonds:
                return "图标-顶部钻石";
            case MoneyType.Honor:
                return "图标-顶部荣耀值";
            case MoneyType.TeamExp:
                return "图标-顶部经验值";
        }
        // Any other currency type yields an empty string.
        return string.Empty;
    }
}
