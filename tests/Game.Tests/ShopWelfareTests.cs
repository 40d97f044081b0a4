/*
 * These tests drive a GameSession through the shop and welfare screens by clicking UI node paths
 * and waiting on label text or visibility. ToShop and ToWelfare give each test a session already
 * on its starting panel. Gets and Claim take care of the reward window that most grants open. Some
 * tests call Write on a "replies/…" JSON path before an action, and the outcome the test then
 * waits for depends on that body. Every test holds its session in a using declaration, so the
 * session is disposed when the test ends.
 */
using Xunit;

namespace Game.Tests
{
    public class ShopWelfareTests
    {
        /// <summary>
        /// Btn_0 is the button clicked to confirm after each question in these tests; one test
        /// clicks Btn_1 instead.
        /// </summary>
        const string Dialog = "UIDialogPanel(Clone)/Label", Yes = "UIDialogPanel(Clone)/Grid/Btn_0";
        /// <summary>
        /// Gets reads ItemNum under this cell and then waits for the cell to disappear.
        /// </summary>
        const string Got = "UIGetItemPanel(Clone)/GTI/Reward/Panel/Grid/PART_Item";
        /// <summary>
        /// The tests reach later shop entries by appending "#2", "#3" and "#4" to this path.
        /// </summary>
        const string Goods = "Scroll View/Grid/PART_ShopGoods";

        /// <summary>
        /// The session waits for the first goods' buy-count label, so callers can read shop texts
        /// at once; the caller owns and disposes the returned session.
        /// </summary>
        static GameSession ToShop()
        {
            var s = new GameSession();
            s.ToCity();
            s.Click("MenuBottom/Center/StoreBtn");
            s.Until(() => s.Shows(Goods + "/GoodsBuyTimes"));
            return s;
        }

        /// <summary>The reward window shows num first; the player closes it.</summary>
        static void Gets(GameSession s, string num)
        {
            // num is compared with the label as exact text, so a value such as "1500" must match
            // it character for character.
            s.Until(() => s.Text(Got + "/ItemNum") == num);
            s.Click("UIGetItemPanel(Clone)/ViewBg/GetItem");
            // Waiting until the cell is gone means the caller's next click happens with the reward
            // window closed.
            s.Until(() => !s.Shows(Got));
        }

        /// <summary>
        /// Claim is for buttons that grant a reward directly, with no confirmation dialog before
        /// the reward window.
        /// </summary>
        static void Claim(GameSession s, string button, string num)
        {
            s.Click(button);
            Gets(s, num);
        }

        [Fact]
        public void AGoodsBuyLowersItsCountAndTopUpAnswersUnpaid()
        {
            // The log is created before the session, and the last assertion searches its text.
            using var log = new ConsoleLog();
            using var s = ToShop();
            Assert.Equal("Healing Potion", s.Text(Goods + "/GoodsName"));
            // "2/2" before the purchase and "1/2" after it, so one confirmed buy lowers the count
            // by one.
            Assert.Equal("2/2", s.Text(Goods + "/GoodsBuyTimes"));
            Assert.Equal("Gives 1000 gold.", s.Text(Goods + "#2/GoodsInfo"));
            s.Click(Goods + "/BuyBtn");
            s.Until(() => s.Text(Dialog) == "Buy Healing Potion for 20 diamonds?");
            s.Click(Yes);
            Gets(s, "1");
            Assert.Equal("1/2", s.Text(Goods + "/GoodsBuyTimes"));

            // The third tab lists top-ups rather than goods.
            s.Click("TapSelect/Guide_Shop_TapBtn3");
            s.Until(() => s.Text("Scroll View/Grid/PART_ShopTopUp/GoodsName") == "60 Diamonds");
            s.Click("Scroll View/Grid/PART_ShopTopUp/BuyBtn");
            s.Until(() => s.Text(Dialog) == "Payment failed: unpaid");
            // The top-up attempt is expected to log a parameter string carrying the role's name
            // and grade.
            Assert.Contains("Role_Name=Hero01&Role_Grade=1&", log.Text);
        }

        [Fact]
        public void AFullBagOrTooFewDiamondsStopTheBuy()
        {
            using var s = ToShop();
            // The third entry is expected to hit the full-bag check, and the fourth the diamond
            // check.
            s.Click(Goods + "#3/BuyBtn");
            s.Until(() => s.Text(Dialog) == "Your bag is full. Buy more room?");
            s.Click("UIDialogPanel(Clone)/Grid/Btn_1");
            s.Click(Goods + "#4/BuyBtn");
            s.Until(() => s.Text(Dialog) == "Not enough diamonds. Top up now?");
            // The refused buy leaves the fourth entry's count unchanged at "1/1".
            Assert.Equal("1/1", s.Text(Goods + "#4/GoodsBuyTimes"));
        }

