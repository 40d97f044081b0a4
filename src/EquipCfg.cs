/*=====================================================
Description:装备配置
 *=====================================================*/
using System.Collections.Generic;
public class EquipCfg : ICfg
{
    public int id;
    public int slot;
    public int type;
    public int hp;
    public int ack;
    public int mp;
    public int defense;
    public int physique;
    public int solid;
    public int power;
    public int magic;
    public int deft;
    public int lucky;

    /// <summary>
    /// Holds only the non-zero stats, as built by Init.
    /// </summary>
    public List<CardAttribute> myAttribute = new List<CardAttribute>();
	public string GetKey() { return id.ToString(); }

    /// <summary>
    /// Stats go in a fixed order, skipping any that are zero. With hp=100, ack=0 and defense=20,
    /// the list is [HP 100, Defense 20].
    /// </summary>
    public void Init()
    {
        // Clearing first means calling Init again rebuilds the list rather than adding duplicates.
        myAttribute.Clear();
        if (hp != 0)
        {
            myAttribute.Add(new CardAttribute(CardAttributeType.HP, hp));
        }
           
        // The ack field is stored under CardAttributeType.Atk; negative values are kept, because
        // only zero is skipped.
        if (ack != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Atk, ack));

        if (mp != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.MP, mp));

        if (defense != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Defense, defense));

        if (physique != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Physique, physique));

        if (solid != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Solid, solid));

        if (power != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Power, power));

        if (magic != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Magic, magic));

        if (deft != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Deft, deft));

        if (lucky != 0)
            myAttribute.Add(new CardAttribute(CardAttributeType.Lucky, lucky));
    }
}

public class EquipCfgHelper : BaseCfgHelper<EquipCfgHelper, EquipCfg>
{
    public EquipCfgHelper()
    {
        AnalysisConfig(ConfigRule.EquipCfg);
    }
}
