/*
 * Drives the card screens end to end through a GameSession. Most tests load the three cards and
 * the goods above through ToCards or ToAyla, then click and type on UI paths and wait with Until
 * for the resulting text. Replies are JSON files written under replies/ before the action that
 * needs them. CARD_4 answers a level up and is swapped mid-test between a refusal and the data
 * file that Data locates. A test that writes no reply runs on the session's default card list.
 */
using Xunit;

namespace Game.Tests
{
    public class CardTests
    {
        // Ayla, a swordsman at level 1 of 2; a grey wolf at its top level 3 that knows Bite; a cub at level 1.
        const string Ayla = "{ \"onlyId\": 1001, \"cardId\": 101, \"career\": 101, \"name\": \"\", \"level\": 1, \"exp\": 20, \"meet\": 10, \"fighting\": 300, \"physique\": 10, \"solid\": 8, \"power\": 6, \"magic\": 4, \"deft\": 7, \"lucky\": 5, \"HP\": 100, \"ATK\": 20, \"DEF\": 10, \"MTK\": 8, \"skill\": [0, 0], \"equipList\": [0, 0, 0, 0], \"crystal\": [] }";
        const string Wolf = "{ \"onlyId\": 1002, \"cardId\": 201, \"career\": 201, \"name\": \"\", \"level\": 3, \"fighting\": 200, \"HP\": 90, \"skill\": [301, 0], \"equipList\": [0, 0, 0, 0], \"crystal\": [] }";
        const string Cub = "{ \"onlyId\": 1003, \"cardId\": 201, \"career\": 201, \"name\": \"\", \"level\": 1, \"fighting\": 100, \"HP\": 60, \"skill\": [301, 0], \"equipList\": [0, 0, 0, 0], \"crystal\": [] }";
        /// <summary>
        /// currCardLimit 10 with three cards is why the list opens on "3/10".
        /// </summary>
        const string Cards = "[ { \"module\": 6, \"cmd\": 1, \"body\": { \"result\": 0, \"cardList\": [ " + Ayla + ", " + Wolf + ", " + Cub + " ], \"currCardLimit\": 10, \"buyRoleCount\": 0 } } ]";
        // 100 diamonds, 200 honour, 500 team experience, five meat, an iron sword, a ruby.
        const string Goods = "[ { \"module\": 3, \"cmd\": 1, \"body\": { \"result\": 0, \"goods\": [ { \"baseId\": 2, \"goodsNum\": 100 }, { \"baseId\": 3, \"goodsNum\": 200 }, { \"baseId\": 4, \"goodsNum\": 500 }, { \"baseId\": 6101, \"goodsNum\": 5 }, { \"baseId\": 6201, \"goodsNum\": 1 }, { \"baseId\": 6301, \"goodsNum\": 1 } ], \"currPackageLimit\": 50, \"buyPackageCount\": 0 } } ]";

        const string Dialog = "UIDialogPanel(Clone)/Label";
        /// <summary>
        /// Btn_0 of a dialog is the confirming button in every test here.
        /// </summary>
        const string Yes = "UIDialogPanel(Clone)/Grid/Btn_0";

        /// <summary>Into the city with the cards and goods above, then the role button: the card list.</summary>
        static GameSession ToCards()
        {
            var s = new GameSession();
            s.Write("replies/CARD_1.json", Cards);
            s.Write("replies/GOOD_1.json", Goods);
            s.ToCity();
            s.Click("MenuBottom/Center/RoleBtn");
            // Waiting for 3/10 ensures the CARD_1 reply, not a default list, is on screen.
            s.Until(() => s.Text("MaxNum/MaxnumLabel") == "3/10");
            return s;
        }

        /// <summary>The card list, then Ayla's card.</summary>
        static GameSession ToAyla()
        {
            var s = ToCards();
            s.Click("CardLine/PART_Card0");
            s.Until(() => s.Text("StarsAndName/Name") == "Ayla");
            return s;
        }

