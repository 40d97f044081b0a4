/*
 * Checks the game's start-up flow: the loading screen and its config progress, the first-run
 * language choice surviving a restart, and a pre-login notice that closes on confirm. Each fact
 * disposes its own session when it ends.
 */
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsTheConfigBehindTheLoadingScreen()
        {
            using var s = new GameSession();
            // The label must still be hidden after this wait, and only then appear.
            s.Wait(2.5f);
            Assert.False(s.Shows("UiLoadingPanel(Clone)/LabelProgress"));
            s.Until(() => s.Shows("UiLoadingPanel(Clone)/LabelProgress"), 1);
            s.Until(() => s.Text("LabelProgress").StartsWith("[ffff00]正在加载配置 9"));
            s.Until(() => s.Shows("Panel/Grid/PART_Language"));
            // The loading label has to be gone once the language choice shows.
            Assert.False(s.Shows("UiLoadingPanel(Clone)/LabelProgress"));
        }

        [Fact]
        public void FirstRunAsksTheLanguageAndTheNextStartRemembersIt()
        {
            using var s = new GameSession();
            s.Until(() => s.Shows("Panel/Grid/PART_Language"));
            Assert.Equal("English", s.Text("Panel/Grid/PART_Language/Label"));
            Assert.Equal("简体中文", s.Text("Panel/Grid/PART_Language#2/Label"));
            s.Click("Panel/Grid/PART_Language#2");
            s.Click("ConfirmBtn");
            s.Click("LoginPtye/TouristBtn");
            s.Until(() => s.Text("StartArea/ReChoice/Label") == "服务器：[开放] Server 1（流畅）");
            // No language is picked after the restart, so seeing the same server label shows the
            // earlier choice was kept.
            s.Restart();
            s.Until(() => s.Text("StartArea/ReChoice/Label") == "服务器：[开放] Server 1（流畅）");
            Assert.False(s.Shows("Panel/Grid/PART_Language"));
        }

        [Fact]
        public void TheNoticeComesFromTheServerAndClosesOnConfirm()
        {
            using var s = new GameSession();
            // Set before ToLogin so the notice checked below carries this text.
            s.Write("notice.txt", "Maintenance at noon.");
            s.ToLogin();
            s.Until(() => s.Text("Scroll View/Log1") == "Maintenance at noon.");
            s.Click("UiLoginNoticePanel(Clone)/ConfirmBtn");
            s.Until(() => !s.Shows("Scroll View/Log1"));
        }
    }
}
