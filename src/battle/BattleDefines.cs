/*
 * Declares battle command codes, battle states, config sources and a damage-receiving contract,
 * none of which share state. BattleCmd's high band skips 10003.
 */
namespace battle
{
    public enum BattleCmd
    {
        KILL_MONSTER = 1,
        BATTLE_CARD = 2,
        CARD_DEAD = 3,
        BRUSH_MONSTER = 10001,
        PUSH_CARD_RESURRECTION = 10002,
        PUSH_NEXT_REST_CARD = 10004,
    }

    public enum BattleState
    {
        None = 0,
        BackHome = 1,
        CaveTaskMoving = 2,
        MovingToTarget = 3,
        MovingToMonsterPoint = 4,
        Fighting = 5,
        TaskFight = 6,
        TaskFinished = 7,
        Patrol = 8,
        Waiting = 9,
        Dead = 10,
    }

    public enum EConfigSource
    {
        Card = 0,
        Monster = 1,
    }

    /// <summary>
    /// Damage takes either a plain int amount or a DamageVo, while SkillDamage takes only an int.
    /// </summary>
    public interface IDamage
    {
        void Damage(HBattleActor form, int damageNum);
        void Damage(HBattleActor form, DamageVo damage);
        void SkillDamage(HBattleActor form, int damageNum);
    }
}