        [Fact]
        public void TheListShowsTheCardsBuysRoomAndTheFirstCareerInThePokedex()
        {
            using var s = ToCards();
            Assert.Equal("Cards", s.Text("BJ/Title/Label"));
            Assert.Equal("Lv.1", s.Text("CardLine/PART_Card0/Lvdi/LV"));
            Assert.Equal("Lv.3", s.Text("CardLine/PART_Card1/Lvdi/LV"));
            // Only rows 0–2 exist, so row 3 has no level badge.
            Assert.False(s.Shows("CardLine/PART_Card3/Lvdi"));

            s.Click("MaxNum/AddBtn");
            // Card places cost 50 diamonds for five, and the 100 held are enough. The limit goes
            // from 10 to 15.
            s.Until(() => s.Text(Dialog) == "Pay 50 diamonds for five more places?");
            s.Click(Yes);
            s.Until(() => s.Text("MaxNum/MaxnumLabel") == "3/15");

            s.Click("BJ/ClosedBtn");
            s.Click("OtherBtn/Pokedex");
            s.Until(() => s.Text("BJ/Title/Label") == "Pokedex");
            // The Pokedex reuses the list title but shows no capacity.
            Assert.False(s.Shows("MaxNum/MaxnumLabel"));
            s.Click("CardLine/PART_Card0");
            s.Until(() => s.Text("CenterPart/StarsAndName/Job") == "Swordsman");
            Assert.Equal("Lv.1/2", s.Text("CenterPart/StarsAndName/Level/Label"));
            Assert.Equal("10", s.Text("CenterPart/Datas/TZ/Value"));
            Assert.Equal("A fighter with a sword.", s.Text("Ifmowu"));
        }

        [Fact]
        public void ACardLevelsUpToItsTopAndThenChangesJob()
        {
            using var s = ToAyla();
            Assert.Equal("Swordsman", s.Text("StarsAndName/Job"));
            Assert.Equal("Lv.1/2", s.Text("StarsAndName/Level/Label"));
            Assert.Equal("100", s.Text("PopUpLv/Datas/HP/Value"));

            // The server refuses first: its code is shown and nothing changes.
            s.Write("replies/CARD_4.json", "[ { \"module\": 6, \"cmd\": 4, \"body\": { \"result\": 3 } } ]");
            s.Click("PopUpLv/AddBtn");
            // A refusal shows the result code as "Error_3" in a text dialog, and HP stays at 100.
            s.Until(() => s.Text("UITextDialogPanel(Clone)/Part_TextItem") == "Error_3");
            Assert.Equal("100", s.Text("PopUpLv/Datas/HP/Value"));

            // The successful reply is read from the data folder that Data finds. It must replace
            // the refusal before the second click.
            s.Write("replies/CARD_4.json", System.IO.File.ReadAllText(Data("CARD_4.json")));
            s.Click("PopUpLv/AddBtn");
            s.Until(() => s.Text("PopUpLv/Datas/HP/Value") == "120");
            Assert.Equal("Lv.2/2", s.Text("StarsAndName/Level/Label"));
            // At level 2 of 2 the level button switches to "Top level", and the next click opens
            // the job change instead.
            Assert.Equal("Top level", s.Text("PopUpLv/AddBtn/Label"));

            s.Click("PopUpLv/AddBtn");
            s.Until(() => s.Text("PART_RoleTransfer/JobName") == "Knight");
            Assert.Equal("5", s.Text("PART_RoleTransfer/NeedItem/Manzugan/NumLabel"));
            s.Click("PART_RoleTransfer");
            s.Until(() => s.Text("After/Image/JobName") == "Knight");
            Assert.Equal("+1", s.Text("After/TransferTime"));
            // The expected label includes the "[00ff00]" tag as part of its text.
            Assert.Equal("[00ff00]+6", s.Text("UICardTransferPanel(Clone)/Datas/TZ/AddValue"));
            s.Click("UICardTransferPanel(Clone)/AddBtn");
            s.Until(() => s.Text(Dialog) == "Change to this job?");
            s.Click(Yes);
            s.Until(() => s.Text("StarsAndName/Job") == "Knight");
            s.Until(() => !s.Shows("UICardTransferPanel(Clone)/AddBtn") && !s.Shows("PART_RoleTransfer"));
            // After the job change the level stays at 2 and the cap rises from 2 to 10.
            Assert.Equal("Lv.2/10", s.Text("StarsAndName/Level/Label"));
        }

