/*
 * Checks four city panels against the server's replies. Mail is read, claimed and deleted, with a
 * new mail pushed in its place. Daily tasks are claimed and moved by pushed updates. The ranking
 * shows its lists and the player's own place, and chat covers history, sending and the rate limit.
 * Replies are rewritten before the click that triggers them, and failure results float as text.
 */
using Xunit;

namespace Game.Tests
{
    public class MailTaskRankChatTests
    {
        /// <summary>
        /// Grid rows are addressed by appending "#n" to this path, starting at #1.
        /// </summary>
        const string Mail = "Scroll View/Grid/PART_Mail";
        const string Task = "Scroll View/Grid/PART_DailyMission";

        /// <summary>The path of the task row whose name is name, or null.</summary>
        static string TaskRow(GameSession s, string name)
        {
            // Rows are probed from #1 upward until one is not shown, and the first whose
            // MissionName matches is returned. With duplicate names, the earliest row wins; a gap
            // in numbering hides every row after it.
            for (int i = 1; s.Shows(Task + "#" + i); i++)
                if (s.Text(Task + "#" + i + "/MissionName") == name) return Task + "#" + i;
            return null;
        }

        [Fact]
        public void AMailIsReadClaimedAndDeletedAndANewOneArrives()
        {
            using var s = new GameSession();
            s.ToCity();
            // The mail button's mark appears once the city has loaded the mail list.
            s.Until(() => s.Shows("OtherBtn/Grid/Mail/Mark"));
            s.Click("OtherBtn/Grid/Mail");
            s.Until(() => s.Text(Mail + "#1/Title") == "Welcome");
            Assert.True(s.Shows(Mail + "#1/Mark"));
            Assert.Equal("Server notice", s.Text(Mail + "#2/Title"));
            Assert.Equal("2023-07-22", s.Text(Mail + "#2/SendTime"));

            // With result 13 on the read request, the mail stays closed and unread, and the button
            // keeps its mark.
            s.Write("replies/EMAIL_1.json", "[{ \"module\": 8, \"cmd\": 1, \"body\": { \"result\": 13 } }]");
            s.Click(Mail + "#1");
            s.Until(() => s.Text("Part_TextItem") == "The server could not do that.");
            Assert.False(s.Shows("BJ/Title/MailName"));
            Assert.True(s.Shows("OtherBtn/Grid/Mail/Mark"));

            s.Write("replies/EMAIL_1.json", "[{ \"module\": 8, \"cmd\": 1, \"body\": { \"result\": 0 } }]");
            s.Click(Mail + "#1");
            s.Until(() => s.Text("BJ/Title/MailName") == "Welcome");
            Assert.Equal("Claim", s.Text("Btn_Get/Label"));
            Assert.Equal("500", s.Text("ItemPanel/Grid/PART_Item/ItemNum"));
            // Once the mail is read, the mark on the mail button clears.
            Assert.False(s.Shows("OtherBtn/Grid/Mail/Mark"));

            s.Click("Btn_Get");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Claimed.");
            Assert.Equal("Delete", s.Text("Btn_Get/Label"));
            Assert.False(s.Shows("ItemPanel/Grid/PART_Item"));
            Assert.False(s.Shows(Mail + "#1/Mark"));
            s.Click("UIDialogPanel(Clone)/Close");

            // The delete reply is followed by two pushes: cmd 10002 carrying the literal $emailId,
            // then cmd 10001 with a new mail of id 3. The test expects that mail at the top,
            // Server notice second, no third row, and the button marked again.
            s.Write("replies/EMAIL_3.json", "[{ \"module\": 8, \"cmd\": 3, \"body\": { \"result\": 0 } }, { \"module\": 8, \"cmd\": 10002, \"body\": { \"emailId\": \"$emailId\" } },"
                + " { \"module\": 8, \"cmd\": 10001, \"body\": { \"id\": 3, \"name\": \"Supplies\", \"sendTime\": 1700000500000, \"items\": [ { \"item\": 2, \"num\": 10 } ] } }]");
            s.Click("Btn_Get");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Mail deleted.");
            s.Until(() => s.Text(Mail + "#1/Title") == "Supplies");
            Assert.False(s.Shows("BJ/Title/MailName"));
            Assert.Equal("Server notice", s.Text(Mail + "#2/Title"));
            Assert.False(s.Shows(Mail + "#3"));
            Assert.True(s.Shows("OtherBtn/Grid/Mail/Mark"));
        }

