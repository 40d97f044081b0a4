/*
 * Drives the bag screens end to end through a GameSession. Each test writes server replies as JSON
 * arrays under replies/, then clicks, types into and presses UI objects by path, and reads their
 * text. The file number matches the cmd of each reply's last frame: GOOD_1 holds cmd 1, GOOD_5 cmd
 * 5, and so on. Bag builds the starting goods list, Frame wraps one module/cmd/body message,
 * Change builds a count update, and OpenBag does the shared setup. A reply is written before the
 * click that should get it, and Until waits for the resulting text before the asserts.
 */
using Xunit;

namespace Game.Tests
{
    public class BagTests
    {
        // A bag reply (GOOD 1): gold 5000, diamonds as given, popularity 10 and the items given, "id x n" each.
        static string Bag(int diamonds, string items, int limit = 20, int result = 0)
        {
            // Gold, diamonds and popularity always come first, so the tests' row and count numbers
            // stay the same for every item list given.
            string goods = "{ \"baseId\": 1, \"goodsNum\": 5000 }, { \"baseId\": 2, \"goodsNum\": " + diamonds + " }, { \"baseId\": 5, \"goodsNum\": 10 }";
            // Parses the items argument. For "1001 x 3, 1201 x 1" it gives "1001 " and " 3", then
            // "1201 " and " 1", each trimmed into one goods entry. An empty string adds nothing.
            foreach (string item in items.Split(',', System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = item.Trim().Split('x');
                goods += ", { \"baseId\": " + p[0].Trim() + ", \"goodsNum\": " + p[1].Trim() + " }";
            }
            // result defaults to 0 and limit to 20. The failed-list test passes 13 to get an error
            // reply.
            return "[{ \"module\": 3, \"cmd\": 1, \"body\": { \"result\": " + result + ", \"goods\": [ " + goods + " ], \"currPackageLimit\": " + limit + ", \"buyPackageCount\": 0 } }]";
        }

        static string Frame(int module, int cmd, string body) { return "{ \"module\": " + module + ", \"cmd\": " + cmd + ", \"body\": " + body + " }"; }
        /// <summary>
        /// The tests show this frame setting the held amount to num rather than adding to it.
        /// Change(1, 5050) shows gold as 5050, and Change(2, 30) leaves 30 diamonds.
        /// </summary>
        static string Change(int id, int num) { return Frame(3, 10003, "{ \"goodsId\": " + id + ", \"goodsNum\": " + num + ", \"wayType\": 0 }"); }

        /// <summary>
        /// The reply is written before ToCity. The failed-list test shows GOOD_1 being read during
        /// entry, because its error appears right after login. The wait on the capacity label marks
        /// the bag panel as open.
        /// </summary>
        static GameSession OpenBag(string bag)
        {
            var s = new GameSession();
            s.Write("replies/GOOD_1.json", bag);
            s.ToCity();
            s.Click("MenuBottom/Center/BagBtn");
            s.Until(() => s.Shows("MaxNum/MaxnumLabel"));
            return s;
        }

        [Fact]
        public void AFailedBagListFloatsTheError()
        {
            using var s = new GameSession();
            // Result 13 in the bag reply is what the floating error text reports after the name is
            // confirmed.
            s.Write("replies/GOOD_1.json", Bag(100, "", 20, 13));
            s.ToServer();
            s.Click("StartArea/LoginBtn");
            s.Type("Anchor_Center/Down/Input", "Hero01");
            s.Click("Anchor_Center/Down/ConfirmBtn");
            s.Until(() => s.Text("Part_TextItem") == "The server could not do that.");
        }

        [Fact]
        public void TheBagShowsHeldAgainstCapacityAndAPickedItemsDetails()
        {
            using var s = OpenBag(Bag(100, "1001 x 3, 1201 x 1"));
            // Two stacks (1001 and 1201) against the limit of 20. Gold, diamonds and popularity
            // are in the goods list but do not count toward it.
            Assert.Equal("2/20", s.Text("MaxNum/MaxnumLabel"));
            Assert.Equal("3", s.Text("BagLine/PART_Item0/ItemNum"));
            // The 1201 stack holds one, and a count of one shows no number label.
            Assert.False(s.Shows("BagLine/PART_Item1/ItemNum"));
            Assert.False(s.Shows("StorageTab/Btn_1/locked"));
            Assert.False(s.Shows("StorageTab/Btn_2/locked"));
            s.Click("BagLine/PART_Item1");
            s.Until(() => s.Text("ItemStoragePanel/ItemName") == "Red Shard");
            Assert.Equal("Three of them make a Red Crystal.", s.Text("ItemStoragePanel/Panel/PropsDescription"));
            Assert.Equal("5", s.Text("ItemStoragePanel/SellPrice/PriceVal"));
            Assert.False(s.Shows("ItemStoragePanel/BtnUse"));
        }

        [Fact]
        public void SellingOneTakesItFromTheStack()
        {
            using var s = OpenBag(Bag(100, "1001 x 3"));
            // GOOD_5 answers the sell: stack 1001 goes to 2, gold goes to 5050, and result 0.
            s.Write("replies/GOOD_5.json", "[" + Frame(3, 10003, "{ \"goodsId\": \"$sellGoods.0.itemId\", \"goodsNum\": 2 }") + ", " + Change(1, 5050) + ", " + Frame(3, 5, "{ \"result\": 0 }") + "]");
            s.Click("BagLine/PART_Item0");
            s.Click("ItemStoragePanel/BtnSale");
            s.Until(() => s.Text("Grid/SellOne/Label") == "Sell 1");
            // The unit price is 50, and the group button sells the whole stack of 3 for 3 × 50 =
            // 150.
            Assert.Equal("50", s.Text("Grid/SellOne/Jiage/Num"));
            Assert.Equal("Sell 3", s.Text("Grid/SellGroup/Label"));
            Assert.Equal("150", s.Text("Grid/SellGroup/Jiage/Num"));
            s.Click("Grid/SellOne");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Sold.");
            Assert.False(s.Shows("Grid/SellOne"));
            // The stack drops from 3 to 2, and gold 5050 is 5000 + 50. The sell panel closes on
            // success.
            Assert.Equal("2", s.Text("BagLine/PART_Item0/ItemNum"));
            Assert.Equal("5050", s.Text("TopLeft/Gold/GoldVal"));
        }

        [Fact]
        public void SellingWhatIsNoLongerHeldIsRefused()
        {
            using var s = OpenBag(Bag(100, "1001 x 3"));
            // This reply deletes stack 1001 and returns result 5. The tests expect "That item is
            // gone." for this code and an empty bag, 0/20.
            s.Write("replies/GOOD_5.json", "[" + Frame(3, 10002, "{ \"deleteId\": 1001, \"type\": 0 }") + ", " + Frame(3, 5, "{ \"result\": 5 }") + "]");
            s.Click("BagLine/PART_Item0");
            s.Click("ItemStoragePanel/BtnSale");
            s.Click("Grid/SellGroup");
            s.Until(() => s.Text("Part_TextItem") == "That item is gone.");
            Assert.Equal("0/20", s.Text("MaxNum/MaxnumLabel"));
            s.Click("Grid/SellOne");
            // GOOD_5 is unchanged, and the second try ends in a dialog instead of a sale. The sell
            // panel is still closed afterwards.
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "You do not hold that many.");
            Assert.False(s.Shows("Grid/SellOne"));
        }