        [Fact]
        public void ALevelFiveCardOfTheDefaultListShowsItsDetail()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("MenuBottom/Center/RoleBtn");
            // No replies are written, so this is the session's default list. Its row 1 is a level
            // 5 card.
            s.Until(() => s.Text("CardLine/PART_Card1/Lvdi/LV") == "Lv.5");
            s.Click("CardLine/PART_Card1");
            s.Until(() => s.Text("StarsAndName/Level/Label") == "Lv.5/10");
            Assert.Equal("Knight", s.Text("StarsAndName/Job"));
            Assert.Equal("0/500", s.Text("StarsAndName/Exp/ExpNum"));
        }

        [Fact]
        public void FoodRaisesACardsStats()
        {
            using var s = ToAyla();
            s.Click("TapSelect/Guide_CardFunctionBtn2");
            // 10 is Ayla's physique. Meat adds 5, so the value becomes 15 once the food panel
            // closes. Only stats with a gain get an AddValue label.
            s.Until(() => s.Text("PopCardData/Datas/TZ/Value") == "10");
            s.Click("PopCardData/cultureBtn");
            s.Click("UICardUseItemPanel(Clone)/PropsList/DragPanel/Grid/BagLine/PART_Item0");
            s.Until(() => s.Text("ItemStoragePanel/ItemName") == "Meat");
            s.Click("ItemStoragePanel/BtnUse");
            s.Until(() => s.Text("UICardUseFoodPanel(Clone)/Datas/TZ/AddValue") == "[00ff00]+5");
            Assert.Equal("[00ff00]+1", s.Text("UICardUseFoodPanel(Clone)/Datas/XY/AddValue"));
            Assert.False(s.Shows("UICardUseFoodPanel(Clone)/Datas/LL/AddValue"));
            s.Until(() => s.Text("PopCardData/Datas/TZ/Value") == "15");
        }

        [Fact]
        public void EquipmentAndACrystalGoOnACard()
        {
            using var s = ToAyla();
            s.Click("TapSelect/Guide_CardFunctionBtn3");
            s.Click("PopEquipments/4Grid/PART_Equipment0");
            s.Until(() => s.Text("BeforEqu/Be_EquName") == "Empty");
            s.Click("ItemStoragePanel/BtnUse");
            // Use with no equipment picked is refused with a dialog, which must be closed before
            // the slot is clicked again.
            s.Until(() => s.Text(Dialog) == "Pick an equipment first.");
            s.Click("UIDialogPanel(Clone)/Close");

            s.Click("PopEquipments/4Grid/PART_Equipment0");
            s.Click("UICardChangeEquipPanel(Clone)/PropsList/DragPanel/Grid/BagLine/PART_Item0");
            s.Until(() => s.Text("SelectEqu/Be_EquName") == "Iron Sword");
            s.Click("ItemStoragePanel/BtnUse");
            // The wait covers both the waiting panel and the cleared selection, because the slot
            // text is only checked after reopening the tab.
            s.Until(() => !s.Shows("UiWaitingPanel(Clone)") && !s.Shows("SelectEqu/Be_EquName"));
            s.Click("TapSelect/Guide_CardFunctionBtn3");
            s.Until(() => s.Text("PopEquipments/4Grid/PART_Equipment0/Ename") == "Iron Sword");
            Assert.Equal("30", s.Text("PopEquipments/4Grid/PART_Equipment0/Atyp1/Value"));

            s.Click("TapSelect/Guide_CardFunctionBtn5");
            s.Click("PopCrystal/4Grid/PART_Equipment0");
            s.Until(() => s.Text("ZSprite/Title/Label") == "Crystals");
            s.Click("UICardChangeEquipPanel(Clone)/PropsList/DragPanel/Grid/BagLine/PART_Item0");
            s.Until(() => s.Text("SelectEqu/Be_EquName") == "Ruby");
            s.Click("ItemStoragePanel/BtnUse");
            s.Until(() => s.Text("PopCrystal/4Grid/PART_Equipment0/Ename") == "Ruby");
            // The crystal slot shows its bonus as a percentage. Delete empties the slot without a
            // confirming dialog.
            Assert.Equal("+10%", s.Text("PopCrystal/4Grid/PART_Equipment0/Atyp1/Value"));
            s.Click("PopCrystal/4Grid/PART_Equipment0/Delete");
            s.Until(() => s.Text("PopCrystal/4Grid/PART_Equipment0/Ename") == "Empty");
        }

