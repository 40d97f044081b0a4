/*
 * Builds a city session whose server data raises the palace to level 10, gives three cards of
 * known fighting power and, when asked, a running hire. It then drives the hire panels through
 * hiring a team, a running hire's progress, its renewal switch, recall, and rewards pushed with
 * pings. InCity rewrites the reply files before ToCity, so the replies the city loads already
 * carry these values.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Mercenaries: a team hired out from the city's hire button, and a running hire
    /// looked at, its renewal switched and called back for its reward.
    /// </summary>
    public class HireCorpsTests
    {
        /// <summary>Into the city with the palace at level 10 (the hire opens at 8, a team of 9), the cards
        /// 1001, 1002 and 1003 (fighting 300, 200, 100) and the hire as given.</summary>
        static GameSession InCity(string hire = null)
        {
            // The caller owns the returned session and disposes it through its using declaration.
            var s = new GameSession();
            string palace = File.ReadAllText(Path.Combine(s.ServerData, "replies", "PALACE_4.json"));
            // This replaces the exact text "\"level\": 1," in the palace reply; if that spacing
            // differs in the file, Replace changes nothing and the palace stays as copied.
            s.Write("replies/PALACE_4.json", palace.Replace("\"level\": 1,", "\"level\": 10,"));
            // Index i gives onlyId 1001 + i, pairing 1001, 1002 and 1003 with fighting 300, 200
            // and 100. Picking the first and third cards therefore sums to 300 + 100 = 400.
            string cards = string.Join(", ", new[] { 300, 200, 100 }.Select((fighting, i) => "{ \"onlyId\": " + (1001 + i)
                + ", \"cardId\": 201, \"career\": 201, \"name\": \"\", \"level\": 1, \"fighting\": " + fighting + ", \"HP\": 60, \"skill\": [], \"equipList\": [], \"crystal\": [] }"));
            s.Write("replies/CARD_1.json", "[{ \"module\": 6, \"cmd\": 1, \"body\": { \"result\": 0, \"cardList\": [ " + cards + " ], \"currCardLimit\": 10, \"buyRoleCount\": 0 } }]");
            // The MERCENARY_1 reply is rewritten only when a hire is given; otherwise the copied
            // file's reply stands.
            if (hire != null) s.Write("replies/MERCENARY_1.json", "[{ \"module\": 25, \"cmd\": 1, \"body\": " + hire + " }]");
            s.ToCity();
            return s;
        }

        [Fact]
        public void ATeamIsHiredOutForTheChosenTimeAndPay()
        {
            using var s = InCity();
            s.Click("Mission&Ddaily/Guide_Main_HireCorps");
            s.Click("MyHeroPanel/Grid/PART_Card#1");
            s.Click("MyHeroPanel/Grid/PART_Card#3");
            s.Until(() => s.Text("xinxi/zhanli/Label") == "400");
            s.Click("BaoBtn");
            s.Until(() => s.Text("Inanout/Commission/jinbi/Label") == "100");
            Assert.Equal("400", s.Text("xinxi/zhanli/Label"));
            Assert.Equal("2/9", s.Text("xinxi/Duiwu/Label"));
            Assert.Equal("2 h", s.Text("TimeSelect/Grid/TimeTpys2/Label"));
            Assert.Equal("Hunts for gold in the near hills.", s.Text("Inanout/Output/Label"));
            Assert.False(s.Shows("TimeSelect/Toggle"));
            // The second hire type shows the renewal toggle and drops the commission from 100 to
            // 10. Choosing the 2 h time then raises it to 18.
            s.Click("ChoiceTpys/HireTpy2");
            Assert.True(s.Shows("TimeSelect/Toggle"));
            Assert.Equal("10", s.Text("Inanout/Commission/jinbi/Label"));
            s.Click("TimeSelect/Grid/TimeTpys2");
            Assert.Equal("Raids a smugglers' den, twice the loot.", s.Text("Inanout/Output/Label"));
            Assert.Equal("18", s.Text("Inanout/Commission/jinbi/Label"));
            s.Click("GoBtn");
            s.Until(() => !s.Shows("UIHireCorpsPanel(Clone)"));
            s.Click("TopLeft/SettingBtn");
            // Only the hired cards, #1 and #3, carry a state label; #2 has none.
            s.Until(() => s.Text("MyHeroPanel/Grid/PART_Card#1/State/StateLabel") == "Hired out");
            Assert.False(s.Shows("MyHeroPanel/Grid/PART_Card#2/State/StateLabel"));
            Assert.Equal("Hired out", s.Text("MyHeroPanel/Grid/PART_Card#3/State/StateLabel"));

            // the hire ends: its reward, pushed with the next ping, frees the two cards
            s.Write("replies/ROLE_2.json", "[{ \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": 1700000000000 } }, { \"module\": 25, \"cmd\": 10001,"
                + " \"body\": { \"result\": 0, \"time\": 600, \"reward\": { \"items\": [ { \"itemId\": 1, \"num\": 77 } ], \"cards\": [] } } }]");
            // The reward rides on the next ping's reply, so this wait is longer than the click
            // waits.
            s.Until(() => s.Shows("Other/Confirm"), 16);
            s.Click("Other/Confirm");
            // The team panel is closed and opened again so the cards are drawn afresh after the
            // reward freed them.
            s.Click("UISetTeamPanel(Clone)/ClosedBtn");
            s.Click("TopLeft/SettingBtn");
            s.Until(() => s.Shows("MyHeroPanel/Grid/PART_Card#3"));
            Assert.False(s.Shows("MyHeroPanel/Grid/PART_Card#1/State/StateLabel"));
            Assert.False(s.Shows("MyHeroPanel/Grid/PART_Card#3/State/StateLabel"));
        }

        [Fact]
        public void ARunningHireShowsItsProgressSwitchesRenewalAndIsCalledBackForItsReward()
        {
            // hired for 2 hours on diamonds, half an hour left
            using var s = InCity("{ \"endTime\": 1700001800000, \"timeId\": 5, \"isRenew\": true, \"fighting\": 400, \"cardList\": [ 1001, 1003 ] }");
            s.Click("Mission&Ddaily/Guide_Main_HireCorps");
            // With 30 of 120 minutes left, 90 are done, which the progress label shows as 75%.
            s.Until(() => s.Text("Jindu/valueLabel") == "75%");
            Assert.Equal("18", s.Text("Inanout/Commission/jinbi/Label"));
            Assert.Equal("Raids a smugglers' den, twice the loot.", s.Text("Inanout/Output/Label"));
            // Switching renewal sends a request; the test waits for its answer before calling the
            // hire back.
            s.Click("UIHiringTheCorpsPanle(Clone)/Toggle");
            s.Until(() => !s.Shows("UiWaitingPanel(Clone)"));
            s.Click("GoBackBtn");
            Assert.Equal("Call the mercenaries back now?", s.Text("UIDialogPanel(Clone)/Label"));
            s.Click("UIDialogPanel(Clone)/Grid/Btn_0");
            // The recall's reward panel lists two items, and the running-hire panel closes.
            s.Until(() => s.Text("Reward/IfGetReward/Panel/Grid/PART_Item/ItemNum") == "450");
            Assert.Equal("12", s.Text("Reward/IfGetReward/Panel/Grid/PART_Item#2/ItemNum"));
            Assert.Equal("00:45", s.Text("Other/AdTime/TimeLabel"));
            Assert.False(s.Shows("UIHiringTheCorpsPanle(Clone)"));

            // a second, smaller reward, pushed with the next ping, shows its own items alone
            s.Click("Other/Confirm");
            s.Write("replies/ROLE_2.json", "[{ \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": 1700000000000 } }, { \"module\": 25, \"cmd\": 10001,"
                + " \"body\": { \"result\": 0, \"time\": 600, \"reward\": { \"items\": [ { \"itemId\": 1, \"num\": 77 } ], \"cards\": [] } } }]");
            s.Until(() => s.Text("Reward/IfGetReward/Panel/Grid/PART_Item/ItemNum") == "77", 16);
            // The earlier reward's second item must be gone, not kept beside the new one.
            Assert.False(s.Shows("Reward/IfGetReward/Panel/Grid/PART_Item#2"));
        }
    }
}
