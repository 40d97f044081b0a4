/*
 * Checks the settings panel reached from TopLeft/TeamBtn: slider values survive closing the panel
 * and a Restart of the session, a rename is checked locally for spaces and then by the server's
 * ROLE_8 reply, and the language list switches the shown language. Replies a later step needs,
 * ACCOUNT_1 for the login after Restart and ROLE_8 for each rename, are written just before that
 * step.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Settings, from the top bar's TeamBtn: the volumes kept over a restart, the
    /// player's new name, and the language picked from the list.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void TheVolumesAreKeptWhenTheSettingsCloseAndComeBackAfterARestart()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("TopLeft/TeamBtn");
            s.Until(() => s.Shows("System/MusicSet/Open"));
            // Music volume starts at full, 1.
            Assert.Equal(1f, s.Value("System/MusicSet/Open"));
            s.Slide("System/MusicSet/Open", 0.25f);
            s.Slide("System/SoundSet/Open", 0.5f);
            s.Click("UISetPanel(Clone)/ClosedBtn");
            s.Until(() => !s.Shows("System/MusicSet/Open"));

            // Written before Restart so the login after it gets this account reply, a bound
            // account rather than a visitor.
            s.Write("replies/ACCOUNT_1.json", "[{ \"module\": 1, \"cmd\": 1, \"body\": { \"result\": 0, \"account_id\": 1, \"visitor\": false, \"unbindQuestion\": true,"
                + " \"playerBaseSVo\": { \"guid\": 10001, \"name\": \"Hero01\", \"level\": 1 } } }]");
            s.Restart();
            // the guest is logged in again by himself, on to the server choice
            s.Click("StartArea/LoginBtn");
            s.Until(() => s.Shows("TopLeft/PlayerName") && !s.Shows("UiWaitingPanel(Clone)"));
            s.Click("TopLeft/TeamBtn");
            s.Until(() => s.Shows("System/MusicSet/Open"));
            // The volumes set before the restart come back as set, 0.25 and 0.5.
            Assert.Equal(0.25f, s.Value("System/MusicSet/Open"));
            Assert.Equal(0.5f, s.Value("System/SoundSet/Open"));
        }

        [Fact]
        public void APlayerIsRenamedForDiamondsUnlessTheNameHasSpacesOrIsTaken()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("TopLeft/TeamBtn");
            s.Click("User/SetName/ChangeBtn");
            Assert.Equal("Hero01", s.Text("UIChangeNamePanel(Clone)/Input"));
            // A rename costs 20 diamonds.
            Assert.Equal("20", s.Text("CostDiamonds/Sprite/Label"));
            s.Type("UIChangeNamePanel(Clone)/Input", "Sir Knight");
            s.Click("UIChangeNamePanel(Clone)/ChangeBtn");
            // The space is refused before any ROLE_8 reply exists, so this check is made locally.
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Spaces and control characters are not allowed.");
            s.Click("UIDialogPanel(Clone)/Close");
            // Result 212 from the server means the name is taken.
            s.Write("replies/ROLE_8.json", "[{ \"module\": 2, \"cmd\": 8, \"body\": { \"result\": 212 } }]");
            s.Type("UIChangeNamePanel(Clone)/Input", "Knight7");
            s.Click("UIChangeNamePanel(Clone)/ChangeBtn");
            s.Until(() => s.Text("UITextDialogPanel(Clone)/Part_TextItem") == "That name is already taken.");
            // A refused rename leaves the old name in place.
            Assert.Equal("Hero01", s.Text("User/SetName/InputName/Label"));

            s.Write("replies/ROLE_8.json", "[{ \"module\": 2, \"cmd\": 8, \"body\": { \"result\": 0 } }]");
            s.Click("User/SetName/ChangeBtn");
            s.Type("UIChangeNamePanel(Clone)/Input", "Knight7");
            s.Click("UIChangeNamePanel(Clone)/ChangeBtn");
            // With result 0 the new name shows in the settings and the top bar, and the rename
            // panel closes.
            s.Until(() => s.Text("User/SetName/InputName/Label") == "Knight7");
            Assert.Equal("Knight7", s.Text("TopLeft/PlayerName"));
            Assert.False(s.Shows("UIChangeNamePanel(Clone)"));
        }

        [Fact]
        public void TheLanguageIsPickedFromTheList()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("TopLeft/TeamBtn");
            Assert.Equal("English", s.Text("System/LanguageSet/SetBtn/Label"));
            Assert.False(s.Shows("Drop-downMenu/Panel/Grid"));
            s.Click("System/LanguageSet/SetBtn");
            // The list holds English first and Simplified Chinese second.
            Assert.Equal("English", s.Text("Drop-downMenu/Panel/Grid/PART_Language/Label"));
            Assert.Equal("Simplified Chinese", s.Text("Drop-downMenu/Panel/Grid/PART_Language#2/Label"));
            s.Click("Drop-downMenu/Panel/Grid/PART_Language#2");
            // After the switch the button shows the language's own name, once the waiting panel is
            // gone.
            s.Until(() => s.Text("System/LanguageSet/SetBtn/Label") == "简体中文" && !s.Shows("UiWaitingPanel(Clone)"));
            Assert.False(s.Shows("Drop-downMenu/Panel/Grid"));
        }
    }
}
