/*
 * Registers no handlers or observers for the pokedex panel.
 */
using UnityEngine;

public class UIPokedexLogic:UIBaseLogic<UIPokedexPanel>
{
    protected override void InitPanel()
    {
    }
}
