/*
 * Holds one row of bonus stats keyed by id and turns it into a list of CrystalAttribute entries.
 * Each stat above zero gets one entry. The list is built on the first read of AllAttribute and
 * reused after that.
 */
using LitJson;
using System.Collections.Generic;


public class AttrPlusCfg : ICfg
{
    public int id;//编号
    public double hp;//HP
    public double mp;//MP
    public double atk;//攻击力
    public double defense;//防御力

    /// <summary>
    /// Cache behind AllAttribute; it stays null until the first read.
    /// </summary>
    private List<CrystalAttribute> allAttribute;
    public List<CrystalAttribute> AllAttribute
    {
        get
        {
            // The list is built only once, so changes to the stat fields after the first read are
            // not reflected. Example: hp 100, mp 0, atk 20, defense 0 gives [HP 100, Atk 20].
            if (allAttribute == null)
            {
                allAttribute = new List<CrystalAttribute>();

                if (hp > 0)
                {
                    allAttribute.Add(new CrystalAttribute(CardAttributeType.HP, hp));
                }

                if (mp > 0)
                {
                    allAttribute.Add(new CrystalAttribute(CardAttributeType.MP, mp));
                }

                if (atk > 0)
                {
                    allAttribute.Add(new CrystalAttribute(CardAttributeType.Atk, atk));
                }

                if (defense > 0)
                {
                    allAttribute.Add(new CrystalAttribute(CardAttributeType.Defense, defense));
                }

            }

            return allAttribute;
        }
    }

    /// <summary>
    /// 配置表的自定义Key
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    /// <summary>
    /// 数值初始化
    /// </summary>
    public void Init()
    {
    }
}

/// <summary>
/// A pair of one attribute type and its bonus value.
/// </summary>
public class CrystalAttribute
{
    public CardAttributeType attribute;
    public double value;

    public CrystalAttribute(CardAttributeType attribute, double value)
    {
        this.attribute = attribute;
        this.value = value;
    }
}
