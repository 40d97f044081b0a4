/*
 * Drives the login against the in-process server after deleting the login reply file, so the
 * waiting view times out into a lost-connection dialog. It then queues two refusals in one reply
 * file to check that their floating texts appear one after the other.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    public class DialogTests
    {
        [Fact]
        public void WaitingTimesOutIntoADialogAndFloatingTextsComeOneAfterAnother()
        {
            using var s = new GameSession();
            s.ToServer();
            File.Delete(Path.Combine(s.ServerData, "replies", "ACCOUNT_1.json"));
            s.Click("StartArea/LoginBtn");
            s.Until(() => s.Shows("UiWaitingPanel(Clone)"));
            // The spinner is not on the waiting view's first frame; it appears within 3 seconds.
            Assert.False(s.Shows("UiWaitingPanel(Clone)/SE_Loading"));
            s.Until(() => s.Shows("UiWaitingPanel(Clone)/SE_Loading"), 3);
            s.Until(() => s.Text("UIOneBtnDialogPanel(Clone)/Label") == "The connection was lost.", 16);
            Assert.False(s.Shows("UiWaitingPanel(Clone)"));

            string refused = "{ \"module\": 1, \"cmd\": 1, \"body\": { \"result\": {0} } }";
            // Both refusals sit in one JSON array. The test expects 115's text to float first,
            // 212's after it, and the text panel to close once both are done.
            s.Write("replies/ACCOUNT_1.json", "[" + refused.Replace("{0}", "115") + ", " + refused.Replace("{0}", "212") + "]");
            s.Click("UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            s.Until(() => s.Text("Part_TextItem") == "This account is locked.");
            s.Until(() => s.Text("Part_TextItem") == "That name is already taken.");
            s.Until(() => !s.Shows("UITextDialogPanel(Clone)"));
        }
    }
}