        [Fact]
        public void AnEquipmentListLeavesTheBagsCrystalTabItsOwnRows()
        {
            using var s = ToAyla();
            s.Click("TapSelect/Guide_CardFunctionBtn3");
            s.Click("PopEquipments/4Grid/PART_Equipment0");
            s.Click("UICardChangeEquipPanel(Clone)/ClosedBtn");
            s.Click("UICardPanel(Clone)/ClosedBtn");
            s.Click("BJ/ClosedBtn");
            s.Click("MenuBottom/Center/BagBtn");
            s.Click("StorageTab/Btn_2");
            s.Click("BagLine/PART_Item0");
            // After the equipment list is opened and closed, the bag's crystal tab must still show
            // its own first row.
            s.Until(() => s.Text("ItemCrystalPanel/ItemName") == "Red Crystal");
        }

        [Fact]
        public void AMonsterAtItsTopLevelTeachesASkillThatIsThenForgotten()
        {
            using var s = ToAyla();
            s.Click("TapSelect/Guide_CardFunctionBtn4");
            s.Click("PopSkills/4Grid/PART_SKills0");
            // The skill source list appears to hold only the two monsters. Row 1 is then the level
            // 1 cub, which is refused, and row 0 the level 3 wolf, which is accepted.
            s.Click("PropsList/DragPanel/Grid/CardLine/PART_Card1");
            s.Until(() => s.Text("Panel/PART_SKills/Sname") == "Bite");
            Assert.Equal("5", s.Text("Panel/NeedManzu/Label"));
            s.Click("ConfirmBtn");
            s.Until(() => s.Text(Dialog) == "Only a monster at its top level can pass on a skill.");
            s.Click("UIDialogPanel(Clone)/Close");

            s.Click("PropsList/DragPanel/Grid/CardLine/PART_Card0");
            s.Click("ConfirmBtn");
            s.Until(() => s.Text("PopSkills/4Grid/PART_SKills0/Sname") == "Bite");
            s.Click("PopSkills/4Grid/PART_SKills0/Delete");
            s.Until(() => s.Text(Dialog) == "Forget this skill?");
            s.Click(Yes);
            // After forgetting, the skill slot name is empty rather than hidden.
            s.Until(() => s.Text("PopSkills/4Grid/PART_SKills0/Sname") == "");
        }

        [Fact]
        public void ACardIsRenamed()
        {
            using var s = ToAyla();
            s.Click("ChangNameBtn");
            s.Until(() => s.Text("BJBJ/Label") == "2 to 8 letters");
            Assert.Equal("10", s.Text("CostDiamonds/Sprite/Label"));
            s.Type("UIChangeNamePanel(Clone)/Input", "Wolfslayer");
            s.Click("UIChangeNamePanel(Clone)/ChangeBtn");
            // "Wolfslayer" has 10 letters, more than the 8 allowed, so it is refused. "Blade" with
            // 5 passes.
            s.Until(() => s.Text(Dialog) == "Use 2 to 8 characters.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Type("UIChangeNamePanel(Clone)/Input", "Blade");
            s.Click("UIChangeNamePanel(Clone)/ChangeBtn");
            s.Until(() => s.Text("StarsAndName/Name") == "Blade");
        }

        [Fact]
        public void ADecomposedCardLeavesTheListForItsItems()
        {
            using var s = ToAyla();
            s.Click("decomposeBtn");
            s.Until(() => s.Text(Dialog) == "Break this card up into items?");
            s.Click(Yes);
            s.Until(() => s.Text("MaxNum/MaxnumLabel") == "2/10");
            s.Until(() => s.Text("GTI/Reward/Panel/Grid/PART_Item/ItemNum") == "2");
            // Removing Ayla shifts the level 3 wolf up to row 0. The list drops from 3/10 to 2/10,
            // and the decompose reward shows 2.
            Assert.Equal("Lv.3", s.Text("CardLine/PART_Card0/Lvdi/LV"));
        }

        static string Data(string reply)
        {
            // Walks up from the test binary's folder to the first ancestor that contains "stubs".
            // If none does, GetDirectoryName finally returns null and Path.Combine throws
            // ArgumentNullException.
            string dir = System.AppContext.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs"))) dir = System.IO.Path.GetDirectoryName(dir);
            return System.IO.Path.Combine(dir, "stubs", "GameServer", "data", "replies", reply);
        }
    }
}