        [Fact]
        public void UsingAnItemShowsWhatItGaveAndHoldingAGainShowsItsTips()
        {
            using var s = OpenBag(Bag(100, "1001 x 3"));
            // GOOD_4 lowers 1001 to 2, adds one 1201 as a new stack and reports the reward. This
            // is why capacity reads 2/20 after the use: 1001 plus 1201.
            s.Write("replies/GOOD_4.json", "[" + Frame(3, 10003, "{ \"goodsId\": \"$itemId\", \"goodsNum\": 2, \"wayType\": 0 }") + ", " + Frame(3, 10001, "{ \"baseId\": 1201, \"goodsNum\": 1 }")
                + ", " + Frame(3, 4, "{ \"result\": 0, \"reward\": { \"items\": [ { \"itemId\": 1201, \"num\": \"$count\" } ], \"cards\": [] } }") + "]");
            s.Click("BagLine/PART_Item0");
            s.Click("ItemStoragePanel/BtnUse");
            s.Until(() => s.Text("GTI/Reward/Panel/Grid/PART_Item/ItemNum") == "1");
            Assert.Equal("2", s.Text("BagLine/PART_Item0/ItemNum"));
            Assert.Equal("2/20", s.Text("MaxNum/MaxnumLabel"));

            // Press with true holds the reward item to open its details. The sources are listed
            // one per Position row, and there are exactly two here. Press with false releases it,
            // and the details close.
            s.Press("GTI/Reward/Panel/Grid/PART_Item", true);
            s.Until(() => s.Text("UIBagItemDetailsPanel(Clone)/Panel/ItemLabel") == "Red Shard: Three of them make a Red Crystal.");
            Assert.Equal("Bought in the shop", s.Text("ActivePositions/Position0/Label"));
            Assert.Equal("Given in welfare", s.Text("ActivePositions/Position1/Label"));
            Assert.False(s.Shows("ActivePositions/Position2"));
            s.Press("GTI/Reward/Panel/Grid/PART_Item", false);
            s.Until(() => !s.Shows("UIBagItemDetailsPanel(Clone)/Panel/ItemLabel"));
        }

