/// <summary>
/// Treasure-box entry grouped by type, which TreasureTypeCfg.AllReward collects; Guarantee is true
/// only when guarantee is 1.
/// </summary>
public class TreasureBoxCfg : ICfg
{
    public int id;
    public int type;
    public int guarantee;
    public int cardId;
    public int star;
    public int itemId;
    public int number;
    public int weight;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }

    public bool Guarantee { get { return guarantee == 1; } }
}
