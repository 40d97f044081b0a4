
/// <summary>
/// Static helpers for the card screens: a level label, localized attribute names, multi-line
/// attribute text for equipment (flat values) and crystals (percentages), a signed colored change
/// string, a count label, and the flow for buying more card space.
/// </summary>
public class UICardUtil
{
    public static string GetLevelText(int level)
    {
        return "Lv." + level;
    }

    internal static void BuyCount()
    {
        // The price config is keyed by the next purchase number, buyPackageCount + 1, so the first
        // purchase reads entry 1; an entry must exist for it.
        BuyCountCfg cfg = BuyCountCfgHelper.instance.GetCfg(PureSingleton<UICardDataMgr>.instance.buyPackageCount + 1);
        if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.buyRolePackage, true))
        {
            // The request is sent only after the player confirms the two-button dialog.
            UIDialog.ShowTwoBtn(Language.text("ui_bag_buyPackCountTips", cfg.buyRolePackage), () =>
            {
                UICardRequest.BuyRolePackage();
            });
        }
    }

    internal static string GetAttributeName(CardAttributeType type)
    {
        switch (type)
        {
            case CardAttributeType.HP:
                return Language.text("ui_card_attribute_hp");
            case CardAttributeType.Atk:
                return Language.text("ui_card_attribute_atk");
            case CardAttributeType.MP:
                return Language.text("ui_card_attribute_mp");
            case CardAttributeType.Defense:
                return Language.text("ui_card_attribute_defense");
            case CardAttributeType.Physique:
                return Language.text("ui_card_attribute_physique");
            case CardAttributeType.Solid:
                return Language.text("ui_card_attribute_solid");
            case CardAttributeType.Power:
                return Language.text("ui_card_attribute_power");
            case CardAttributeType.Magic:
                return Language.text("ui_card_attribute_magic");
            case CardAttributeType.Deft:
                return Language.text("ui_card_attribute_deft");
            case CardAttributeType.Lucky:
                return Language.text("ui_card_attribute_lucky");
            // Any type not listed falls back to the HP text.
            default:
                return Language.text("ui_card_attribute_hp");
        }
    }

    internal static string GetAttribute(EquipCfg equip)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        for (int i = 0; i < equip.myAttribute.Count; i++)
        {
            // AppendLine leaves a line break after each attribute, including the last one.
            builder.AppendLine(string.Format("{0}+{1}", GetAttributeName(equip.myAttribute[i].type), equip.myAttribute[i].num));
        }
        return builder.ToString();
    }

    internal static string GetAttribute(AttrPlusCfg equip)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        for (int i = 0; i < equip.AllAttribute.Count; i++)
        {
            // The value is multiplied by 100, so 0.25 shows as 25%.
            builder.AppendLine(string.Format("{0}+{1}%", GetAttributeName(equip.AllAttribute[i].attribute), equip.AllAttribute[i].value * 100d));
        }
        return builder.ToString();
    }

    internal static string NoneEquip()
    {
        return Language.text("ui_card_notEquip");
    }

    internal static string GetAttributeChange(int atb)
    {
        // Zero and positive values get a green tag and an explicit plus; negatives get a red tag
        // and keep their own minus. For example, 3 gives [00ff00]+3 and -2 gives [ff0000]-2.
        return atb >= 0 ? "[00ff00]+" + atb : "[ff0000]" + atb;
    }
    internal static string GetNum(int num)
    {
        return "x" + num;
    }
}
