/*
 * Holds the payload for the item details popup: either an item config or a card config, with the
 * other set to null. It also carries the source cell's UI position and an offset that
 * UIBagItemDetailsPanel adds to that position when placing the popup.
 */
using UnityEngine;

public class UIBagItemDetailsData
{
    public ItemCfg ItemCfg;
    public CardCfg CardCfg;
    public Vector2 position;
    public Vector2 offset;

    public UIBagItemDetailsData(ItemCfg item, Vector2 position, Vector2 offset = default(Vector2))
    {
        this.ItemCfg = item;
        this.CardCfg = null;
        this.position = position;
        this.offset = offset;
    }

    public UIBagItemDetailsData(CardCfg card, Vector2 position, Vector2 offset = default(Vector2))
    {
        this.CardCfg = card;
        this.ItemCfg = null;
        this.position = position;
        this.offset = offset;
    }
}
