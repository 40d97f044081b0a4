/*
 * One skill slot of a card: the constructor binds the slot's widgets and click handlers once, and
 * UpdateItem fills the slot either as empty or from a skill id. Clicking the slot opens the
 * learn-skill panel for the stored card and index. The Delete button asks for confirmation and
 * then sends a delete request for that index.
 */
using UnityEngine;

public class UICardSkillItem
{
    protected UISprite SkillBJ;
    protected UITexture SkillIcon;
    protected UILabel SkillName;
    protected UILabel SkillDesc;
    protected GameObject NotSkill;
    protected GameObject Delete;

    internal SkillCfg skill;
    internal int index;
    internal CardVo card;

    public UICardSkillItem(GameObject go)
    {
        SkillBJ = GameObjectUtil.FindChildComponent<UISprite>(go, "quality");
        SkillIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "skillIcon");
        SkillName = GameObjectUtil.FindChildComponent<UILabel>(go, "Sname");
        SkillDesc = GameObjectUtil.FindChildComponent<UILabel>(go, "Atyp1");
        NotSkill = GameObjectUtil.FindChild(go, "NoEqu");
        Delete = GameObjectUtil.FindChild(go, "Delete");

        // These handlers read the card and index fields only when clicked, so they act on whatever
        // the latest UpdateItem stored.
        MyEventListener.Get(go).onClick = g =>
 {
     MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card_LearnSkill, card, index);
 };
        // NotSkill and Delete are optional children; when they are absent, they are skipped here
        // and in both UpdateItem forms.
        if (Delete)
            MyEventListener.Get(Delete).onClick = g =>
   {
       UIDialog.ShowTwoBtn(Language.text("UI_Delet_Skill_Tips"), () =>
        {
            UICardRequest.DeleteSkill(card.onlyId, index);
        }, null);
   };
    }

    /// <summary>
    /// Empty-slot form: clears the text and icon and uses the EItemQuality.Write frame; because
    /// skill is null here, NotSkill is shown and Delete is hidden.
    /// </summary>
    public void UpdateItem(CardVo card, int index)
    {
        this.card = card;
        this.index = index;
        skill = null;
        SkillIcon.mainTexture = null;
        SkillName.text = SkillDesc.text = string.Empty;
        SkillBJ.spriteName = UIBagUtil.GetQuality(EItemQuality.Write);

        if (NotSkill)
            NotSkill.SetActive(skill == null);

        if (Delete)
            Delete.SetActive(skill != null && card.CardCfg.cardType != CardType.Monster);
    }

    /// <summary>
    /// An id with no SkillCfg falls back to the empty form. Otherwise the frame follows the skill's
    /// rarity, and Delete appears only for non-monster cards, so monster skills cannot be removed
    /// from this slot.
    /// </summary>
    public void UpdateItem(CardVo card, int index, int skillId)
    {
        skill = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillId);

        if (skill == null)
        {
            UpdateItem(card, index);
            return;
        }
        this.card = card;
        this.index = index;
        SkillIcon.mainTexture = AssetMgr.LoadIcon(skill.icon);
        SkillName.text = skill.Name;
        SkillDesc.text = skill.Description;
        SkillBJ.spriteName = UIBagUtil.GetQuality(skill.rarity);

        if (NotSkill)
            NotSkill.SetActive(skill == null);

        if (Delete)
            Delete.SetActive(skill != null && card.CardCfg.cardType != CardType.Monster);
    }


}