        [Fact]
        public void DailyTaskRewardsAreClaimedAndPushesMoveATask()
        {
            using var s = new GameSession();
            s.ToCity();
            // The daily button is already marked when the city loads, before the panel opens.
            Assert.True(s.Shows("Mission&Ddaily/Guide_Main_Daily/mark"));
            s.Click("Mission&Ddaily/Guide_Main_Daily");
            s.Until(() => s.Text("BJ/Title/Label") == "Daily tasks");
            // Labels read current/target. "Upgrade buildings" is absent from this tab and appears
            // only on the second one.
            Assert.Equal("1/1", s.Text(TaskRow(s, "Sign in") + "/Label"));
            Assert.Equal("1/5", s.Text(TaskRow(s, "Win duels") + "/Label"));
            Assert.Null(TaskRow(s, "Upgrade buildings"));

            s.Click(TaskRow(s, "Sign in") + "/AcceptBtn");
            s.Until(() => s.Text("GTI/Reward/Panel/Grid/PART_Item/ItemNum") == "200");
            Assert.Equal("Claimed", s.Text(TaskRow(s, "Sign in") + "/AcceptBtn/Label"));

            // The claim reply is followed by two pushes for task 3, one setting currValue 5. The
            // test expects Collect gold to leave the list and Win duels to read 5/5.
            s.Write("replies/TASK_2.json", "[{ \"module\": 4, \"cmd\": 2, \"body\": { \"result\": 0, \"taskId\": \"$taskId\" } },"
                + " { \"module\": 4, \"cmd\": 10002, \"body\": { \"taskId\": 3, \"currValue\": 5 } }, { \"module\": 4, \"cmd\": 10001, \"body\": { \"taskId\": 3 } }]");
            s.Click(TaskRow(s, "Collect gold") + "/AcceptBtn");
            s.Until(() => TaskRow(s, "Collect gold") == null);
            s.Until(() => s.Text(TaskRow(s, "Win duels") + "/Label") == "5/5");

            // A failed claim (result 13) floats an error and leaves the button at Claim.
            s.Write("replies/TASK_2.json", "[{ \"module\": 4, \"cmd\": 2, \"body\": { \"result\": 13 } }]");
            s.Click(TaskRow(s, "Win duels") + "/AcceptBtn");
            s.Until(() => s.Text("Part_TextItem") == "The server could not do that.");
            Assert.Equal("Claim", s.Text(TaskRow(s, "Win duels") + "/AcceptBtn/Label"));

            s.Click("TapSelect/Guide_Mission_TapBtn2");
            // The second tab is titled Tasks and has no Sign in row, so this wait also proves the
            // list was redrawn.
            s.Until(() => s.Text("BJ/Title/Label") == "Tasks" && TaskRow(s, "Sign in") == null);
            Assert.Equal("2/10", s.Text(TaskRow(s, "Upgrade buildings") + "/Label"));
        }

        [Fact]
        public void TheRankingShowsEachListAndTheOwnPlace()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("MenuBottom/Center/RanksBtn");
            // The ranking opens on the fighting-power list, with the player's own place shown as
            // 3.
            s.Until(() => s.Text("Scroll View/Grid/PART_Rank#1/CityName") == "Rival");
            Assert.Equal("12800", s.Text("Scroll View/Grid/PART_Rank#1/Numbers"));
            Assert.Equal("Neighbour", s.Text("Scroll View/Grid/PART_Rank#2/CityName"));
            Assert.Equal("3", s.Text("xinxi/Duiwu/Label"));
            Assert.Equal("Fighting power", s.Text("xinxi/FitLabel"));

