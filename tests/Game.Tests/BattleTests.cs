/*
 * Drives the game through a GameSession to check battles: the defense team, monster missions,
 * caves, duels and their log, the world boss and a monster met on the city map. Each test first
 * writes canned replies into the server's data, files such as replies/CARD_1.json that hold a JSON
 * array of messages with module, cmd and body. It then clicks screen paths and waits with Until
 * for a text or an object. Cards, Missions and AtLevel5 build those replies. Every write that the
 * entry into the city must see comes before ToCity.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Battles and the world boss: the team, monster missions, caves, PvP and its log,
    /// the world boss and the fights on the city map, from the city the start leads to.
    /// </summary>
    public class BattleTests
    {
        /// <summary>
        /// Path of the short notice the game floats over the screen, as for a full team or a
        /// refused second fight.
        /// </summary>
        const string Float = "UITextDialogPanel(Clone)/Part_TextItem";

        /// <summary>The player's knights (CARD 1): fighting 300, 250 and 200.</summary>
        static string Cards(int count, int hp = 100)
        {
            // Take(count) caps the list at three fightings, so a count above 3 still gives three
            // knights; Cards(2) gives onlyIds 140101 and 140102 with fighting 300 and 250, both
            // with cardId 1401, ATK 40 and the given HP.
            var cards = new[] { 300, 250, 200 }.Take(count).Select((fighting, i) =>
                "{ \"onlyId\": " + (140101 + i) + ", \"cardId\": 1401, \"career\": 1401, \"name\": \"\", \"level\": 5, \"fighting\": " + fighting +
                ", \"HP\": " + hp + ", \"ATK\": 40, \"DEF\": 5, \"MTK\": 0, \"CoolDown\": 1, \"Dodge\": 0, \"skill\": [], \"equipList\": [], \"crystal\": [] }");
            // All the knights go into one message, module 6 and command 1, the number in the file
            // name CARD_1.
            return "[ { \"module\": 6, \"cmd\": 1, \"body\": { \"result\": 0, \"cardList\": [ " + string.Join(", ", cards) +
                " ], \"currCardLimit\": 20, \"buyRoleCount\": 0 } } ]";
        }

        static GameSession InCity(int cards = 2)
        {
            var s = new GameSession();
            // Written before ToCity, which returns only once the player's name shows and no
            // request is pending, so the knights are loaded when the test begins.
            s.Write("replies/CARD_1.json", Cards(cards));
            s.ToCity();
            return s;
        }

        [Fact]
        public void TheDefenseTeamIsSavedAndItsFightForceShown()
        {
            using var s = InCity(3);
            s.Click("TopLeft/SettingBtn");
            s.Click("MyHeroPanel/Grid/PART_Card#1");
            s.Click("MyHeroPanel/Grid/PART_Card#2");
            // Cards 1 and 2 bring fighting 300 and 250, so the team's force reads 300 + 250 = 550
            // and its count 2/2.
            s.Until(() => s.Text("xinxi/zhanli/Label") == "550");
            Assert.Equal("2/2", s.Text("xinxi/Duiwu/Label"));
            // With both places taken, the third knight only brings the floating notice and never
            // joins the team.
            s.Click("MyHeroPanel/Grid/PART_Card#3");
            s.Until(() => s.Text(Float) == "The team is full.");
            Assert.False(s.Shows("CurrentTeamPanel/Grid/PART_Card#3"));
            // Saving the team makes its 550 the fight force at the top left and takes the save
            // button away.
            s.Click("BaoBtn");
            s.Until(() => s.Text("TopLeft/FightForce/FightForceNum") == "550");
            Assert.False(s.Shows("BaoBtn"));
        }

        /// <summary>
        /// The rows of the mission list; a #n suffix picks the nth row.
        /// </summary>
        const string Row = "TaskView/Grid/PART_FightMission";

        static void Missions(GameSession s, string monsterTasks, string caveTasks)
        {
            // Each argument is pasted raw into its list, so an empty string gives no tasks of that
            // kind; monster missions go under taskList in TASK 3, caves under caveTaskList in TASK
            // 4.
            s.Write("replies/TASK_3.json", "[ { \"module\": 4, \"cmd\": 3, \"body\": { \"taskList\": [ " + monsterTasks + " ] } } ]");
            s.Write("replies/TASK_4.json", "[ { \"module\": 4, \"cmd\": 4, \"body\": { \"caveTaskList\": [ " + caveTasks + " ] } } ]");
        }

        [Fact]
        public void AMonsterMissionIsFoughtOnTheMapAndWon()
        {
            using var s = new GameSession();
            s.Write("replies/CARD_1.json", Cards(2));
            Missions(s, "{ \"taskId\": 201, \"status\": 0 }, { \"taskId\": 202, \"status\": 0 }", "");
            s.ToCity();
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            Assert.Equal("Goblin Camp", s.Text(Row + "#1/MissionName"));
            s.Click(Row + "#1/AcceptBtn");
            s.Click("MyHeroPanel/Grid/PART_Card#1");
            s.Click("MyHeroPanel/Grid/PART_Card#2");
            // With two knights picked, the mission's cost reads 20 gold.
            s.Until(() => s.Text("CostCoin/CostCNum") == "20");
            s.Click("BaoBtn");
            s.Until(() => !s.Shows(Row));

            // while the fight goes on, a second mission is refused
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            Assert.Equal("Wolf Den", s.Text(Row + "#2/MissionName"));
            s.Click(Row + "#2/AcceptBtn");
            s.Until(() => s.Text(Float) == "A battle of this kind is already under way.");
            // The refused team panel offers no send button and is closed by hand.
            Assert.False(s.Shows("BaoBtn"));
            s.Click("UIFightMissionPanel(Clone)/ClosedBtn");

            // The first fight's end may take up to 40 seconds; its reward shows exactly two items,
            // the second of them 20.
            s.Until(() => s.Shows("Win/IfGetReward/Panel/Grid/PART_Item#2"), 40);
            Assert.False(s.Shows("Win/IfGetReward/Panel/Grid/PART_Item#3"));
            Assert.Equal("20", s.Text("Win/IfGetReward/Panel/Grid/PART_Item#2/ItemNum"));
            s.Click("UIWinOrLostPanel(Clone)/ClosedBtn");
            // Reopened, the list has one row left: the won Goblin Camp is gone and Wolf Den moves
            // up to the first row.
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            s.Until(() => !s.Shows(Row + "#2"));
            Assert.Equal("Wolf Den", s.Text(Row + "#1/MissionName"));
        }

        [Fact]
        public void AMissionTeamIsNotSentWithGoldForOneCardOnly()
        {
            using var s = new GameSession();
            // Missions are written before AtLevel5, whose ToCity is the entry that reads them; its
            // 15 gold is below the 20 the send costs.
            Missions(s, "{ \"taskId\": 201, \"status\": 0 }", "");
            AtLevel5(s, 15);
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            s.Click(Row + "#1/AcceptBtn");
            s.Click("MyHeroPanel/Grid/PART_Card#1");
            s.Click("MyHeroPanel/Grid/PART_Card#2");
            s.Until(() => s.Text("CostCoin/CostCNum") == "20");
            s.Click("BaoBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Not enough gold.");
            Assert.True(s.Shows("BaoBtn"));
        }

        /// <summary>
        /// The start of a reply to the ping, module 2 command 2, left without its closing bracket:
        /// tests append pushes after a comma and end with " ]", or close it bare as Ping + " ]".
        /// </summary>
        const string Ping = "[ { \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": 1700000000000 } }";

        [Fact]
        public void ACaveRunsWithItsHeroesAndEndsWithItsRewards()
        {
            using var s = new GameSession();
            s.Write("replies/CARD_1.json", Cards(2));
            // One cave task, 301, and no monster missions.
            Missions(s, "", "{ \"taskId\": 301, \"status\": 0 }");
            s.ToCity();
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            Assert.Equal("Dark Cave", s.Text(Row + "#1/MissionName"));
            s.Click(Row + "#1/AcceptBtn");
            s.Click("MyHeroPanel/Grid/PART_Card#1");
            s.Click("MyHeroPanel/Grid/PART_Card#2");
            s.Click("BaoBtn");

            // half of the cave's 30 minutes have gone; the heroes walk in and take their places
            s.Until(() => s.Text("jindu/TimeLabel") == "50%");
            s.Until(() => s.Shows("jindu/HeroGrid/Anchor/PART_Card#2"));
            Assert.True(s.Shows("jindu/ChestGrid/PART_Chest/ChestOpen"));
            Assert.True(s.Shows("jindu/EnemyGrid/PART_Enemy#1"));
            Assert.False(s.Shows("jindu/EnemyGrid/PART_Enemy#2"));

            // the server's next pushes come with the pings' replies: a hero and a monster fall, then
            // the cave is won
            s.Write("replies/ROLE_2.json", Ping + ", { \"module\": 19, \"cmd\": 10003, \"body\": { \"cardId\": 1401 } }," +
                " { \"module\": 19, \"cmd\": 10004, \"body\": { \"monsterId\": 1402 } } ]");
            // Both knights share cardId 1401; its fall takes away the hero in the second place and
            // leaves the first, and the fallen monster empties the enemy grid.
            s.Until(() => !s.Shows("jindu/HeroGrid/Anchor/PART_Card#2"), 16);
            Assert.True(s.Shows("jindu/HeroGrid/Anchor/PART_Card#1"));
            Assert.False(s.Shows("jindu/EnemyGrid/PART_Enemy"));
            // Replaces the earlier pushes with two ends for task 301: the mission's (module 4,
            // isWinner) and the cave's (module 19, isWin).
            s.Write("replies/ROLE_2.json", Ping + ", { \"module\": 4, \"cmd\": 10004, \"body\": { \"isWinner\": true, \"taskId\": 301 } }," +
                " { \"module\": 19, \"cmd\": 10002, \"body\": { \"taskId\": 301, \"isWin\": true } } ]");
            s.Until(() => s.Shows("Win/IfGetReward/Panel/Grid/PART_Item#3"), 16);
            Assert.False(s.Shows("jindu/TimeLabel"));
            s.Click("UIWinOrLostPanel(Clone)/ClosedBtn");
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            s.Until(() => !s.Shows(Row));
        }

        /// <summary>In the city with a level 5 palace, where the duel and the world boss are open.</summary>
        static GameSession AtLevel5(int gold = 5000)
        {
            var s = new GameSession();
            AtLevel5(s, gold);
            return s;
        }

        /// <summary>
        /// For a session whose own replies are already written, since ToCity comes last here. It
        /// writes two knights, a level 5 palace with only city 1, and goods where baseId 1 holds
        /// the gold count and baseId 2 holds 100.
        /// </summary>
        static void AtLevel5(GameSession s, int gold = 5000)
        {
            s.Write("replies/CARD_1.json", Cards(2));
            s.Write("replies/PALACE_4.json", "[ { \"module\": 5, \"cmd\": 4, \"body\": { \"mapId\": 1, \"level\": 5, \"hostelLevel\": 1, \"workShopLevel\": 1," +
                " \"ashramLevel\": 1, \"wareHouseLevel\": 1, \"cityList\": [1], \"currSwitchNum\": 0, \"cardList\": [] } } ]");
            s.Write("replies/GOOD_1.json", "[ { \"module\": 3, \"cmd\": 1, \"body\": { \"result\": 0, \"goods\": [ { \"baseId\": 1, \"goodsNum\": " + gold +
                " }, { \"baseId\": 2, \"goodsNum\": 100 } ], \"currPackageLimit\": 50, \"buyPackageCount\": 0 } } ]");
            s.ToCity();
        }

        /// <summary>
        /// The knights on the duel's bottom part, one figure each.
        /// </summary>
        const string Figure = "BottomPart/TeamPanel/Grid/PART_FigCard";

        [Fact]
        public void ADuelFindsAnEnemyAndIsFoughtInItsCity()
        {
            using var s = AtLevel5();
            s.Click("MenuBottom/Center/FightBtn");
            Assert.Equal("100", s.Text("BeforFind/FindingBtn/Sprite/Label"));
            s.Click("BeforFind/FindingBtn");
            // The first search finds Ragnar with fighting 820; after BackBtn the enemy shown is
            // Sigrid.
            s.Until(() => s.Text("AfterFind/EnemyCityName") == "Ragnar");
            Assert.Equal("820", s.Text("AfterFind/EnemyFight/Vale"));
            s.Click("AfterFind/BackBtn");
            s.Until(() => s.Text("AfterFind/EnemyCityName") == "Sigrid");
            s.Click("AfterFind/FightBtn");

            // The duel counts one enemy against two knights; the second knight stays out of battle
            // (NoBattle) and the first joins it when clicked.
            s.Until(() => s.Text("TopPart/EnemyName") == "Ragnar");
            Assert.Equal("1/1", s.Text("TopPart/EnemyNum"));
            Assert.Equal("2/2", s.Text("BottomPart/OurNum"));
            s.Until(() => s.Shows(Figure + "#2/NoBattle"));
            s.Click(Figure + "#1");
            Assert.True(s.Shows(Figure + "#1/InBattle"));
            s.Until(() => s.Shows("Win/IfGetReward/Panel/Grid/PART_Item#2"), 30);
            Assert.Equal("300", s.Text("Win/IfGetReward/Panel/Grid/PART_Item#1/ItemNum"));
        }

        [Fact]
        public void NoSearchForAnEnemyWithoutTheGold()
        {
            // 50 gold is under the 100 the search costs.
            using var s = AtLevel5(50);
            s.Click("MenuBottom/Center/FightBtn");
            s.Click("BeforFind/FindingBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Not enough gold.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Wait(3);
            Assert.False(s.Shows("AfterFind/EnemyCityName"));
            Assert.True(s.Shows("BeforFind/FindingBtn"));
        }

        const string Log = "Scroll View/Grid/PART_FightingLog";

        [Fact]
        public void TheDuelLogListsTheFightsAndALostDefenseIsAvenged()
        {
            using var s = AtLevel5();
            s.Click("MenuBottom/Center/FightBtn");
            // The rule panel is opened and closed first and the log button's mark still shows;
            // only opening the log takes the mark away.
            s.Click("RuleBtn");
            s.Click("UIFightingRulePanel(Clone)/ClosedBtn");
            Assert.True(s.Shows("LogBtn/Mark"));
            s.Click("LogBtn");
            // The first row, Harald, is a defense lost for 200 gold and can be avenged; the
            // second, Ragnar, won 300 and has no revenge button.
            Assert.Equal("Harald", s.Text(Log + "#1/EnemyName"));
            Assert.Equal("-200", s.Text(Log + "#1/RewardGrid/Gold/Label"));
            Assert.Equal("Revenge", s.Text(Log + "#1/revengeBtn/Label"));
            Assert.Equal("Ragnar", s.Text(Log + "#2/EnemyName"));
            Assert.Equal("+300", s.Text(Log + "#2/RewardGrid/Gold/Label"));
            Assert.False(s.Shows(Log + "#2/revengeBtn"));
            Assert.False(s.Shows("LogBtn/Mark"));
            s.Click(Log + "#1/revengeBtn");
            s.Until(() => s.Text("TopPart/EnemyName") == "Harald");
            s.Until(() => s.Shows(Figure + "#2/NoBattle"));
        }

        [Fact]
        public void ALogOfFightsAtTheSameTimeListsThemAll()
        {
            using var s = new GameSession();
            string fight = "{ \"enemyInfo\": { \"playerId\": 9001, \"name\": \"Ragnar\", \"icon\": \"icon_head_2\", \"level\": 1 }, \"plunderGold\": 300," +
                " \"isWinner\": true, \"recordType\": 0, \"time\": 1699980000000 }";
            // Seventeen copies of one record in PVP 2, written before AtLevel5 so its entry finds
            // them; the 17th row must show, so none is cut.
            s.Write("replies/PVP_2.json", "[ { \"module\": 20, \"cmd\": 2, \"body\": { \"records\": [ " + string.Join(", ", Enumerable.Repeat(fight, 17)) + " ] } } ]");
            AtLevel5(s);
            s.Click("MenuBottom/Center/FightBtn");
            s.Click("LogBtn");
            s.Until(() => s.Text(Log + "#17/EnemyName") == "Ragnar");
        }

        [Fact]
        public void TheWorldBossIsFoughtAfterItsWaitIsBoughtOff()
        {
            using var s = new GameSession();
            // Boss 1 at 60000 of 100000 HP, with a nextBattleBossTime set, so the fight button
            // first counts down.
            s.Write("replies/WORLDBOSS_2.json", "[ { \"module\": 16, \"cmd\": 2, \"body\": { \"result\": 0, \"currBossId\": 1, \"bossHP\": 60000," +
                " \"leaveTime\": 1700003600000, \"maxBossHp\": 100000, \"nextBattleBossTime\": 1700000600000 } } ]");
            AtLevel5(s);
            s.Click("Mission&Ddaily/Guide_Main_WorldBooss");
            s.Until(() => s.Text("Boss/Level/Label") == "Lv.10");
            Assert.Equal("60000/100000", s.Text("Boss/BossHp/BossHpNum"));

            // The damage rank lists Ragnar first, shows the player's own total of 1200, and marks
            // the boss as not killed.
            s.Click("HitRankBtn");
            s.Until(() => s.Text("HitRankPanel/Scroll View/Grid/PART_Rank#1/PlayerName") == "Ragnar");
            Assert.Equal("1200", s.Text("HitRankPanel/MyRankGrid/PART_Rank/HitNum/Num"));
            Assert.True(s.Shows("BJ/KillNot"));
            s.Click("UIDamageRankPanel(Clone)/ClosedBtn");
            s.Click("RewardviewBtn");
            Assert.Equal("5000", s.Text("HitRankPanel/Grid/PART_FightReward#2/HitNum/Num"));
            Assert.Equal("2-10", s.Text("DamageRankPanel/Grid/PART_KillReward#2/RankNumber"));
            s.Click("UIDamageRewardPanel(Clone)/ClosedBtn");

            Assert.StartsWith("Ready in", s.Text("FightBtn/Label"));
            // The first click offers to clear the wait for 10 diamonds, and Btn_0 accepts it.
            s.Click("FightBtn");
            Assert.Equal("Clear the wait for 10 diamonds?", s.Text("UIDialogPanel(Clone)/Label"));
            s.Click("UIDialogPanel(Clone)/Grid/Btn_0");
            s.Until(() => s.Text("FightBtn/Label") == "Fight");
            s.Click("FightBtn");

            // on the boss's map: its blood bar follows the server's polls, then the fight's end
            s.Until(() => s.Text("BossBlood/BossBlood/LayerNum") == "x6");
            Assert.Equal(" / 100000", s.Text("BossBlood/BossBlood/MapHp"));
            // On the map the hit count reaches 1400, above the 1200 the rank showed, within 30
            // seconds.
            s.Until(() => s.Text("WorldBoss/HitBy/HitNum") == "1400", 30);
            s.Until(() => s.Shows("WorldBoss/donghua/IfGetReward/Panel/Grid/PART_Item"));
            s.Click("UIWinOrLostPanel(Clone)/ClosedBtn");
            s.Until(() => s.Shows("Mission&Ddaily/Guide_Main_WorldBooss"));
        }

        [Fact]
        public void ABossKilledBeforeItsTimeIsUpOffersNoFight()
        {
            using var s = new GameSession();
            // A boss at 0 HP both in WORLDBOSS 2 and in the later WORLDBOSS 6 reply, with no next
            // fight time.
            s.Write("replies/WORLDBOSS_2.json", "[ { \"module\": 16, \"cmd\": 2, \"body\": { \"result\": 0, \"currBossId\": 1, \"bossHP\": 0," +
                " \"leaveTime\": 1700003600000, \"maxBossHp\": 100000, \"nextBattleBossTime\": 0 } } ]");
            s.Write("replies/WORLDBOSS_6.json", "[ { \"module\": 16, \"cmd\": 6, \"body\": { \"bossHp\": 0 } } ]");
            AtLevel5(s);
            s.Click("Mission&Ddaily/Guide_Main_WorldBooss");
            s.Until(() => s.Shows("Boss/Dead"));
            s.Wait(2);
            Assert.False(s.Shows("UIWorldBossPanel(Clone)/FightBtn"));
        }

        [Fact]
        public void ATrollOnTheMapKillsAKnightAndFallsToTheOther()
        {
            using var s = new GameSession();
            // Knights of 90 HP instead of 100.
            s.Write("replies/CARD_1.json", Cards(2, 90));
            s.ToCity();
            // the troll comes with the ping's reply, once
            s.Write("replies/ROLE_2.json", Ping + ", { \"module\": 9, \"cmd\": 10001, \"body\": { \"groudOnlyId\": 7, \"positionId\": 1402," +
                " \"monsterList\": [ { \"onlyId\": 5001, \"monsterId\": 1404 } ] } } ]");
            // Battle object 3 stands beside the two knights' bars; it may take 20 seconds to come.
            s.Until(() => s.Shows("UIBattleObjectPanel(Clone)/PART_BattleObject#3/PART_BattleActorHp/BloodTiao"), 20);
            s.Write("replies/ROLE_2.json", Ping + " ]");

            // the knights and the troll have their bars; a hit shows its number, a kill its reward,
            // and the knight the troll killed rests in the hostel
            s.Until(() => s.Text("UIBattleDamagePanel/PART_Damage/Num") == "-95");
            // The troll's fall pays 30 gold, shown in the bottom reward grid within 20 seconds.
            s.Until(() => s.Text("MenuBottom/RewardGrid/PART_GuajiGetReward/DI/Panel/Label") == "Found Gold x30", 20);
            s.Click("PART_BuildBrand#4/NamePart");
            s.Until(() => s.Text("UIBuildingPanel(Clone)/Role/Label") == "1");
            Assert.True(s.Shows("UIBuildingPanel(Clone)/Role/Panel/Grid/PART_Card"));
        }
    }
}
