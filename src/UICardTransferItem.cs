/*
 * Shows one career in the transfer panel: a frame sprite chosen by the career's star value, the
 * icon, the name, a rendered model texture, and the transfer count as "+N".
 */
using UnityEngine;

public class UICardTransferItem
{
    private UIModel CardModel;

    private UITexture IconTexture;
    private UILabel JobName;
    private UITexture model;
    private UILabel TransferTime;
    private UISprite Image;

    public UICardTransferItem(GameObject go)
    {
        IconTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "Image/IconTexture");
        JobName = GameObjectUtil.FindChildComponent<UILabel>(go, "Image/JobName");
        model = GameObjectUtil.FindChildComponent<UITexture>(go, "model");
        TransferTime = GameObjectUtil.FindChildComponent<UILabel>(go, "TransferTime");
        Image = GameObjectUtil.FindChildComponent<UISprite>(go, "Image");
    }

    public void UpdateItem(CareerCfg career, int transfer)
    {
        Image.spriteName = "人物底框-" + career.star;
        IconTexture.mainTexture = AssetMgr.LoadIcon(career.icon);
        JobName.text = career.CareerName;

        // The UIModel is built on the first update and then reused through UpdateModel, so
        // repeated updates do not create new models.
        if (CardModel == null)
            CardModel = new UIModel(career, false);
        else
            CardModel.UpdateModel(career);

        model.mainTexture = CardModel.modelTexture;
        TransferTime.text = "+" + transfer;
        // Set after the new texture is assigned, so the icon stays at 80 by 80.
        IconTexture.width = IconTexture.height = 80;
    }
}