        [Fact]
        public void ARefreshCostsMoreEachTime()
        {
            using var s = ToShop();
            // a refresh the server refuses is not counted
            s.Write("replies/SHOP_4.json", "[ { \"module\": 11, \"cmd\": 4, \"body\": { \"result\": 13 } } ]");
            s.Click("TapSelect/Guide_Shop_TapBtn1/Selected/RefreshBtn");
            s.Until(() => s.Text(Dialog) == "Refresh the goods for 10 diamonds?");
            s.Click(Yes);
            s.Until(() => s.Text("Part_TextItem") == "The server could not do that.");
            // The reply is switched to result 0 so that the next refresh goes through.
            s.Write("replies/SHOP_4.json", "[ { \"module\": 11, \"cmd\": 4, \"body\": { \"result\": 0 } } ]");

            s.Click("TapSelect/Guide_Shop_TapBtn1/Selected/RefreshBtn");
            s.Until(() => s.Text(Dialog) == "Refresh the goods for 10 diamonds?");
            s.Click(Yes);
            // Both the dialog and the waiting panel must be gone before the next click, or the
            // price check could read a stale dialog.
            s.Until(() => !s.Shows(Dialog) && !s.Shows("UiWaitingPanel(Clone)"));
            s.Click("TapSelect/Guide_Shop_TapBtn1/Selected/RefreshBtn");
            // After one refused refresh and one accepted refresh the price reads 20, not 10, so
            // only the accepted refresh counted.
            s.Until(() => s.Text(Dialog) == "Refresh the goods for 20 diamonds?");
        }

        [Fact]
        public void TheFreeChestDrawsACardAndItsMarkGoes()
        {
            using var s = ToShop();
            // The store button's mark shows while the free chest is still unclaimed; after the
            // draw, this mark and the tab mark are both checked to be gone.
            Assert.True(s.Shows("MenuBottom/Center/StoreBtn/mark"));
            s.Click("TapSelect/Guide_Shop_TapBtn2");
            s.Until(() => s.Text("Scroll View/Grid/PART_ShopBaoxiang/BuyBtn/Label") == "Free");
            Assert.True(s.Shows("TapSelect/Guide_Shop_TapBtn2/Mark"));
            s.Click("Scroll View/Grid/PART_ShopBaoxiang/BuyBtn");
            s.Until(() => s.Shows("UIChoukaPanel(Clone)/Panel/GETAnchor/PART_Item"));
            s.Click("UIChoukaPanel(Clone)/Texture");
            s.Until(() => s.Text("CardImage/Image/RoleName") == "Mira");
            Assert.Equal("Fire Mage", s.Text("CardImage/Image/JobName"));
            s.Click("UIGetCardPanel(Clone)/BJTexture");
            s.Until(() => !s.Shows("CardImage/Image/RoleName"));
            // After the free draw the chest button's label changes from "Free" to "Buy".
            Assert.Equal("Buy", s.Text("Scroll View/Grid/PART_ShopBaoxiang/BuyBtn/Label"));
            Assert.False(s.Shows("MenuBottom/Center/StoreBtn/mark"));
            Assert.False(s.Shows("TapSelect/Guide_Shop_TapBtn2/Mark"));
        }

        [Fact]
        public void TheFirstTopUpRewardIsClaimedOnce()
        {
            using var s = new GameSession();
            // Status 1 is written before entering the city so that the panel offers "Claim".
            s.Write("replies/ACTIVITY_3.json", "[ { \"module\": 17, \"cmd\": 3, \"body\": { \"status\": 1 } } ]");
            s.ToCity();
            s.Click("OtherBtn/Grid/FirstTopUp");
            s.Until(() => s.Text("UIFirstTopupPanel(Clone)/GetBtn/Label") == "Claim");
            // Status 2 is written before the click, and the test then expects the "Claimed."
            // dialog.
            s.Write("replies/ACTIVITY_3.json", "[ { \"module\": 17, \"cmd\": 3, \"body\": { \"status\": 2 } } ]");
            s.Click("UIFirstTopupPanel(Clone)/GetBtn");
            s.Until(() => s.Text("UIOneBtnDialogPanel(Clone)/Label") == "Claimed.");
            s.Click("UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            s.Until(() => s.Text("CardImage/Image/RoleName") == "Mira");
            // After claiming, the first top-up button is no longer shown.
            Assert.False(s.Shows("OtherBtn/Grid/FirstTopUp"));
        }

        [Fact]
        public void TheGiftShowsItsOfferAndAnswersUnpaid()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("OtherBtn/Grid/BuyGift");
            s.Until(() => s.Text("towLabel/des2Label") == "10000 gold and 50 diamonds");
            s.Click("UIDiscountActivityPanel(Clone)/BuyBtn");
            s.Until(() => s.Text(Dialog) == "Payment failed: unpaid");
            // A failed payment leaves the gift button in place.
            Assert.True(s.Shows("OtherBtn/Grid/BuyGift"));
        }

