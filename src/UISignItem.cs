/*
 * Drives one day's cell in a monthly sign-in grid: it binds the child widgets once, then each data
 * update sets the title and reward and picks one of five button states. The server time is read
 * once at bind and reused by every later refresh, so the states reflect that moment rather than
 * the live clock. A day starts at 4 a.m.: before that hour the previous calendar day counts as
 * today. Clicks send a sign request or, after a money check and a confirmation dialog, a make-up
 * request for this cell's day.
 */
using System;
using UnityEngine;
public class UISignItem : GridPartItem<UIWelfareNetVo.SignInfoVo>, IDispose
{
    internal UIWelfareNetVo.SignInfoVo data;
    UILabel name;
    UIBagItem reward;
    UIButton AcceptBtn;
    UISprite AcceptBtn_Spt;
    UILabel ButtonName;
    DateTime server;
    GameObject buqian;
    UILabel buqianCost;
    int id;
    public UISignItem() { }
    public override void OnBindItemElements(UnityEngine.GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TitleName");
        var grid = GameObjectUtil.FindChildTF(go, "RewardGrid");
        reward = new UIBagItem(GameObjectUtil.FindChildGO(grid, "PART_Item1"));
        AcceptBtn = GameObjectUtil.FindChildComponent<UIButton>(go.transform, "Bottom");
        AcceptBtn_Spt = AcceptBtn.GetComponent<UISprite>();
        ButtonName = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Bottom/Label");
        buqian = GameObjectUtil.FindChildGO(go.transform, "Bottom2");
        buqianCost = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Bottom2/CostNum");
        MyEventListener.Get(go.FindChild("Bottom")).onClick = _ =>
        {
            // The enabled flag set by RefreshItem gates the request, so only the signable state
            // sends a sign.
            if (AcceptBtn.enabled)
                UIWelfareRequest.Sign();
        };
        MyEventListener.Get(go.FindChild("Bottom2")).onClick = _ =>
        {
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds,WorldRule.welfare_buqian_cost,true))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_buqian_info", WorldRule.welfare_buqian_cost), () =>
                    {
                        // data is read when the dialog is confirmed, so the day sent is whatever
                        // this cell holds at that moment.
                        UIWelfareRequest.BuQian(data.days);
                    }, null);
            }
        };
        server = TimerUtils.GetServerTime();
    }
    public override void UpdateItem(UIWelfareNetVo.SignInfoVo item)
    {
        data = item;
        // data is assigned before this check. On null input, or on a missing config below, the
        // method returns early and leaves the earlier title, reward and button state on screen.
        if (item == null)
        {
            OutLog.Log("UIWelfareNetVo.SignInfoVo Is Null");
            return;
        }
        this.name.text = Language.text("ui_month_day", server.Month, item.days);
        DailySignCfg signcfg = BaseCfgHelper<DailySignCfgHelper, DailySignCfg>.instance.GetCfg(item.days);
        if (signcfg == null)
        {
            OutLog.Log("DailySignCfg Is Null,This Id is" + item.days);
            return;
        }
        this.reward.UpdateItem(signcfg.Rewad);
        RefreshItem();
    }
    public override void RefreshItem()
    {
        // Reads data without a null check, so it needs a prior non-null UpdateItem.
        if (data.isSign)
        {
            this.AcceptBtn.enabled = false;
            AcceptBtn.gameObject.SetActive(true);
            buqian.SetActive(false);
            ButtonName.text = Language.text("ui_alredy_sign");
            this.AcceptBtn_Spt.spriteName = "按钮-红色按钮（正常）";
        }
        else if (server.Day == data.days && server.Hour >= 4 || server.Day - 1 == data.days && server.Hour < 4)        //计算可签到时间跨天操作
        {
            // For example, at 03:00 on the 10th, the cell for day 9 lands here because it equals
            // Day minus 1 and the hour is before 4.
            this.AcceptBtn.enabled = true;
            AcceptBtn.gameObject.SetActive(true);
            buqian.SetActive(false);
            ButtonName.text = Language.text("UI_Sign");
            this.AcceptBtn_Spt.spriteName = "按钮-红色按钮（正常）";
        }
        else if (data.days >= (server.Day - WorldRule.welfare_buqian_days) && data.days < server.Day && server.Hour >= 4)   //可以补签
        {
            // If welfare_buqian_days were 3, then at 05:00 on the 10th the days 7 to 9 would show
            // the make-up button with its cost.
            this.AcceptBtn.enabled = false;
            AcceptBtn.gameObject.SetActive(false);
            buqian.SetActive(true);
            buqianCost.text = WorldRule.welfare_buqian_cost.ToString();
        }
        else if (server.Hour < 4 && data.days >= (server.Day - 1 - WorldRule.welfare_buqian_days) && data.days < server.Day - 1)     //可以补签 跨天
        {
            // Before 4 a.m. the window shifts back one day, so with 3 at 03:00 on the 10th it
            // covers days 6 to 8.
            this.AcceptBtn.enabled = false;
            AcceptBtn.gameObject.SetActive(false);
            buqian.SetActive(true);
            buqianCost.text = WorldRule.welfare_buqian_cost.ToString();
        }
        else
        {
            // Future days and days older than the window show a sign button in the disabled
            // sprite.
            this.AcceptBtn.enabled = false;
            AcceptBtn.gameObject.SetActive(true);
            buqian.SetActive(false);
            ButtonName.text = Language.text("UI_Sign");
            this.AcceptBtn_Spt.spriteName = AcceptBtn.disabledSprite;
        }
    }
    public void Dispose()
    {

    }
}
