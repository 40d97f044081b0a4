using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Battles and the world boss (issue 14): the team, monster missions, caves, PvP and its log,
    /// the world boss and the fights on the city map, from the city the start leads to.
    /// </summary>
    public class BattleTests
    {
        const string Float = "UITextDialogPanel(Clone)/Part_TextItem";

        /// <summary>The player's knights (CARD 1): fighting 300, 250 and 200.</summary>
        static string Cards(int count)
        {
            var cards = new[] { 300, 250, 200 }.Take(count).Select((fighting, i) =>
                "{ \"onlyId\": " + (140101 + i) + ", \"cardId\": 1401, \"career\": 1401, \"name\": \"\", \"level\": 5, \"fighting\": " + fighting +
                ", \"HP\": 100, \"ATK\": 40, \"DEF\": 5, \"MTK\": 0, \"CoolDown\": 1, \"Dodge\": 0, \"skill\": [], \"equipList\": [], \"crystal\": [] }");
            return "[ { \"module\": 6, \"cmd\": 1, \"body\": { \"result\": 0, \"cardList\": [ " + string.Join(", ", cards) +
                " ], \"currCardLimit\": 20, \"buyRoleCount\": 0 } } ]";
        }

        static GameSession InCity(int cards = 2)
        {
            var s = new GameSession();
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
            s.Until(() => s.Text("xinxi/zhanli/Label") == "550");
            Assert.Equal("2/2", s.Text("xinxi/Duiwu/Label"));
            s.Click("MyHeroPanel/Grid/PART_Card#3");
            s.Until(() => s.Text(Float) == "The team is full.");
            Assert.False(s.Shows("CurrentTeamPanel/Grid/PART_Card#3"));
            s.Click("BaoBtn");
            s.Until(() => s.Text("TopLeft/FightForce/FightForceNum") == "550");
            Assert.False(s.Shows("BaoBtn"));
        }

        const string Row = "TaskView/Grid/PART_FightMission";

        [Fact]
        public void AMonsterMissionIsFoughtOnTheMapAndWon()
        {
            using var s = new GameSession();
            s.Write("replies/CARD_1.json", Cards(2));
            s.Write("replies/TASK_3.json", "[ { \"module\": 4, \"cmd\": 3, \"body\": { \"taskList\": [ { \"taskId\": 201, \"status\": 0 }, { \"taskId\": 202, \"status\": 0 } ] } } ]");
            s.ToCity();
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            Assert.Equal("Goblin Camp", s.Text(Row + "#1/MissionName"));
            s.Click(Row + "#1/AcceptBtn");
            s.Click("MyHeroPanel/Grid/PART_Card#1");
            s.Click("MyHeroPanel/Grid/PART_Card#2");
            s.Until(() => s.Text("CostCoin/CostCNum") == "20");
            s.Click("BaoBtn");
            s.Until(() => !s.Shows(Row));

            // while the fight goes on, a second mission is refused
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            Assert.Equal("Wolf Den", s.Text(Row + "#2/MissionName"));
            s.Click(Row + "#2/AcceptBtn");
            s.Until(() => s.Text(Float) == "A battle of this kind is already under way.");
            Assert.False(s.Shows("BaoBtn"));
            s.Click("UIFightMissionPanel(Clone)/ClosedBtn");

            s.Until(() => s.Shows("Win/IfGetReward/Panel/Grid/PART_Item#2"), 40);
            Assert.False(s.Shows("Win/IfGetReward/Panel/Grid/PART_Item#3"));
            Assert.Equal("20", s.Text("Win/IfGetReward/Panel/Grid/PART_Item#2/ItemNum"));
            s.Click("UIWinOrLostPanel(Clone)/ClosedBtn");
            s.Click("Mission&Ddaily/Guide_Main_Mission");
            s.Until(() => !s.Shows(Row + "#2"));
            Assert.Equal("Wolf Den", s.Text(Row + "#1/MissionName"));
        }
    }
}
