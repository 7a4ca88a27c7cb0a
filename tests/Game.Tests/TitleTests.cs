// The title screen's jobs: start the game, found a company, continue it, and the settings.
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test uses a fresh session and data folder. The restarts call Start on the same folder
    /// to check what was saved.
    /// </summary>
    public class TitleTests
    {
        [Fact]
        public void StartShowsTheTitleInTheSystemLanguage()
        {
            // The session's lang argument sets the system language the player reports, so the
            // title appears in Chinese.
            using var game = new GameSession("zh_CN.UTF-8");
            Assert.Equal("开始游戏", game.Text("txtStart"));
            Assert.Contains("btnSetting [button]", game.Show());
        }

        [Fact]
        public void NewCompanyNeedsGenderAndBothNamesThenOpensTheMainScene()
        {
            using var game = new GameSession();
            game.Click("btnStart");
            // Confirm stays disabled until a gender and both names are given; one name alone is
            // not enough.
            Assert.Contains("btnConfirm [button, disabled]", game.Show());
            game.Click("btnMale");
            game.Type("InputComName", "Acme");
            Assert.Contains("btnConfirm [button, disabled]", game.Show());
            game.Type("InputName", "Bob");
            game.Click("btnConfirm");
            game.Wait(0.5f);

            Assert.Equal("Year 1 Month 1 Week 1", game.Text("txtDate"));
            Assert.Equal("50K", game.Text("txtMoney"));
            // The extra second gives the game time to write player_index.json and player_0.json.
            game.Wait(1);
            Assert.True(File.Exists(Path.Combine(game.DataPath, "player_index.json")));
            Assert.Contains("\"companyName\": \"Acme\"", File.ReadAllText(Path.Combine(game.DataPath, "player_0.json")));
        }

        [Fact]
        public void ContinueReadsTheLiveSave()
        {
            using var game = new GameSession();
            game.NewCompany("Acme");
            game.Wait(12);
            Singleton<GameTimeLoop>.Instance.PushIncom(5000);     // a sale this month
            game.Wait(1);
            var date = game.Text("txtDate");
            var money = game.Text("txtMoney");
            Assert.NotEqual("Year 1 Month 1 Week 1", date);

            game.Start();
            GameSkillManager.Instance.UpdateSkillList(null);      // as in a new process
            // Before Continue, the title screen shows no date.
            Assert.Null(game.Text("txtDate"));
            game.Click("btnStart");
            game.Wait(0.2f);
            Assert.Equal(date, game.Text("txtDate"));
            Assert.Equal(money, game.Text("txtMoney"));
            Assert.Equal("Acme", Singleton<PlayerData>.Instance.CurrentData.companyName);
            game.Click("BtnDevelop");                              // within the first second
            Assert.Equal("R&D Game", game.Text("DevelopGameProty(Clone)/txtTitle"));
            while (!game.Text("txtDate").EndsWith("Week 1")) game.Wait(0.25f);
            Assert.Equal(Tools.FormatMoney(5000), game.Text("PanelCost/txtIncome"));
        }

        [Fact]
        public void SettingsSwitchLanguageAndMuteAndAreKept()
        {
            using var game = new GameSession();
            game.Click("btnSetting");
            game.Click("btnLanguage");
            // The language button switches the title to Chinese at once.
            Assert.Equal("开始游戏", game.Text("txtStart"));
            // Music mutes the BGM source, and audio mutes the effects source.
            game.Click("btnMusic");
            game.Click("btnAudio");
            Assert.True(Singleton<BGMManager>.Instance.GetComponent<AudioSource>().mute);
            Assert.True(Singleton<AudioManager>.Instance.GetComponent<AudioSource>().mute);

            game.Start();
            // After a restart on the same folder, the language and the music mute are kept.
            Assert.Equal("开始游戏", game.Text("txtStart"));
            Assert.True(Singleton<BGMManager>.Instance.GetComponent<AudioSource>().mute);
        }
    }
}
