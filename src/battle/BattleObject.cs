using static GameType;
namespace battle
{
    /// <summary>
    /// Who a fighter is, taken from the card, monster or battle card it was made from: its ids,
    /// side, wave and the MapPosCfg spot that its battle type gives it.
    /// </summary>
    public class BattleObject
    {
        public bool isCardSource;
        public bool isOur;
        public BattleType battleType;
        /// <summary>
        /// Only id of the card or monster; for a battle card its cardId.
        /// </summary>
        public long cardId;
        /// <summary>
        /// CardCfg id of a card, MonsterCfg id of a monster.
        /// </summary>
        public int baseCardId;
        public int career;
        public int maxHp;
        public int groupId;
        public int battleId;
        public int wave;
        public int positionId;

        /// <summary>
        /// One of our own cards, which lives in the hotel between its outings.
        /// </summary>
        public BattleObject(CardVo card)
        {
            isCardSource = true;
            isOur = true;
            battleType = card.battleType;
            SetCard(card);
            cardId = card.onlyId;
            positionId = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetHotelPositionID();
        }

        public BattleObject(MonsterVo monster, int positionID, int groupID, BattleType battleType)
        {
            this.battleType = battleType;
            cardId = monster.onlyId;
            baseCardId = monster.monsterId;
            groupId = groupID;
            positionId = positionID;
        }

        public BattleObject(BattleCardVo battleCard, BattleType battleType, bool isOur)
        {
            this.battleType = battleType;
            this.isOur = isOur;
            isCardSource = battleCard.configSource == 0;
            cardId = battleCard.cardId;
            groupId = battleCard.groupId;
            battleId = battleCard.battleId;
            wave = battleCard.wave;
            // A monster of a battle has no card, its cardId is its MonsterCfg id.
            baseCardId = (int)battleCard.cardId;
            if (battleCard.cardVo != null)
            {
                SetCard(battleCard.cardVo);
            }
            MapPosCfgHelper pos = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance;
            switch (battleType)
            {
                case BattleType.MonsterTaskBattle:
                    positionId = isCardSource ? pos.GetHotelPositionID() : PureSingleton<MonsterTaskBattleDataMgr>.instance.monsterBattle.positionId;
                    break;
                case BattleType.WorldBossBattle:
                    positionId = isCardSource ? pos.GetMyPositionID() : pos.GetBossPositionID();
                    break;
                case BattleType.PvpBattle:
                    positionId = isOur ? pos.GetPkPositionID() : pos.GetPkHotelPositionID();
                    break;
                case BattleType.CountryBattle:
                    positionId = isOur ? pos.GetMyCountry() : pos.GetEnemyCountry(wave);
                    break;
                default:
                    positionId = pos.GetHotelPositionID();
                    break;
            }
        }

        void SetCard(CardVo card)
        {
            baseCardId = card.cardId;
            career = card.CareerCfg.id;
            maxHp = card.HP;
        }
    }
}
