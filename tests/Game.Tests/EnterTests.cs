/*
 * Checks the way from the server choice into the city: a refused login, a known player who skips
 * naming, a new role named after the name checks, the city's top bar filled from the replies, and
 * a logout back to the login. Each test starts its own GameSession and writes a reply file before
 * the click that sends its request.
 */
using Xunit;

namespace Game.Tests
{
    public class EnterTests
    {
        /// <summary>
        /// Login reply template: {0} takes the result code and {1} the player object, which is null
        /// when the account has no role yet. The placeholders are swapped with string.Replace,
        /// because string.Format would reject the literal JSON braces.
        /// </summary>
        const string Login = "[{ \"module\": 1, \"cmd\": 1, \"body\": { \"result\": {0}, \"account_id\": 1, \"visitor\": false, \"unbindQuestion\": true, \"playerBaseSVo\": {1} } }]";

        [Fact]
        public void ARefusedLoginFloatsTheErrorAndAKnownPlayerGoesStraightToTheCity()
        {
            using var s = new GameSession();
            s.Write("replies/ACCOUNT_1.json", Login.Replace("{0}", "115").Replace("{1}", "null"));
            s.ToServer();
            s.Click("StartArea/LoginBtn");
            s.Until(() => s.Text("UITextDialogPanel(Clone)/Part_TextItem") == "This account is locked.");
            Assert.False(s.Shows("UiWaitingPanel(Clone)"));
            s.Until(() => !s.Shows("UITextDialogPanel(Clone)/Part_TextItem"));

            // Result 0 with a player object means the naming screen is skipped and the city shows
            // that player's name.
            s.Write("replies/ACCOUNT_1.json", Login.Replace("{0}", "0").Replace("{1}", "{ \"guid\": 7, \"name\": \"Veteran\", \"level\": 3 }"));
            s.Click("StartArea/LoginBtn");
            s.Until(() => s.Text("TopLeft/PlayerName") == "Veteran");
            Assert.False(s.Shows("Anchor_Center/Down/Input"));
        }

        [Fact]
        public void ANewRoleIsNamedAndEntersTheCity()
        {
            using var s = new GameSession();
            s.ToServer();
            s.Click("StartArea/LoginBtn");
            s.Click("Anchor_Center/Down/RandomBtn");
            // The random name joins one of three first parts to one of three second parts, giving
            // nine possible names.
            Assert.Matches("^(Bold|Swift|Quiet)(Fox|Hawk|Wolf)$", s.Text("Anchor_Center/Down/Input"));
            // One character is below the two-character minimum, so confirming raises the length
            // dialog.
            s.Type("Anchor_Center/Down/Input", "H");
            s.Click("Anchor_Center/Down/ConfirmBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Use 2 to 12 characters.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Write("replies/ROLE_1.json", "[{ \"module\": 2, \"cmd\": 1, \"body\": { \"result\": 212 } }]");
            s.Type("Anchor_Center/Down/Input", "Hero01");
            s.Click("Anchor_Center/Down/ConfirmBtn");
            s.Until(() => s.Text("UITextDialogPanel(Clone)/Part_TextItem") == "That name is already taken.");
            // $name stays literal here; the expected "Hero01" shows it is replaced by the name
            // that was sent.
            s.Write("replies/ROLE_1.json", "[{ \"module\": 2, \"cmd\": 1, \"body\": { \"result\": 0, \"playerBaseSVo\": { \"guid\": 8, \"name\": \"$name\", \"level\": 1 } } }]");
            s.Click("Anchor_Center/Down/ConfirmBtn");
            s.Until(() => s.Text("TopLeft/PlayerName") == "Hero01" && !s.Shows("UiWaitingPanel(Clone)"));
        }

        [Fact]
        public void TheCityShowsThePlayersDataOnceEveryReplyIsIn()
        {
            using var s = new GameSession();
            s.ToCity("Hero01");
            Assert.Equal("Hero01", s.Text("TopLeft/PlayerName"));
            Assert.Equal("Lv.1", s.Text("TopLeft/LvLabel"));
            Assert.Equal("5000", s.Text("TopLeft/Gold/GoldVal"));
            Assert.Equal("100", s.Text("TopLeft/Diamond/DiamondVal"));
            // These lock states come from the copied server data, since this test writes no reply
            // of its own.
            Assert.True(s.Shows("MenuBottom/Center/FightBtn/locked"));
            Assert.False(s.Shows("MenuBottom/Center/BagBtn/locked"));
        }

        [Fact]
        public void LogoutGoesBackToTheLogin()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("TopLeft/TeamBtn");
            s.Click("LogoutBtn");
            s.Until(() => s.Shows("StartArea/ReChoice/Label") && !s.Shows("TopLeft/PlayerName"));
        }
    }
}
