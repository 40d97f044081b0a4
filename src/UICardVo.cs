//----------
//角色卡牌基础信息
//----------

using UnityEngine;

public class CardAttribute
{
    public CardAttributeType type;
    public int num;

    public CardAttribute()
    {
    }

    public CardAttribute(CardAttributeType type, int num)
    {
        this.type = type;
        this.num = num;
    }
}

public class CardRole
{
    public UICardItem Card;

    public CardRole(UICardItem card)
    {
        Card = card;
    }
}