        [Fact]
        public void MoreSlotsCostDiamondsUntilTheyRunShort()
        {
            // 50 diamonds is enough for one purchase of 20 but, as the test shows, not for the
            // next.
            using var s = OpenBag(Bag(50, "1001 x 3"));
            // GOOD_8 sets diamonds to 30 (50 − 20) and raises the limit to 25. With one stack
            // held, the label reads 1/25.
            s.Write("replies/GOOD_8.json", "[" + Change(2, 30) + ", " + Frame(3, 8, "{ \"result\": 0, \"currPackageLimit\": 25, \"buyPackageCount\": 1 }") + "]");
            s.Click("LockItem");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Pay 20 diamonds for five more places?");
            s.Click("UIDialogPanel(Clone)/Grid/Btn_0");
            s.Until(() => s.Text("MaxNum/MaxnumLabel") == "1/25");
            Assert.Equal("30", s.Text("TopLeft/Diamond/DiamondVal"));
            // A second entry point to the same purchase. With 30 diamonds left it is refused, so
            // this next purchase costs more than 30.
            s.Click("MaxNum/AddBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Not enough diamonds. Top up now?");
        }

        [Fact]
        public void TwoFoodsCookIntoOne()
        {
            using var s = OpenBag(Bag(100, "1101 x 2, 1102 x 1"));
            // GOOD_6 leaves one 1101, deletes 1102, adds 1103 and reports success. The bag then
            // holds stacks 1101 and 1103, which gives 2/20.
            s.Write("replies/GOOD_6.json", "[" + Change(1101, 1) + ", " + Frame(3, 10002, "{ \"deleteId\": 1102, \"type\": 0 }")
                + ", " + Frame(3, 10001, "{ \"baseId\": 1103, \"goodsNum\": 1 }") + ", " + Frame(3, 6, "{ \"result\": 0, \"isSuccess\": true, \"itemId\": 1103 }") + "]");
            // Tab 1 swaps the item details panel for the cooking panel, and the wait checks both.
            s.Click("StorageTab/Btn_1");
            s.Until(() => s.Shows("ItemSynthesizePanel/BtnUse") && !s.Shows("ItemStoragePanel"));
            s.Click("BagLine/PART_Item1");
            s.Until(() => s.Text("ItemSynthesizePanel/PART_Item1/ItemNum") == "1");
            s.Click("BagLine/PART_Item1");
            s.Click("BagLine/PART_Item0");
            // After these picks, cooking slot 2 shows 2 while bag row 0 shows 1.
            s.Until(() => s.Text("ItemSynthesizePanel/PART_Item2/ItemNum") == "2");
            Assert.Equal("1", s.Text("BagLine/PART_Item0/ItemNum"));
            s.Click("ItemSynthesizePanel/BtnUse");
            s.Until(() => s.Text("Reward/Label") == "Cooking: success");
            // Row 0 now holds a single 1101, so no number label is shown.
            Assert.False(s.Shows("BagLine/PART_Item0/ItemNum"));
            Assert.Equal("2/20", s.Text("MaxNum/MaxnumLabel"));
            s.Press("Reward/Panel/Grid/PART_Item", true);
            s.Until(() => s.Text("Panel/ItemLabel") == "Hearty Feast: Two dishes cooked into one.");
        }

