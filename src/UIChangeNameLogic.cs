/*
 * Wires the rename panel's confirm button for two targets chosen by panel.type. A player rename
 * needs enough diamonds and input that passes VerifyInput. A card rename also checks length bounds
 * from WorldRule and renames the card selected in UICardDataMgr. On success the panel hides before
 * the request is sent; a failed check leaves it open.
 */
using UIFramework;


public class UIChangeNameLogic:UIBaseLogic<UIChangeNamePanel>
{
    protected override void InitPanel()
    {
        panel.OnChangePlayerName = (UnityEngine.GameObject go) =>
         {
             if (panel.type == UIChangeNameType.Player && UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.player_change_name) && VerifyInputUtil.VerifyInput(panel.NameInput.value, true))
             {
                 Hide();
                 UIRoleRequest.ChangeName(panel.NameInput.value);
             }
             // A separate if rather than else, so each confirm checks both types; only one can
             // match a given panel.type.
             if (panel.type == UIChangeNameType.Card)
             {
                 if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.card_change_name_cost)
                     && VerifyInputUtil.VerifyInput(panel.NameInput.value, WorldRule.card_change_name_shortLength, WorldRule.card_change_name_longLength, true))
                 {
                     Hide();
                     UICardRequest.ChangeCardName(PureSingleton<UICardDataMgr>.instance.SelectedCard.onlyId, panel.NameInput.value);
                 }
             }
         };
    }
}
