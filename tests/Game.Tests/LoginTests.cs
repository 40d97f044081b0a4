using Xunit;

namespace Game.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// What the server button reads for the choice a guest is given first.
        /// </summary>
        const string Server1 = "Server: [Open] Server 1 (smooth)";

        [Fact]
        public void AGuestGetsTheServerList()
        {
            using var s = new GameSession();
            s.ToServer();
            Assert.Equal(Server1, s.Text("StartArea/ReChoice/Label"));
        }

        [Fact]
        public void TheChosenServerIsTheOneClickedInTheList()
        {
            using var s = new GameSession();
            s.ToServer();
            s.Click("StartArea/ReChoice");
            s.Click("Scroll View/Grid/PART_ServerPrefab#2");
            s.Until(() => s.Text("StartArea/ReChoice/Label") == "Server: [Open] Server 2 (busy)");
            Assert.False(s.Shows("ServerList"));

            s.Click("StartArea/ReChoice");
            s.Click("Scroll View/Grid/PART_ServerPrefab#3");
            // Server 3 is under maintenance: a login there brings no waiting view, and the screen
            // stays.
            s.Until(() => s.Text("StartArea/ReChoice/Label") == "Server: [Maintenance] Server 3");
            s.Click("StartArea/LoginBtn");
            s.Wait(1);
            Assert.False(s.Shows("UiWaitingPanel(Clone)"));
            Assert.True(s.Shows("StartArea/LoginBtn"));
        }

        [Fact]
        public void AnAccountLogsInWithItsPassword()
        {
            using var log = new ConsoleLog();
            using var s = new GameSession();
            s.Write("accounts.json", "{ \"player1\": { \"password\": \"secret1\" } }");
            s.ToLogin();
            s.Click("LoginPtye/AccountBtn");
            s.Type("Center/Center/InputAc", "player1");
            s.Type("Center/Center/InputPsw", "abc");
            s.Click("BottomRight/LoginBtn");
            // "abc" has 3 characters, too short for the 6 to 16 the game asks.
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Use 6 to 16 characters.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Type("Center/Center/InputPsw", "wrong99");
            s.Click("BottomRight/LoginBtn");
            // "wrong99" has the length, and the server's UseLogin finds player1 with another
            // password and answers error_invalid_password.
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Wrong account or password.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Type("Center/Center/InputPsw", "secret1");
            s.Click("BottomRight/LoginBtn");
            s.Until(() => s.Text("StartArea/ReChoice/Label") == Server1);
            Assert.False(s.Shows("BottomRight/LoginBtn"));
            Assert.DoesNotContain("secret1", log.Text);
        }

        [Fact]
        public void ANewAccountIsRegisteredOnceAndLogsIn()
        {
            using var log = new ConsoleLog();
            using var s = new GameSession();
            s.ToServer();
            s.Click("StartArea/SwitchBtn");
            s.Click("LoginPtye/AccountBtn");
            s.Click("BottomRight/CreateAccountBtn");
            Assert.Equal("Create account", s.Text("Title/Label"));
            s.Type("Center/Center/InputAc", "newbie1");
            s.Type("Center/Center/InputPsw", "secret1");
            s.Type("Center/Center/InputPsw2", "secret2");
            s.Click("BindBtn");
            // A confirmation that differs from the password is refused, and no account is made,
            // since newbie1 registers next.
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "The passwords differ.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Type("Center/Center/InputPsw2", "secret1");
            // UseRegist stores newbie1 in accounts.json and answers createsuccess; the game goes
            // on to the server choice.
            s.Click("BindBtn");
            s.Until(() => s.Text("StartArea/ReChoice/Label") == Server1);

            s.Click("StartArea/SwitchBtn");
            s.Click("LoginPtye/AccountBtn");
            s.Click("BottomRight/CreateAccountBtn");
            s.Type("Center/Center/InputAc", "newbie1");
            s.Type("Center/Center/InputPsw", "secret1");
            s.Type("Center/Center/InputPsw2", "secret1");
            s.Click("BindBtn");
            // accounts.json now holds newbie1, so UseRegist answers usename_exist.
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "That account name is taken.");

            // logged in as the new account, not the guest: the next start logs in with its password
            s.Write("accounts.json", "{ \"newbie1\": { \"password\": \"changed1\" } }");
            // The restart's own login sends the remembered secret1, which no longer matches
            // changed1.
            s.Restart();
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Wrong account or password.");
            Assert.DoesNotContain("secret1", log.Text);
        }

        [Fact]
        public void AForgottenPasswordIsChangedByTheAnswer()
        {
            using var log = new ConsoleLog();
            using var s = new GameSession();
            s.Write("accounts.json", "{ \"player1\": { \"password\": \"secret1\", \"question\": \"First pet?\", \"answer\": \"rex\" } }");
            s.ToLogin();
            s.Click("LoginPtye/AccountBtn");
            s.Type("Center/Center/InputAc", "player1");
            s.Click("Center/ForgetPsd");
            // GetBindQuestion returns the question stored for the name typed.
            s.Until(() => s.Text("Center/Questions/Label") == "First pet?");
            // The answer goes into the same input the account name used.
            s.Type("Center/Center/InputAc", "cat");
            s.Type("Center/Center/InputPsw", "secret2");
            s.Type("Center/Center/InputPsw2", "secret2");
            s.Click("OKBtn");
            // ChangePassword compares the answer exactly, so "cat" against "rex" gives
            // error_answer and the password stays.
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Wrong answer.");
            s.Click("UIDialogPanel(Clone)/Close");
            s.Type("Center/Center/InputAc", "rex");
            // With "rex" the password becomes secret2 and accounts.json is saved.
            s.Click("OKBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Password changed.");
            Assert.False(s.Shows("Center/Questions/Label"));
            Assert.DoesNotContain("secret2", log.Text);
        }
    }
}
