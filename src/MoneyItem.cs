/*
 * Wraps a money icon object so that a reward amount shows as a sign plus an absolute value, scaled
 * by the factor in MoneyItemNture.
 */
using UnityEngine;

public class MoneyItemNture
{
    public float scale = 1f;
    public MoneyItemNture(float mScale = 1f)
    {
        scale = mScale;
    }

}

public class UIMoneyItem  {
    UISprite icon;
    UILabel symbolLabel;
    UIEffectLabel label;
    GameObject go;
    MoneyItemNture itemNture;
    /// <summary>
    /// Applies the scale once, here. Expects a UISprite on go itself and children named "Num" and
    /// "Label". A missing child makes Find return null, and the following GetComponent call then
    /// throws.
    /// </summary>
    public UIMoneyItem(GameObject go, MoneyItemNture itemNture)
    {
        this.go = go;
        this.itemNture = itemNture;
        go.transform.localScale = Vector3.one * itemNture.scale;
        icon = go.transform.GetComponent<UISprite>();
        label = go.transform.Find("Num").GetComponent<UIEffectLabel>();
        symbolLabel = go.transform.Find("Label").GetComponent<UILabel>();
    }

    public void UpdateItem(RewardItemVo vo)
    {
        // itemId is cast straight to MoneyType, so it must hold a MoneyType value.
        UpdateItem((MoneyType)vo.itemId, vo.num);
    }

    public void UpdateItem(RewardMoney vo)
    {
        UpdateItem(vo.type, vo.num);
    }

    /// <summary>
    /// For num -250, the label gets 250 and the sign label "-". Zero and positive values show "+".
    /// </summary>
    public void UpdateItem(MoneyType type, int num)
    {
        label.value = Mathf.Abs(num);
        symbolLabel.text = num < 0 ? "-" : "+";
    }
}
