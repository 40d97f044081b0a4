/*
 * Daily sign-in row; Init splits reward on '_' and parses fields 1 and 2 into Rewad, without
 * catching malformed input.
 */
using System;

public class DailySignCfg : ICfg
{
    public int id;
    public string reward;

    public ItemData Rewad = new ItemData();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        string[] temp = reward.Split('_');

        Rewad.item = int.Parse( temp[1]);
        Rewad.num = int.Parse(temp[2]);
    }
}
