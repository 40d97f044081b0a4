/*
 * Shows one obtained card: its career icon, name, career name, six attribute values, growth value
 * and model texture, plus a decompose note when the card was turned into items. InitData takes a
 * CardVo and refreshes everything at once. A click on "BJTexture" asks UIGetCardDatMgr for the
 * next queued card. That manager either opens this view again with the next card or hides it, so
 * queued cards are shown one after another.
 */
using UnityEngine;
using UIFramework;

namespace SynoLio.Square
{
    public class UIGetCardPanel : UIBasePanel
    {
        UITexture icon;
        UILabel cardName;
        UILabel cardJob;
        UILabel growthValue;
        UILabel PhysiqueValue;
        UILabel PowerValue;
        UILabel DeftValue;
        UILabel SolidValue;
        UILabel MagicValue;
        UILabel LuckyValue;

        UITexture model;

        /// <summary>
        /// Created the first time a card is shown and updated for later cards, so one model object
        /// serves this panel.
        /// </summary>
        UIModel CardModel;

        int currdex;

        CardVo card;

        GameObject fenjie;
        UILabel fenjieLabel;

        protected override void InitPanelProperty()
        {
            m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
            m_PanelProperty.panelType = UIPanelType.Secondary;
        }

        protected override void OnBindPanelElements()
        {
            icon = GameObjectUtil.FindChildComponent<UITexture>(this.transform, "CardImage/Image/IconTexture");
            cardName = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "CardImage/Image/RoleName");
            cardJob = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "CardImage/Image/JobName");
            PhysiqueValue = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Datas/TZ/Value");
            PowerValue = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Datas/LL/Value");
            DeftValue = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Datas/LQ/Value");
            SolidValue = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Datas/JS/Value");
            MagicValue = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Datas/ML/Value");
            LuckyValue = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Datas/XY/Value");
            growthValue = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "GrowthValue/Value");

            model = GameObjectUtil.FindChildComponent<UITexture>(this.transform, "CardImage/model");

            fenjie = GameObjectUtil.FindChildGO(this.transform, "fenjie"); ;
            fenjieLabel = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "fenjie/Label");

            // The background click advances the queue instead of closing the panel; the manager
            // closes it when no card is left.
            MyEventListener.Get(transform.Find("BJTexture").gameObject).onClick = delegate (GameObject g)
            {
                PureSingleton<UIGetCardDatMgr>.instance.GetNext();

            };

        }

        public override void InitData(object par)
        {
            card = par as CardVo;
            // RefreshCard runs right away, so the elements must already be bound when InitData is
            // called.
            RefreshCard();
        }

        private void RefreshCard()
        {
            // Every displayed value comes from the card's config career.
            icon.mainTexture = AssetMgr.LoadIcon(card.CardCfg.Career.icon);
            cardName.text = card.CardCfg.Name;
            cardJob.text = card.CardCfg.Career.CareerName;
            PhysiqueValue.text = card.CardCfg.Career.physique.ToString();
            PowerValue.text = card.CardCfg.Career.power.ToString();
            DeftValue.text = card.CardCfg.Career.deft.ToString();
            SolidValue.text = card.CardCfg.Career.solid.ToString();
            MagicValue.text = card.CardCfg.Career.magic.ToString();
            LuckyValue.text = card.CardCfg.Career.lucky.ToString();
            growthValue.text = card.CardCfg.Career.growth.ToString();
            // SetModel must run first, because the next line reads the texture from CardModel.
            SetModel();
            model.mainTexture = CardModel.modelTexture;

            // The note is explicitly turned off for other cards so it does not linger from a
            // previous card.
            if (card.isDecompose)
            {
                fenjie.SetActive(true);
                // The text gets the WorldRule item count and the name of that item from ItemCfg.
                fenjieLabel.text = Language.text("ui_card_decompose", WorldRule.card_same_transform_item_num, BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(WorldRule.card_same_transform_itemid).name);
            }
            else
            {
                fenjie.SetActive(false);
            }
        }

        private void SetModel()
        {

            // The model is built once; later cards only update it with the new career.
            if (CardModel == null)
            {
                CardModel = new UIModel(card.CardCfg.Career, false);
            }
            else
            {
                CardModel.UpdateModel(card.CardCfg.Career);
            }
        }
    }
}