            // The third tab's reply has myRank 0, which the panel shows as Not ranked; its single
            // entry leaves no second row.
            s.Write("replies/RANK_1.json", "[{ \"module\": 10, \"cmd\": 1, \"body\": { \"ranks\": [ { \"rank\": 1, \"value\": 80, \"playerName\": \"Raider\" } ], \"myRank\": 0, \"myValue\": 0 } }]");
            s.Click("TapSelect/Guide_Card_TapBtn3");
            s.Until(() => s.Text("Scroll View/Grid/PART_Rank#1/CityName") == "Raider");
            Assert.Equal("Plunder", s.Text("xinxi/FitLabel"));
            Assert.Equal("Not ranked", s.Text("xinxi/Duiwu/Label"));
            Assert.False(s.Shows("Scroll View/Grid/PART_Rank#2"));
        }

        [Fact]
        public void ChatOpensWithItsHistoryAndSendsWhatIsTyped()
        {
            using var s = new GameSession();
            s.ToCity();
            s.Click("ChatBtn");
            s.Until(() => s.Text("SystemChatPanel/Label") == "The servers rest on Sunday night.");
            Assert.True(s.Shows("ChatBtn/Selected"));
            // History rows are numbered with six digits, and their label text keeps the bracketed
            // prefix.
            Assert.Equal("[b5a888]Anyone up for a duel?", s.Text("ChatPanel/Grid/PART_ChatContent000001/PlayChat"));

            // Chat_1 needs a country, so the click raises a dialog and the selection stays on
            // Chat_0.
            s.Click("ChatClass/Chat_1");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Join a country to use this channel.");
            Assert.True(s.Shows("ChatClass/Chat_0/Selected"));
            s.Click("UIDialogPanel(Clone)/Close");

            // Sending with an empty input raises a dialog and adds no row.
            s.Click("InputAndBtn/SendBtn");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "Type a message first.");
            s.Click("UIDialogPanel(Clone)/Close");

            // No SendBtn click follows: typing into the input sends the message, which lands in
            // row 000002, and the input clears.
            s.Type("InputAndBtn/Input", "hello");
            s.Until(() => s.Text("ChatPanel/Grid/PART_ChatContent000002/PlayChat") == "[b5a888]hello");
            // The name line joins Me, two spaces and the send time as yyyy-MM-dd HH:mm:ss.
            Assert.Equal("[b5a888]Me  2023-11-14 22:10:00", s.Text("ChatPanel/Grid/PART_ChatContent000002/PlayName"));
            Assert.Equal("", s.Text("InputAndBtn/Input"));

            // Four more messages, hello 2 to hello 5, fill rows 000003 to 000006. The next one in
            // quick succession is refused as too frequent.
            for (int i = 2; i <= 5; i++)
                s.Type("InputAndBtn/Input", "hello " + i);
            s.Until(() => s.Text("ChatPanel/Grid/PART_ChatContent000006/PlayChat") == "[b5a888]hello 5");
            s.Type("InputAndBtn/Input", "hello 6");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "You are sending messages too often.");
            // A second of frames confirms the refused message is not added later.
            s.Wait(1);
            Assert.False(s.Shows("ChatPanel/Grid/PART_ChatContent000007/PlayChat"));
            s.Click("UIDialogPanel(Clone)/Close");

            // Closing the panel turns the chat button from Selected back to Normal.
            s.Click("WithOutBg/ClosedBtn");
            s.Until(() => !s.Shows("UIChatPanel(Clone)"));
            Assert.True(s.Shows("ChatBtn/Normal"));
            Assert.False(s.Shows("ChatBtn/Selected"));
        }
    }
}
