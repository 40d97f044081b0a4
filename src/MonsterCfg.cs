/*
 * Holds one monster row keyed by id, with display, movement, combat, skill and drop fields. It is
 * marked serializable and inherits CloneBase.
 */
using System;

[System.Serializable]
public class MonsterCfg : CloneBase, ICfg
{
    public int id;
    public string name;
    public string icon;
    public string model;
    public double scale;
    public string COffset;
    public string CScale;
    public string HitFx;
    public double FightRange;
    public double HateRange;
    public double speed;
    public MonsterType type;
    public int hp;
    public int ack;
    public int magic;
    public int defense;
    public double rate;
    public double dodge;
    public int skillId;
    public int dropId;

    /// <summary>
    /// The name is localized through Language.text on each read.
    /// </summary>
    public string Name { get { return Language.text(name); } }
    /// <summary>
    /// 配置表的自定义Key
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    /// <summary>
    /// 数值初始化
    /// </summary>
    public void Init()
    {
    }
}
