/*
 * Drives a GameSession through the main city and checks what the screen shows, while the server's
 * answers are JSON reply files written under replies/ before the action that asks for them. Frame
 * builds one message of module, cmd and body. Palace wraps a one-message PALACE_4 reply, and
 * WithPing puts pushes into the ROLE_2 reply so they come with the next ping. Each reply file is
 * named after the module and cmd it answers, and its first frame carries that same cmd number.
 * Writes that shape the city come before ToCity, and a later write serves the next request of that
 * name, as the building and ashram tests rely on.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The main city: building plates and upgrade tips, main buttons and their locks, the
    /// buildings, upgrades and finishing them now, the workshop's gold and the ashram's experience,
    /// the offline reward, the change of city, the hostel and the on-hook gains.
    /// </summary>
    public class MainCityTests
    {
        /// <summary>
        /// Path of the floating text line where short refusals and notices appear, such as "Opens
        /// at palace level 3." or a server's error text.
        /// </summary>
        const string Float = "UITextDialogPanel(Clone)/Part_TextItem";
        const string Dialog = "UIDialogPanel(Clone)";
        const string Building = "UIBuildingPanel(Clone)";
        /// <summary>
        /// The ping reply's own frame; its last_packate_time is the point the timers below count
        /// from, so a finishTime of 1700000600000 lies 600000 ms, ten minutes, after it.
        /// </summary>
        const string Ping = "{ \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": 1700000000000 } }";

        /// <summary>
        /// The body is pasted in raw, so it must already be valid JSON: Frame(13, 4, "{ \"result\":
        /// 0 }") gives { "module": 13, "cmd": 4, "body": { "result": 0 } }.
        /// </summary>
        static string Frame(int module, int cmd, string body) { return "{ \"module\": " + module + ", \"cmd\": " + cmd + ", \"body\": " + body + " }"; }

        /// <summary>
        /// Only the palace level and the card list vary; every other building stays at level 1 with
        /// city list [1]. The cardList text goes between brackets, so "" gives an empty list and
        /// "140101" a one-card list.
        /// </summary>
        static string Palace(int level, string cardList = "")
        {
            return "[" + Frame(5, 4, "{ \"mapId\": 1, \"level\": " + level + ", \"hostelLevel\": 1, \"workShopLevel\": 1, \"ashramLevel\": 1," +
                " \"wareHouseLevel\": 1, \"cityList\": [1], \"currSwitchNum\": 0, \"cardList\": [" + cardList + "] }") + "]";
        }

        /// <summary>The server's next pushes come with the reply to the ping (every 15 s).</summary>
        static void WithPing(GameSession s, params string[] frames) { s.Write("replies/ROLE_2.json", "[" + Ping + ", " + string.Join(", ", frames) + "]"); }

        /// <summary>
        /// Plate types as the first test reads them: 1 palace, 2 ashram, 3 workshop, 4 hostel, 5
        /// warehouse.
        /// </summary>
        static string Plate(int type) { return "PART_BuildBrand#" + type; }

        [Fact]
        public void TheCityShowsItsBuildingsAndTheUpgradeThatCanBePaid()
        {
            using var s = new GameSession();
            s.ToCity();
            Assert.Equal("Palace", s.Text(Plate(1) + "/NamePart/Label"));
            Assert.Equal("Lv.1", s.Text(Plate(1) + "/NamePart/BuildLv"));
            Assert.Equal("Ashram", s.Text(Plate(2) + "/NamePart/Label"));
            Assert.Equal("Workshop", s.Text(Plate(3) + "/NamePart/Label"));
            Assert.Equal("Hostel", s.Text(Plate(4) + "/NamePart/Label"));
            Assert.Equal("Warehouse", s.Text(Plate(5) + "/NamePart/Label"));
            // With the default workshop reply the store is too low for a harvest icon.
            Assert.False(s.Shows(Plate(3) + "/HarvestPart"));
            // the palace's 1000 gold and 100 honor are there; the others wait for a higher palace
            Assert.True(s.Shows("BudingTips#1/PART_BuildUpLv"));
            Assert.False(s.Shows("BudingTips#2/PART_BuildUpLv"));
            // 900 gold is below the palace's 1000 gold cost, so the pushed value must hide the tip
            // again.
            WithPing(s, Frame(3, 10003, "{ \"goodsId\": 1, \"goodsNum\": 900, \"wayType\": 0 }"));
            // The wait of 16, one more than the 15 s ping period, leaves time for the next ping to
            // bring the push.
            s.Until(() => s.Text("TopLeft/Gold/GoldVal") == "900", 16);
            Assert.False(s.Shows("BudingTips#1/PART_BuildUpLv"));
        }

        [Fact]
        public void ALockedButtonTellsThePalaceLevelItNeeds()
        {
            using var s = new GameSession();
            s.ToCity();
            // The fight button is locked at palace level 1 while the bag button is not.
            Assert.True(s.Shows("MenuBottom/Center/FightBtn/locked"));
            Assert.False(s.Shows("MenuBottom/Center/BagBtn/locked"));
            s.Click("MenuBottom/Center/FightBtn");
            s.Until(() => s.Text(Float) == "Opens at palace level 3.");
            // A locked button only shows the notice; its panel never opens.
            Assert.False(s.Shows("UIFindEnemyPanel(Clone)"));
            s.Click("MenuBottom/Center/BagBtn");
            s.Until(() => s.Shows("UIBagPanel(Clone)"));
        }

        [Fact]
        public void APlateOpensItsBuilding()
        {
            using var s = new GameSession();
            // Written before ToCity so the workshop's store request, sent when its panel opens,
            // gets 300 back.
            s.Write("replies/WORKSHOP_4.json", "[" + Frame(13, 4, "{ \"result\": 0, \"currGold\": 300 }") + "]");
            s.ToCity();
            s.Click(Plate(1) + "/NamePart");
            Assert.Equal("Palace", s.Text(Building + "/Bj/Sprite/Label"));
            Assert.Equal("Lv.1", s.Text(Building + "/xinxi/BuildingLv"));
            Assert.Equal("Defenders 2, hunters 2", s.Text(Building + "/xinxi/Infor1"));
            // The palace stores nothing, so it has no progress bar.
            Assert.False(s.Shows(Building + "/Jindu"));
            // the palace's own finish push (PALACE 10001) shows in the open view
            WithPing(s, Frame(5, 10001, "{ \"level\": 2 }"));
            s.Until(() => s.Text(Building + "/xinxi/BuildingLv") == "Lv.2", 16);
            s.Click(Building + "/ClosedBtn");
            // the workshop asks the server for its store first
            s.Click(Plate(3) + "/NamePart");
            s.Until(() => s.Text(Building + "/Bj/Sprite/Label") == "Workshop");
            // 300 comes from the WORKSHOP_4 reply and 1000 is the store's size at level 1.
            Assert.Equal("300/1000", s.Text(Building + "/Jindu/Label"));
            Assert.Equal("Gold 10 a minute, store 1000", s.Text(Building + "/xinxi/Infor1"));
            s.Click(Building + "/ClosedBtn");
            s.Click(Plate(2) + "/NamePart");
            s.Until(() => s.Text(Building + "/Bj/Sprite/Label") == "Ashram");
            // No ASHRAM_4 reply is written here, so the ashram shows an empty store.
            Assert.Equal("0/1000", s.Text(Building + "/Jindu/Label"));
        }

        [Fact]
        public void AnUpgradeIsConfirmedAndRunsItsTimerUnlessTheServerRefusesIt()
        {
            using var s = new GameSession();
            // A refusal (result 503) comes first, to check that nothing starts when the server
            // says no.
            s.Write("replies/BUILDING_1.json", "[" + Frame(21, 1, "{ \"result\": 503, \"type\": 1, \"finishTime\": 0 }") + "]");
            s.ToCity();
            s.Click(Plate(1) + "/NamePart");
            s.Click(Building + "/LevelUpBtn");
            // The tips panel lists the palace's cost (1000 gold, 100 honor), a one-minute build
            // time and the level-2 effect.
            Assert.Equal("1000", s.Text("xinxi/Jinbi/Label"));
            Assert.Equal("100", s.Text("xinxi/Rongyao/Label"));
            Assert.Equal("00:01:00", s.Text("xinxi/zhanli/Label"));
            Assert.Equal("Defenders 3, hunters 3", s.Text("xinxi/After/Infor1"));
            s.Click("UIBuildUpLevelTipsPanel(Clone)/LevelUpBtn");
            s.Until(() => s.Text(Dialog + "/Label") == "Upgrade this building?");
            // Btn_0 accepts the dialog and sends the upgrade request.
            s.Click(Dialog + "/Grid/Btn_0");
            s.Until(() => s.Text(Float) == "This building is already upgrading.");
            // A refused upgrade must not start the timer.
            Assert.False(s.Shows(Building + "/Time"));

            // Now the server accepts; the finish time is ten minutes after the ping time.
            s.Write("replies/BUILDING_1.json", "[" + Frame(21, 1, "{ \"result\": 0, \"type\": \"$type\", \"finishTime\": 1700000600000 }") + "]");
            s.Click(Building + "/LevelUpBtn");
            s.Click("UIBuildUpLevelTipsPanel(Clone)/LevelUpBtn");
            s.Click(Dialog + "/Grid/Btn_0");
            s.Until(() => s.Shows(Building + "/Time"));
            // Ten minutes left, minus the few seconds already run, reads as 00:09:5x.
            Assert.StartsWith("00:09:5", s.Text(Building + "/Time/Label"));
            // Ten minutes at a minute a diamond gives 10 diamonds to finish now.
            Assert.Equal("10", s.Text(Building + "/Time/Diamonds/Label"));
            Assert.False(s.Shows("UIBuildUpLevelTipsPanel(Clone)"));
            // A building that is upgrading offers no upgrade tip.
            Assert.False(s.Shows("BudingTips#1/PART_BuildUpLv"));
        }

        [Fact]
        public void FinishingAnUpgradeNowRaisesThePalaceAndOpensItsModules()
        {
            using var s = new GameSession();
            // The palace starts at level 2 so that finishing takes it to 3, where the fight button
            // opens.
            s.Write("replies/PALACE_4.json", Palace(2));
            // 300000 ms after the ping time, five minutes to run.
            s.Write("replies/BUILDING_1.json", "[" + Frame(21, 1, "{ \"result\": 0, \"type\": \"$type\", \"finishTime\": 1700000300000 }") + "]");
            // The finish reply carries the result, the building's new level and the diamond count
            // left after paying, all in one answer.
            s.Write("replies/BUILDING_2.json", "[" + Frame(21, 2, "{ \"result\": 0 }") + ", " +
                Frame(21, 10001, "{ \"type\": \"$type\", \"level\": 3, \"currPackageLimit\": 50, \"currRoleLimit\": 20 }") + ", " +
                Frame(3, 10003, "{ \"goodsId\": 2, \"goodsNum\": 95, \"wayType\": 0 }") + "]");
            s.ToCity();
            Assert.True(s.Shows("MenuBottom/Center/FightBtn/locked"));
            s.Click(Plate(1) + "/NamePart");
            s.Click(Building + "/LevelUpBtn");
            s.Click("UIBuildUpLevelTipsPanel(Clone)/LevelUpBtn");
            s.Click(Dialog + "/Grid/Btn_0");
            s.Until(() => s.Shows(Building + "/Time"));
            // five minutes left at a minute a diamond
            s.Click(Building + "/LevelUpBtn");
            s.Until(() => s.Text(Dialog + "/Label") == "Finish the upgrade now for 5 diamonds?");
            s.Click(Dialog + "/Grid/Btn_0");
            s.Until(() => s.Text(Plate(1) + "/NamePart/BuildLv") == "Lv.3");
            // The top bar's level follows the palace's level.
            Assert.Equal("Lv.3", s.Text("TopLeft/LvLabel"));
            Assert.Equal("Lv.3", s.Text(Building + "/xinxi/BuildingLv"));
            Assert.False(s.Shows(Building + "/Time"));
            Assert.Equal("95", s.Text("TopLeft/Diamond/DiamondVal"));
            // Level 3 is the palace level the lock notice named, so the button opens.
            Assert.False(s.Shows("MenuBottom/Center/FightBtn/locked"));
        }

        [Fact]
        public void StoredGoldAndExperienceAreCollectedFromThePlates()
        {
            using var s = new GameSession();
            // Store replies for both buildings, written before ToCity so the plates already know
            // the amounts on entering.
            s.Write("replies/WORKSHOP_4.json", "[" + Frame(13, 4, "{ \"result\": 0, \"currGold\": 900 }") + "]");
            s.Write("replies/ASHRAM_4.json", "[" + Frame(14, 4, "{ \"result\": 0, \"currExp\": 700 }") + "]");
            // The collect reply gives the 900 taken and a gold update to 5900.
            s.Write("replies/WORKSHOP_3.json", "[" + Frame(13, 3, "{ \"result\": 0, \"goldNum\": 900 }") + ", " +
                Frame(3, 10003, "{ \"goodsId\": 1, \"goodsNum\": 5900, \"wayType\": 0 }") + "]");
            s.ToCity();
            // 900 of 1000 gold is past the 0.8 mark, 700 of 1000 experience is not
            Assert.True(s.Shows(Plate(3) + "/HarvestPart/CoinIcon"));
            Assert.False(s.Shows(Plate(2) + "/HarvestPart"));
            s.Click(Plate(3) + "/HarvestPart/CoinIcon");
            s.Until(() => s.Text("TopLeft/Gold/GoldVal") == "5900");
            // The reward panel shows the amount collected, not the new total.
            Assert.Equal("900", s.Text("UIGetItemPanel(Clone)/GTI/Reward/Panel/Grid/PART_Item/ItemNum"));
            // Collecting empties the store, so the harvest icon goes away.
            Assert.False(s.Shows(Plate(3) + "/HarvestPart"));

            // A new store reply, so opening the ashram asks again and 850 of 1000 passes the 0.8
            // mark.
            s.Write("replies/ASHRAM_4.json", "[" + Frame(14, 4, "{ \"result\": 0, \"currExp\": 850 }") + "]");
            // The reward panel must be closed before the plates take clicks again.
            s.Click("UIGetItemPanel(Clone)/ViewBg/GetItem");
            s.Click(Plate(2) + "/NamePart");
            s.Until(() => s.Shows(Plate(2) + "/HarvestPart/EXPIcon"));
            // The ashram offers experience, never gold.
            Assert.False(s.Shows(Plate(2) + "/HarvestPart/CoinIcon"));
            s.Click(Building + "/ClosedBtn");
            s.Click(Plate(2) + "/HarvestPart/EXPIcon");
            // The 800 shown comes from the collect reply, not from the 850 in store.
            s.Until(() => s.Text("UIGetItemPanel(Clone)/GTI/Reward/Panel/Grid/PART_Item/ItemNum") == "800");
            Assert.False(s.Shows(Plate(2) + "/HarvestPart"));
        }

        [Fact]
        public void TheOfflineRewardIsGivenOnEnteringAndEmptiesTheStores()
        {
            using var s = new GameSession();
            // The offline reward push (PALACE 10002) rides along with the workshop's store reply
            // on entering.
            s.Write("replies/WORKSHOP_4.json", "[" + Frame(13, 4, "{ \"result\": 0, \"currGold\": 900 }") + ", " +
                Frame(5, 10002, "{ \"goldNum\": 300, \"expNum\": 200 }") + "]");
            s.ToCity();
            // Gold and experience make two reward items, so the second one's appearance means both
            // are there.
            s.Until(() => s.Shows("UIGetItemPanel(Clone)/GTI/Reward/Panel/Grid/PART_Item#2"));
            Assert.Equal("300", s.Text("UIGetItemPanel(Clone)/GTI/Reward/Panel/Grid/PART_Item#1/ItemNum"));
            Assert.Equal("200", s.Text("UIGetItemPanel(Clone)/GTI/Reward/Panel/Grid/PART_Item#2/ItemNum"));
            // Though the store reply said 900, the offline reward empties the stores, so no
            // harvest icon shows.
            Assert.False(s.Shows(Plate(3) + "/HarvestPart"));
        }

        [Fact]
        public void ACityIsBoughtWithDiamondsAndAnOwnedOneIsMovedTo()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("TopLeft/TeamBtn");
            // The current city's name is shown in the settings panel.
            Assert.Equal("Green Valley", s.Text("User/SetCity/InputName/Label"));
            s.Click("User/SetCity/ChangeBtn");
            const string City = "Panel/Grid/PART_SelectCity";
            // Four cities are listed; waiting for the fourth means the list is filled.
            s.Until(() => s.Shows(City + "#4"));
            // Labels give each city's state: in use, owned, or for sale with its price.
            Assert.Equal("In use", s.Text(City + "#1/SelectedBtn/Label"));
            Assert.Equal("Use", s.Text(City + "#2/SelectedBtn/Label"));
            Assert.Equal("Buy", s.Text(City + "#3/SelectedBtn/Label"));
            Assert.Equal("100 diamonds", s.Text(City + "#3/illustrationLabel"));
            s.Click(City + "#3/SelectedBtn");
            s.Until(() => s.Text(Dialog + "/Label") == "Buy this city for 100 diamonds?");
            s.Click(Dialog + "/Grid/Btn_0");
            s.Until(() => s.Text(City + "#3/SelectedBtn/Label") == "Use");
            // Once bought, the city shows "Use" and no price.
            Assert.False(s.Shows(City + "#3/illustrationLabel"));

            s.Click(City + "#2/SelectedBtn");
            // Moving to an owned city renames it in the panel and closes the list.
            s.Until(() => s.Text("User/SetCity/InputName/Label") == "Stone Harbour");
            Assert.False(s.Shows("UIChangeCityPanel(Clone)"));
            // The move happens in place, without a loading screen.
            Assert.False(s.Shows("UiLoadingPanel(Clone)"));
            Assert.Equal("Palace", s.Text(Plate(1) + "/NamePart/Label"));
            // the heroes go out on the new map, and the old city's level labels and plates are gone
            s.Until(() => s.Shows("UIBattleObjectPanel(Clone)/PART_BattleObject"));
            s.Until(() => !s.Shows("BudingTips#6") && !s.Shows(Plate(6)));
        }

        [Fact]
        public void AHostelCardRestsUntilTheServerEndsItsRest()
        {
            using var s = new GameSession();
            // One hero card, 140101, so the hostel has a card to rest.
            s.Write("replies/CARD_1.json", "[" + Frame(6, 1, "{ \"result\": 0, \"cardList\": [ { \"onlyId\": 140101, \"cardId\": 1401, \"career\": 1401," +
                " \"name\": \"\", \"level\": 5, \"fighting\": 300, \"HP\": 100, \"ATK\": 40, \"DEF\": 5, \"skill\": [], \"equipList\": [], \"crystal\": [] } ]," +
                " \"currCardLimit\": 20, \"buyRoleCount\": 0 }") + "]");
            // The palace reply puts card 140101 into the hostel's card list.
            s.Write("replies/PALACE_4.json", Palace(1, "140101"));
            s.ToCity();
            s.Click(Plate(4) + "/NamePart");
            Assert.Equal("Hostel", s.Text(Building + "/Bj/Sprite/Label"));
            // The hostel counts one resting card and shows it.
            Assert.Equal("1", s.Text(Building + "/Role/Label"));
            Assert.True(s.Shows(Building + "/Role/Panel/Grid/PART_Card"));
            // The first push sets the card's rest to end 60000 ms after the ping time, and the
            // second ends its rest, both in the same ping reply.
            WithPing(s, Frame(9, 10004, "{ \"cardOnlyId\": 140101, \"restTime\": 1700000060000 }"),
                Frame(9, 10002, "{ \"cardOnlyId\": 140101 }"));
            s.Until(() => s.Text(Building + "/Role/Label") == "0", 16);
            Assert.False(s.Shows(Building + "/Role/Panel/Grid/PART_Card"));
        }

        [Fact]
        public void OnHookGainsShowAsRewardsAndOverTheHeroes()
        {
            using var s = new GameSession();
            // The card gives the city a hero to send out on hook.
            s.Write("replies/CARD_1.json", "[" + Frame(6, 1, "{ \"result\": 0, \"cardList\": [ { \"onlyId\": 140101, \"cardId\": 1401, \"career\": 1401," +
                " \"name\": \"\", \"level\": 5, \"fighting\": 300, \"HP\": 100, \"ATK\": 40, \"DEF\": 5, \"skill\": [], \"equipList\": [], \"crystal\": [] } ]," +
                " \"currCardLimit\": 20, \"buyRoleCount\": 0 }") + "]");
            s.ToCity();
            s.Until(() => s.Shows("UIBattleObjectPanel(Clone)/PART_BattleObject"));
            // An item push and a gold push, both with wayType 22, the way these on-hook gains are
            // sent.
            WithPing(s, Frame(3, 10001, "{ \"baseId\": 9101, \"goodsNum\": 2, \"wayType\": 22 }"),
                Frame(3, 10003, "{ \"goodsId\": 1, \"goodsNum\": 5100, \"wayType\": 22 }"));
            // The item gain appears in the bottom reward grid with its name and count.
            s.Until(() => s.Text("MenuBottom/RewardGrid/PART_GuajiGetReward/DI/Panel/Label") == "Found Wild berries x2", 16);
            s.Until(() => s.Shows("UISourceNumPanel(Clone)/PART_SourceNum"));
            // The floating number is the gold gained, the difference up to the pushed 5100.
            Assert.Equal("+100G", s.Text("UISourceNumPanel(Clone)/PART_SourceNum/Build/Build"));
            Assert.Equal("5100", s.Text("TopLeft/Gold/GoldVal"));
        }
    }
}