        [Fact]
        public void ACrystalCompoundsOnlyFromEnoughShards()
        {
            // Four shards: row 0 needs 3 of them, so the test can see both a refusal and a
            // success.
            using var s = OpenBag(Bag(100, "1201 x 4"));
            s.Write("replies/GOOD_9.json", "[" + Change(1201, 1) + ", " + Frame(3, 10001, "{ \"baseId\": 1301, \"goodsNum\": 1 }") + ", " + Frame(3, 9, "{ \"result\": 0 }") + "]");
            s.Click("StorageTab/Btn_2");
            s.Click("BagLine/PART_Item1");
            s.Until(() => s.Text("ItemCrystalPanel/ItemName") == "Blue Crystal");
            // Blue Crystal lists one material, of which 0 are held and 2 needed, so Use is
            // refused.
            Assert.Equal("0/2", s.Text("EquipmentNeed/Eneed0/NumLabel"));
            Assert.False(s.Shows("EquipmentNeed/Eneed1"));
            s.Click("ItemCrystalPanel/BtnUse");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Not enough materials.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Click("BagLine/PART_Item0");
            // 4 held against 3 needed. The compound reply leaves one shard, and the label then
            // reads 1/3.
            s.Until(() => s.Text("EquipmentNeed/Eneed0/NumLabel") == "4/3");
            s.Click("ItemCrystalPanel/BtnUse");
            s.Until(() => s.Text("BagLine/PART_Item0/ItemNum") == "1");
            Assert.Equal("1/3", s.Text("EquipmentNeed/Eneed0/NumLabel"));
        }

        [Fact]
        public void RisingFameOpensAPopupWithItsRewardThenItsNextStep()
        {
            using var s = OpenBag(Bag(100, "1001 x 3"));
            // GOOD_4 raises popularity (id 5) from 10 to 60, which is the 50 given as the reward.
            // The popup shows its own gift of 20.
            s.Write("replies/GOOD_4.json", "[" + Change(1001, 2) + ", " + Change(5, 60) + ", " + Frame(3, 4, "{ \"result\": 0, \"reward\": { \"items\": [ { \"itemId\": 5, \"num\": 50 } ], \"cards\": [] } }") + "]");
            s.Click("BagLine/PART_Item0");
            s.Click("ItemStoragePanel/BtnUse");
            s.Until(() => s.Text("UIPopupPanel(Clone)/Title/Label") == "Rising fame");
            Assert.Equal("The people know your name. Take this gift.", s.Text("Type_Reward/Label"));
            Assert.Equal("20", s.Text("Type_Reward/Grid/PART_Item0/ItemNum"));
            // NextTp marks that the popup has another step. Each click on the popup advances one
            // step, and the click after the last step closes it.
            Assert.True(s.Shows("UIPopupPanel(Clone)/NextTp"));
            s.Click("UIPopupPanel(Clone)/ViewBg/Popup");
            s.Until(() => s.Text("Type_Label/Label") == "Keep going and more will follow.");
            Assert.False(s.Shows("UIPopupPanel(Clone)/NextTp"));
            s.Click("UIPopupPanel(Clone)/ViewBg/Popup");
            s.Until(() => !s.Shows("UIPopupPanel(Clone)"));
        }

        [Fact]
        public void UsingFoodOpensTheCardsToFeed()
        {
            // No use reply is written: using food only opens the card list.
            using var s = OpenBag(Bag(100, "1101 x 2"));
            s.Click("BagLine/PART_Item0");
            s.Click("ItemStoragePanel/BtnUse");
            s.Until(() => s.Text("UICardListPanel(Clone)/BJ/Title/Label") == "Cards");
            Assert.True(s.Shows("CardLine/PART_Card0"));
        }

        [Fact]
        public void HoldingASignChestPreviewsItsReward()
        {
            // No replies are written, so the preview shows the session's default welfare data: two
            // items, 100 and 2.
            using var s = new GameSession();
            s.ToCity();
            s.Click("OtherBtn/Grid/welfare");
            s.Click("TapGrid/PART_WelfareTapBtn2");
            s.Press("PART_WelfreCenpar_Sign/Grid/baoxiang2", true);
            s.Until(() => s.Text("UIPreviewPanel(Clone)/Grid/PART_Item0/ItemNum") == "100");
            Assert.Equal("2", s.Text("UIPreviewPanel(Clone)/Grid/PART_Item1/ItemNum"));
            Assert.False(s.Shows("UIPreviewPanel(Clone)/Grid/PART_Item2"));
            s.Press("PART_WelfreCenpar_Sign/Grid/baoxiang2", false);
            s.Until(() => !s.Shows("UIPreviewPanel(Clone)"));
        }
    }
}
