/*
 * Plays the principality through a GameSession that InCity starts by editing the default PALACE_4,
 * ROLE_1 and GOOD_1 replies before entering the city. The role's fields decide where the player
 * stands: no countryId means outside any principality, countryId 1 means a member of Azure Vale,
 * and a cityIndex with defenCityId means a city already garrisoned. ToMap goes from the city's
 * GuildBtn onto the big map and waits until its cities show. Single answers are written as
 * COUNTRY_n files before the click that sends them, and server pushes come in the ROLE_2 ping
 * reply.
 */
using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The principality, from the city's GuildBtn: joining and leaving, the big map and its
    /// cities (found, look, garrison, withdraw, reward), and a siege called, manned and fought.
    /// </summary>
    public class PrincipalityTests
    {
        /// <summary>Into the city with the palace at level 10 (where the principality opens) and the role's
        /// fields of the principality as given, and goods put first in the bag.</summary>
        static GameSession InCity(string role = "\"cityIndex\": -1", string goods = "")
        {
            // The caller owns the session and disposes it with using.
            var s = new GameSession();
            // Each edit reads the default reply and replaces exact text; if that text is missing,
            // Replace leaves the file as it was, so a change in the default replies would silently
            // undo the edit.
            string palace = File.ReadAllText(Path.Combine(s.ServerData, "replies", "PALACE_4.json"));
            // Turns level 1 into level 10, the palace level where the principality opens.
            s.Write("replies/PALACE_4.json", palace.Replace("\"level\": 1,", "\"level\": 10,"));
            string login = File.ReadAllText(Path.Combine(s.ServerData, "replies", "ROLE_1.json"));
            // The default role argument equals the searched text, so by default the login reply is
            // unchanged.
            s.Write("replies/ROLE_1.json", login.Replace("\"cityIndex\": -1", role));
            string bag = File.ReadAllText(Path.Combine(s.ServerData, "replies", "GOOD_1.json"));
            // Goods go in front of the existing ones, so a non-empty goods string must end with a
            // comma to keep the array valid, as in " { \"baseId\": 6401, \"goodsNum\": 1 },".
            s.Write("replies/GOOD_1.json", bag.Replace("\"goods\": [", "\"goods\": [" + goods));
            // Entering comes last so that login and palace requests read the edited files.
            s.ToCity();
            return s;
        }

        /// <summary>From the city through the principality's panel onto the big map of the role's country.</summary>
        static void ToMap(GameSession s)
        {
            s.Click("MenuBottom/Center/GuildBtn");
            s.Click("MyState/HadPrincipallity/IntoBigMap");
            // Both the first city icon and the end of the waiting panel are needed before the map
            // takes clicks.
            s.Until(() => s.Shows("SroryMap/PART_City/CityIcon") && !s.Shows("UiWaitingPanel(Clone)"));
        }

        [Fact]
        public void APlayerLooksAtAPrincipalityAndJoinsIt()
        {
            using var s = InCity();
            s.Click("MenuBottom/Center/GuildBtn");
            // With no countryId the panel shows the no-principality state and the list to pick
            // from.
            Assert.True(s.Shows("MyState/NoPrincipallity"));
            Assert.Equal("Azure Vale", s.Text("Grid/Principality1/Pai/Label"));
            s.Click("Grid/Principality1");
            // Looking at a principality fetches its details; 12 members before joining.
            s.Until(() => s.Text("Panel/Part/MemberLabel") == "12");
            Assert.Equal("Join", s.Text("GetInBtn/Label"));
            s.Click("GetInBtn");
            Assert.Equal("Join Azure Vale?", s.Text("UIDialogPanel(Clone)/Label"));
            s.Click("UIDialogPanel(Clone)/Grid/Btn_0");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "You joined the principality.");
            Assert.True(s.Shows("MyState/HadPrincipallity"));
            // Joining adds the player, 12 becoming 13.
            Assert.Equal("13", s.Text("MyState/HadPrincipallity/MemberLabel"));
            Assert.Equal("Azure Vale", s.Text("MyState/HadPrincipallity/PrincipallityLabel"));
        }

        [Fact]
        public void AMemberLeavesHisPrincipalityAndAJoinTheServerRefusesIsTold()
        {
            // countryId 1 makes the player a member of Azure Vale.
            using var s = InCity("\"cityIndex\": -1, \"countryId\": 1");
            s.Click("MenuBottom/Center/GuildBtn");
            s.Until(() => s.Text("MyState/HadPrincipallity/MemberLabel") == "12");
            s.Click("Grid/Principality3");
            // A fixed wait, since Until cannot prove that a button never appears.
            s.Wait(0.5f);
            Assert.False(s.Shows("GetInBtn"));
            s.Click("Grid/Principality1");
            s.Until(() => s.Text("GetInBtn/Label") == "Leave");
            s.Click("GetInBtn");
            Assert.Equal("Leave Azure Vale?", s.Text("UIDialogPanel(Clone)/Label"));
            s.Click("UIDialogPanel(Clone)/Grid/Btn_0");
            // After leaving, the panel goes back to the no-principality state and closes the
            // detail view.
            s.Until(() => s.Shows("MyState/NoPrincipallity") && !s.Shows("GetInBtn"));
            Assert.False(s.Shows("MyState/HadPrincipallity"));

            // The server refuses the next join with result 10, shown as a level too low.
            s.Write("replies/COUNTRY_1.json", "[{ \"module\": 23, \"cmd\": 1, \"body\": { \"result\": 10 } }]");
            s.Click("Grid/Principality2");
            s.Until(() => s.Text("GetInBtn/Label") == "Join");
            s.Click("GetInBtn");
            s.Click("UIDialogPanel(Clone)/Grid/Btn_0");
            s.Until(() => s.Text("UITextDialogPanel(Clone)/Part_TextItem") == "Your level is too low.");
            Assert.True(s.Shows("MyState/NoPrincipallity"));
            // The detail view stays on the principality that refused, Iron Marches.
            Assert.Equal("Iron Marches", s.Text("Name/Label"));
        }

        [Fact]
        public void TheBigMapShowsTheCitiesAroundADragLoadsMoreAndTheServerTellsOfChanges()
        {
            using var s = InCity("\"cityIndex\": -1, \"countryId\": 1");
            s.Click("MenuBottom/Center/GuildBtn");
            s.Click("MyState/HadPrincipallity/IntoBigMap");
            // The first city slot holds City 7 and the second is level 2.
            s.Until(() => s.Text("SroryMap/PART_City/Name/Label") == "City 7");
            Assert.Equal("Lv.2", s.Text("SroryMap/PART_City#2/CityLv"));
            // The third slot has no name because it is an empty cell, the one the founding test
            // uses.
            Assert.False(s.Shows("SroryMap/PART_City#3/Name"));
            Assert.Equal("Iron Marches", s.Text("SroryMap/PART_Capital#2/Name/Label"));
            // A member with no garrison has no own-city strip.
            Assert.False(s.Shows("MyState/MyCity"));
            // Slot 4 lies outside the first load and only appears after the drag.
            Assert.False(s.Shows("SroryMap/PART_City#4"));
            s.Drag("MapAndEnter/SroryMap", -30, -30);
            s.Until(() => s.Text("SroryMap/PART_City#4/Name/Label") == "City 9");
            Assert.Equal("Lv.3", s.Text("SroryMap/PART_City#4/CityLv"));

            // the server tells of a city changed and one founded, with the next ping's reply
            s.Write("replies/ROLE_2.json", "[ { \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": 1700000000000 } },"
                + " { \"module\": 23, \"cmd\": 10001, \"body\": { \"cityVo\": { \"cityIndex\": 530, \"countryId\": 2, \"cityId\": 8, \"cityLevel\": 2, \"cityType\": 1, \"status\": 2 } } },"
                + " { \"module\": 23, \"cmd\": 10003, \"body\": { \"cityVo\": { \"cityIndex\": 531, \"countryId\": 2, \"cityId\": 13, \"cityLevel\": 1, \"cityType\": 1, \"status\": 0 } } } ]");
            // The founded city, 531 with cityId 13, fills the empty third slot.
            s.Until(() => s.Text("SroryMap/PART_City#3/Name/Label") == "City 13", 16);
            // City 8's new status 2 shows as State3 on its slot.
            Assert.True(s.Shows("SroryMap/PART_City#2/State/State3"));
        }

        [Fact]
        public void APlayerFoundsACityOnAnEmptyCellWhenHeHasTheCost()
        {
            using var s = InCity("\"cityIndex\": -1, \"countryId\": 1");
            ToMap(s);
            // An empty cell offers founding and never attack.
            s.Click("SroryMap/PART_City#3/CityIcon");
            Assert.False(s.Shows("MapMenu/AttackBtn"));
            s.Click("MapMenu/CreateBtn");
            Assert.Equal("Fort", s.Text("UICreateCityPanel(Clone)/Name/Label"));
            // The first tab, Fort, costs 50 diamonds.
            Assert.Equal("50", s.Text("NeedItem/Diamonds/Label"));
            s.Click("TapGrid/PART_CityTap#2");
            Assert.Equal("Market town", s.Text("UICreateCityPanel(Clone)/Name/Label"));
            // The second tab, Market town, costs 300 honor.
            Assert.Equal("300", s.Text("NeedItem/Honor/Label"));
            s.Click("UICreateCityPanel(Clone)/CreateBtn");
            // The lack of honor is shown at once, without waiting for any reply.
            Assert.Equal("Not enough honor.", s.Text("UIDialogPanel(Clone)/Label"));
            s.Click("UIDialogPanel(Clone)/Close");
            // Back to the Fort, which the player can pay.
            s.Click("TapGrid/PART_CityTap");
            s.Click("UICreateCityPanel(Clone)/CreateBtn");
            s.Until(() => s.Text("MyState/MyCity/MyCityLabel") == "City 12");
            Assert.False(s.Shows("UICreateCityPanel(Clone)"));
            Assert.Equal("City 12", s.Text("SroryMap/PART_City#3/Name/Label"));
            Assert.Equal("Lv.1", s.Text("SroryMap/PART_City#3/CityLv"));
            // State2 marks the player's own city, as it does after a garrison.
            Assert.True(s.Shows("SroryMap/PART_City#3/State/State2"));
        }

        [Fact]
        public void ACityOfTheOwnPrincipalityIsLookedAtGarrisonedAndLeft()
        {
            using var s = InCity("\"cityIndex\": -1, \"countryId\": 1");
            ToMap(s);
            s.Click("SroryMap/PART_City/CityIcon");
            // A city of the player's own principality cannot be attacked.
            Assert.False(s.Shows("MapMenu/AttackBtn"));
            s.Click("MapMenu/LookBtn");
            s.Until(() => s.Text("Master/Label") == "Edda");
            Assert.Equal("City 7", s.Text("UICityInfoPanel(Clone)/Name/Label"));
            Assert.Equal("60/100", s.Text("Boom/Label"));
            // The defenders list its second member as Finn.
            Assert.Equal("Finn", s.Text("DefensePanel/Grid/PART_CityTeam#2/Name"));
            Assert.Equal("1/3", s.Text("BuildPanel/Grid/PART_CityBuild/Num"));
            // The need is coloured red when the player holds fewer items than the build needs.
            Assert.Equal("[ff0000]200/300", s.Text("BuildPanel/Grid/PART_CityBuild#2/NeedItem"));
            // without the items the build button is greyed and takes no click, so nothing is sent
            s.Write("replies/COUNTRY_14.json", "[{ \"module\": 23, \"cmd\": 14, \"body\": { \"result\": 13 } }]");
            Assert.False(s.Touch("BuildPanel/Grid/PART_CityBuild#2/BuildBtn"));
            // The wait gives any stray reply time to show before the absence is checked.
            s.Wait(1);
            Assert.False(s.Shows("UITextDialogPanel(Clone)/Part_TextItem"));
            s.Click("BuildPanel/Grid/PART_CityBuild/BuildBtn");
            // The first build is allowed, is sent, and the result 13 written above is shown as a
            // server error.
            s.Until(() => s.Text("UITextDialogPanel(Clone)/Part_TextItem") == "The server could not do that.");
            s.Click("UICityInfoPanel(Clone)/ClosedBtn");

            s.Click("SroryMap/PART_City/CityIcon");
            s.Click("MapMenu/GarrisonBtn");
            s.Until(() => s.Text("MyState/MyCity/MyCityLabel") == "City 7");
            Assert.True(s.Shows("SroryMap/PART_City/State/State2"));
            s.Click("SroryMap/PART_City/CityIcon");
            // A city already garrisoned offers withdraw instead of garrison.
            Assert.False(s.Shows("MapMenu/GarrisonBtn"));
            s.Click("MapMenu/WithdrawBtn");
            s.Until(() => !s.Shows("MyState/MyCity"));
            Assert.False(s.Shows("SroryMap/PART_City/State/State2"));
        }

        [Fact]
        public void AGarrisonedCityGivesItsRewardAndTheNextTimeRunsFromTheServersAnswer()
        {
            // The role already garrisons city 9 at index 528 in country 2.
            using var s = InCity("\"cityIndex\": 528, \"countryId\": 2, \"defenCityId\": 9");
            // A finishTime of 0 means the reward is ready now.
            s.Write("replies/COUNTRY_3.json", "[{ \"module\": 23, \"cmd\": 3, \"body\": { \"result\": 0, \"defenCity\": 9, \"defenCityIndex\": 528, \"finishTime\": 0, \"cityList\": ["
                + "{ \"cityIndex\": 528, \"countryId\": 2, \"cityId\": 9, \"cityLevel\": 2, \"cityType\": 1, \"status\": 0 } ] } }]");
            ToMap(s);
            Assert.Equal("City 9", s.Text("MyState/MyCity/MyCityLabel"));
            Assert.Equal("00:00:00", s.Text("MyState/MyCity/NextTime/NumLabel"));
            s.Click("MyState/MyCity/GetReward");
            // The reward reply gives two items, 300 and 20.
            s.Until(() => s.Text("GTI/Reward/Panel/Grid/PART_Item/ItemNum") == "300");
            Assert.Equal("20", s.Text("GTI/Reward/Panel/Grid/PART_Item#2/ItemNum"));
            // The next reward time restarts at about one hour, taken from the server's answer.
            Assert.StartsWith("00:59:", s.Text("MyState/MyCity/NextTime/NumLabel"));
        }

        [Fact]
        public void AMemberCallsASiegeSeesItsAttackersSendsOneAwayAndAttacks()
        {
            // One good with baseId 6401 is put in the bag, the item a siege call needs.
            using var s = InCity("\"cityIndex\": -1, \"countryId\": 1", " { \"baseId\": 6401, \"goodsNum\": 1 },");
            ToMap(s);
            s.Click("SroryMap/PART_City#2/CityIcon");
            Assert.Equal("City 8", s.Text("MapMenu/NameLabel"));
            // City 8 belongs to another principality, so it offers attack and not founding.
            Assert.False(s.Shows("MapMenu/CreateBtn"));
            s.Click("MapMenu/AttackBtn");
            // The call needs one item and the bag holds one.
            Assert.Equal("1/1", s.Text("NeedItem/ItemQu/ItemNum"));
            s.Click("UICallAttackCityPanel(Clone)/AttackBtn");
            // A called siege starts with the caller as its only attacker out of 5.
            s.Until(() => s.Text("SroryMap/PART_City#2/State/State1/Label") == "Siege 1/5");
            Assert.Equal("City 8", s.Text("MyState/CallSiege/AttackCityLabel"));
            Assert.Equal("1/5", s.Text("MyState/CallSiege/TeamLabel"));
            // The siege timer starts at about ten minutes.
            Assert.StartsWith("00:09:", s.Text("MyState/CallSiege/AttackTime/NumLabel"));

            s.Click("MyState/CallSiege/SetTeam");
            // The team view lists 3 of 5 attackers.
            s.Until(() => s.Text("zhushou/Label") == "Attackers 3/5");
            Assert.Equal("Bram", s.Text("Panel/Grid/PART_CityTeam#2/Name"));
            s.Click("Panel/Grid/PART_CityTeam#2/KickBtn");
            s.Until(() => s.Text("zhushou/Label") == "Attackers 2/5");
            // Kicking the second attacker moves the next one, Cole, into its place.
            Assert.Equal("Cole", s.Text("Panel/Grid/PART_CityTeam#2/Name"));
            s.Click("UICityAttTeamPanel(Clone)/ClosedBtn");
            // Closing the team view brings the new count back to the siege strip.
            s.Until(() => s.Text("MyState/CallSiege/TeamLabel") == "2/5");

            s.Click("MyState/CallSiege/AttackBtn");
            // Attacking opens the battle view against the city's principality.
            s.Until(() => s.Text("TopPart/EnemyName") == "Iron Marches");
            Assert.Equal("City 8", s.Text("TopPart/Label"));
            Assert.Equal("Hero01", s.Text("BottomPart/TeamPanel/Grid/PART_FigTeam/PlayerName"));
            // the battle's end comes with the next ping's reply
            s.Write("replies/ROLE_2.json", "[ { \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": 1700000000000 } },"
                + " { \"module\": 24, \"cmd\": 10002, \"body\": { \"isWin\": true, \"resultVo\": { \"items\": [ { \"itemId\": 3, \"num\": 40 } ] } } } ]");
            // The win's reward, item 3 with 40, appears on the result panel.
            s.Until(() => s.Text("Win/IfGetReward/Panel/Grid/PART_Item/ItemNum") == "40", 16);
            s.Click("UIWinOrLostPanel(Clone)/ClosedBtn");
            // Closing the result returns to the city.
            s.Until(() => s.Shows("TopLeft/PlayerName") && !s.Shows("TopPart/EnemyName"));
        }
    }
}
