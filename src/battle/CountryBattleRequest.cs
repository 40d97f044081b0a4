/*
 * Builds and sends country battle requests. Attack shows the waiting screen and sends the target
 * city id under the BATTLE command, and the reception hides that screen when the reply arrives.
 * SelectHate sends the attacker group, attacker and target ids under TO_BATTLE without showing a
 * waiting screen.
 */
namespace battle
{
    public class CountryBattleRequest {

        public static void Attack(int countryCityId)
        {
            UIWaiting.Show();

            CountryBattleNetVo.ToBattleCVo cVo = new CountryBattleNetVo.ToBattleCVo();
            cVo.countryCityId = countryCityId;
            GameSocket.SendMessage(ENetModule.COUNTRYBATTLE, (int)UICountryBattleCmd.BATTLE, cVo);
        }

        public static void SelectHate(int attackGroup, int attackId, int targetId)
        {
            CountryBattleNetVo.ToSelectHateCVo cVo = new CountryBattleNetVo.ToSelectHateCVo();
            cVo.attackGroupId = attackGroup;
            cVo.atttackId = attackId;
            cVo.targetId = targetId;
            GameSocket.SendMessage(ENetModule.COUNTRYBATTLE, (int)UICountryBattleCmd.TO_BATTLE, cVo, false);
        }
    }
}
