/*=====================================================
Description: 物品使用效果的配置
 *=====================================================*/
public class UseItemCfg : ICfg
{
    public int id;
    public int hp;
    public int solid;
    public int power;
    public int mp;
    public int deft;
    public int lucky;
    public int meet;

    /// <summary>
    /// Rows are keyed by id as decimal text, and the empty Init derives nothing from the stat
    /// fields.
    /// </summary>
    public string GetKey() { return id.ToString(); }

    public void Init() { }


}