        /// <summary>The welfare panel on the 15th of the month, the server's noon (UTC).</summary>
        static GameSession ToWelfare()
        {
            var s = new GameSession();
            // The reply is written before ToCity, so it is in place when the city loads.
            s.Write("replies/ROLE_2.json", "[ { \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": 1700049600000 } } ]");
            s.ToCity();
            Assert.True(s.Shows("OtherBtn/Grid/welfare/Mark"));
            s.Click("OtherBtn/Grid/welfare");
            s.Until(() => s.Text("PART_WelfreTask_online/TitleName") == "Online 10 minutes");
            return s;
        }

        [Fact]
        public void OnlineTimeAndSigningInGiveTheirRewards()
        {
            using var s = ToWelfare();
            // Jindu shows progress over goal; here it is 30 against a goal of 10, so the reward
            // can be claimed.
            Assert.Equal("30/10", s.Text("PART_WelfreTask_online/Jindu"));
            Assert.True(s.Shows("TapGrid/PART_WelfareTapBtn1/Mark"));
            Claim(s, "PART_WelfreTask_online/Bottom", "20");

            s.Click("TapGrid/PART_WelfareTapBtn2");
            s.Until(() => s.Text("PART_WelfreTask_Sign#15/TitleName") == "11/15");
            Assert.Equal("Signed in 5 days this month", s.Text("PART_WelfreCenpar_Sign/Time/Label"));
            Claim(s, "PART_WelfreTask_Sign#15/Bottom", "1500");
            // Entry 14 has no Bottom button; the test uses Bottom2, which asks for 10 diamonds and
            // then grants 1400.
            Assert.False(s.Shows("PART_WelfreTask_Sign#14/Bottom"));
            s.Click("PART_WelfreTask_Sign#14/Bottom2");
            s.Until(() => s.Text(Dialog) == "Sign in late for 10 diamonds?");
            s.Click(Yes);
            Gets(s, "1400");
            // The monthly chest baoxiang1 grants 50 once the sign-ins above are done.
            Claim(s, "PART_WelfreCenpar_Sign/Grid/baoxiang1", "50");
        }

        [Fact]
        public void CardsAndTheFirstWeekGiveTheirRewards()
        {
            using var s = ToWelfare();
            s.Click("TapGrid/PART_WelfareTapBtn3");
            s.Until(() => s.Text("PART_WelfreTask_BuyCard2/Jindu") == "0/2");
            Assert.True(s.Shows("TapGrid/PART_WelfareTapBtn3/Mark"));
            s.Click("PART_WelfreTask_BuyCard1/Bottom");
            // BuyCard1 leads to a payment that fails; the dialog is closed before BuyCard2's
            // reward is claimed.
            s.Until(() => s.Text(Dialog) == "Payment failed: unpaid");
            s.Click("UIDialogPanel(Clone)/Close");
            Claim(s, "PART_WelfreTask_BuyCard2/Bottom2", "200");

            s.Click("TapGrid/PART_WelfareTapBtn6");
            // The sixth tab holds the seven-day sign-in, with one day done.
            s.Until(() => s.Text("PART_WelfreCenpar_7Day/Time/Label") == "Signed in 1 of 7 days");
            Assert.Equal("Day 1", s.Text("PART_WelfreTask_Sign/TitleName"));
            Claim(s, "PART_WelfreTask_Sign/Bottom", "10");
        }

        [Fact]
        public void TotalsAndFestivalsGiveTheirRewardsAndAnEndedActivityLeaves()
        {
            using var s = ToWelfare();
            s.Click("TapGrid/PART_WelfareTapBtn4");
            s.Until(() => s.Text("PART_WelfreTask/TitleName") == "Top up 100 diamonds");
            // The second entry's progress is shown as a percentage, not as a count.
            Assert.Equal("50%", s.Text("PART_WelfreTask#2/Jindu"));
            Claim(s, "PART_WelfreTask/Bottom", "50");

            s.Click("TapGrid/PART_WelfareTapBtn5");
            s.Until(() => s.Text("PART_WelfreTask/TitleName") == "Spend 100 diamonds");
            Claim(s, "PART_WelfreTask/Bottom", "2000");

            s.Click("TapGrid/PART_WelfareTapBtn7");
            s.Until(() => s.Text("PART_WelfreTask/TitleName") == "Get 30Diamonds");
            Claim(s, "PART_WelfreTask/Bottom", "30");

            // This reply holds two messages: a module 22 push with type 4 and isOpen false, and a
            // result of 0 for cmd 14.
            s.Write("replies/WELFARE_14.json", "[ { \"module\": 22, \"cmd\": 10001, \"body\": { \"type\": 4, \"isOpen\": false } }, { \"module\": 22, \"cmd\": 14, \"body\": { \"result\": 0 } } ]");
            s.Click("TapGrid/PART_WelfareTapBtn8");
            s.Until(() => s.Text("PART_WelfreTask/TitleName") == "Festival Gift");
            s.Click("PART_WelfreTask/Bottom");
            s.Until(() => s.Text(Dialog) == "Buy this gift for 60 diamonds?");
            s.Click(Yes);
            Gets(s, "3000");
            // After the festival gift is bought, the eighth tab button is no longer shown.
            Assert.False(s.Shows("TapGrid/PART_WelfareTapBtn8"));
        }
    }
}
