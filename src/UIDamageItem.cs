using UnityEngine;
using battle;

/// <summary>
/// Damage number over a fighter's head (UI_Fight/PART_Damage). It follows the fighter, or stays
/// where it last saw it, and removes itself when its fade tween ends. Skill hits show in yellow,
/// heals (negative damage) with a plus.
/// </summary>
public class UIDamageItem : MonoBehaviour
{
    private HBattleActor actor;
    private Vector3 target;
    private UILabel num;
    private TweenAlpha ta;

    void Awake()
    {
        num = GameObjectUtil.FindChildComponent<UILabel>(transform, "Num");
        ta = GameObjectUtil.FindChildComponent<TweenAlpha>(transform, "Num");
        ta.AddOnFinished(() =>
            {
                Destroy(gameObject);
            });
    }

    public void SetDamage(DamageVo damage)
    {
        actor = damage.GetActor();
        if (actor != null)
        {
            target = actor.modelTop.position;
        }
        num.text = damage.damage < 0 ? "+" + (-damage.damage) : "-" + damage.damage;
        num.color = damage.isSkill ? Color.yellow : Color.red;
        Update();
    }

    void Update()
    {
        if (actor != null)
        {
            target = actor.modelTop.position;
        }
        if (Camera.main != null)
        {
            Vector3 result = Camera.main.WorldToScreenPoint(target);
            result.z = 0;
            transform.position = UICamera.mainCamera.ScreenToWorldPoint(result);
        }
    }
}
