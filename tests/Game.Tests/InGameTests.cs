/*
 * Drives account actions inside the city: a logout request left without a reply, which times out
 * into a reconnect whose ping sets the clock; a security question saved after a length check; and
 * a guest binding an account.
 */
using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
    public class InGameTests
    {
        [Fact]
        public void AnUnansweredRequestEndsInAReconnectAndThePingSetsTheClock()
        {
            using var s = new GameSession();
            s.ToCity();
            // 30 × 60 × 1000 = 1,800,000 ms past 1700000000000, read as Unix milliseconds below;
            // the ping reply carries this value.
            long time = 1700000000000 + 30 * 60 * 1000;
            s.Write("replies/ROLE_2.json", "[{ \"module\": 2, \"cmd\": 2, \"body\": { \"last_packate_time\": " + time + " } }]");
            // With the ACCOUNT_5 reply deleted, the logout request gets no answer and the waiting
            // view times out.
            File.Delete(Path.Combine(s.ServerData, "replies", "ACCOUNT_5.json"));
            s.Click("TopLeft/TeamBtn");
            s.Click("LogoutBtn");
            s.Until(() => s.Shows("UiWaitingPanel(Clone)/SE_Loading"), 3);
            s.Until(() => s.Text("UIOneBtnDialogPanel(Clone)/Label") == "The connection was lost.", 16);
            s.Click("UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            // After the reconnect, the player is still in the city rather than back at the login.
            s.Until(() => !s.Shows("UiWaitingPanel(Clone)") && !s.Shows("UIOneBtnDialogPanel(Clone)/Label"));
            Assert.True(s.Shows("TopLeft/PlayerName"));
            // Only HH:mm in local time is compared, taken as the first five characters of the
            // clock label.
            Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime.ToString("HH:mm"), s.Text("System/SystemTime/Time").Substring(0, 5));
        }

        [Fact]
        public void AnAccountSetsItsSecurityQuestionInTheGame()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("TopLeft/TeamBtn");
            Assert.Equal("Set security question", s.Text("User/SetID/ChangeBtn/Label"));
            s.Click("User/SetID/ChangeBtn");
            s.Type("Center/Center/InputYouQu", "Pet?");
            s.Type("Center/Center/InputYouAn", "rex123");
            // "Pet?" has 4 characters, under the 6 the dialog asks for; "First pet?" has 10 and is
            // saved.
            s.Click("OKBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Use 6 to 50 characters.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Type("Center/Center/InputYouQu", "First pet?");
            s.Click("OKBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Saved.");
            Assert.False(s.Shows("User/SetID/ChangeBtn"));
        }

        [Fact]
        public void AGuestBindsAnAccountInTheGame()
        {
            using var s = new GameSession();
            // "visitor": true marks a guest, so the team panel offers binding instead of a
            // security question.
            s.Write("replies/ACCOUNT_1.json", "[{ \"module\": 1, \"cmd\": 1, \"body\": { \"result\": 0, \"account_id\": 1, \"visitor\": true, \"unbindQuestion\": true } }]");
            s.ToCity();
            s.Click("TopLeft/TeamBtn");
            Assert.Equal("Bind account", s.Text("User/SetID/ChangeBtn/Label"));
            s.Click("User/SetID/ChangeBtn");
            Assert.Equal("Bind account", s.Text("Title/Label"));
            s.Type("Center/Center/InputAc", "player1");
            s.Type("Center/Center/InputPsw", "secret1");
            s.Type("Center/Center/InputPsw2", "secret1");
            s.Click("BindBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Account bound.");
            // Once the account is bound, the same button offers the security question.
            Assert.Equal("Set security question", s.Text("User/SetID/ChangeBtn/Label"));
        }
    }
}
