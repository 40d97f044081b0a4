using System.IO;
using Xunit;

namespace Game.Tests
{
    public class PrincipalityTests
    {
        /// <summary>Into the city with the palace at level 10 (where the principality opens) and the role's
        /// fields of the principality as given.</summary>
        static GameSession InCity(string role = "")
        {
            var s = new GameSession();
            string palace = File.ReadAllText(Path.Combine(s.ServerData, "replies", "PALACE_4.json"));
            s.Write("replies/PALACE_4.json", palace.Replace("\"level\": 1,", "\"level\": 10,"));
            string login = File.ReadAllText(Path.Combine(s.ServerData, "replies", "ROLE_1.json"));
            s.Write("replies/ROLE_1.json", login.Replace("\"creatDays\": 1", "\"creatDays\": 1, \"cityIndex\": -1" + role));
            s.ToCity();
            return s;
        }

        [Fact]
        public void APlayerLooksAtAPrincipalityAndJoinsIt()
        {
            using var s = InCity();
            s.Click("MenuBottom/Center/GuildBtn");
            Assert.True(s.Shows("MyState/NoPrincipallity"));
            Assert.Equal("Azure Vale", s.Text("Grid/Principality1/Pai/Label"));
            s.Click("Grid/Principality1");
            s.Until(() => s.Text("Panel/Part/MemberLabel") == "12");
            Assert.Equal("Join", s.Text("GetInBtn/Label"));
            s.Click("GetInBtn");
            Assert.Equal("Join Azure Vale?", s.Text("UIDialogPanel(Clone)/Label"));
            s.Click("UIDialogPanel(Clone)/Grid/Btn_0");
            s.Until(() => s.Text("UIDialogPanel(Clone)/Label") == "You joined the principality.");
            Assert.True(s.Shows("MyState/HadPrincipallity"));
            Assert.Equal("13", s.Text("MyState/HadPrincipallity/MemberLabel"));
            Assert.Equal("Azure Vale", s.Text("MyState/HadPrincipallity/PrincipallityLabel"));
        }
    }
}
