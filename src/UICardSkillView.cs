/*
 * Skill tab: builds one UICardSkillItem per child of 4Grid, named PART_SKills0 onward, and on
 * update gives slot i the i-th entry of card.skill.
 */
using UnityEngine;

public class UICardSkillView : UICardBaseView
{
    private System.Collections.Generic.List<UICardSkillItem> skillList = new System.Collections.Generic.List<UICardSkillItem>();
    public UICardSkillView(GameObject go)
        : base(go, null)
    {
        var Skills = GameObjectUtil.FindChildTF(go, "4Grid");
        for (int i = 0; i < Skills.childCount; i++)
        {
            skillList.Add(new UICardSkillItem(GameObjectUtil.FindChildGO(Skills, "PART_SKills" + i)));
        }

    }

    public override void UpdateView()
    {
        for (int i = 0; i < skillList.Count; i++)
        {
            // Slots past the card's skill count are shown empty; with 4 slots and 2 skills, slots
            // 2 and 3 are blank.
            if (i >= card.skill.Count)
                skillList[i].UpdateItem(card, i);
            else
                skillList[i].UpdateItem(card, i, card.skill[i]);
        }
    }
}
