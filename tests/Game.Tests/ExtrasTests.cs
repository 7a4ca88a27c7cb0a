// The extras: shop, bets, lottery, bankruptcy and loans, achievements, rankings, finale, news, hints, the
// tutorial, the daily reset and the cheat check. One test a job through the player, then the rules they rest on.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each fact builds its own session through Company, drives it by clicks and waits, and reads
    /// the screen dump; game state is reached through singletons, and the Player shortcut edits
    /// that state directly between steps.
    /// </summary>
    public class ExtrasTests
    {
        /// <summary>
        /// The property is evaluated on every use, so after Company continues from the title it
        /// reads whatever instance the singleton holds then, never a reference kept from before.
        /// </summary>
        static PlayerData Player => Singleton<PlayerData>.Instance;

        /// <summary>A new company; with an edit, its save as a later session left it, continued from the title.</summary>
        static GameSession Company(Action<PlayerFile> save = null, int time = -1)
        {
            // A session started by NewCompany with no edit and no time is used as is; the steps
            // below only run for the arguments given.
            var game = new GameSession();
            game.NewCompany();
            if (save != null)
            {
                // The edit goes into the in-memory save; the 1.1 second wait lets the session
                // write it out before Start returns to the title and btnStart continues from the
                // file, so the edit reaches the game through its own load path.
                save(Player.CurrentData);
                game.Wait(1.1f);
                game.Start();
                game.Click("btnStart");
                // A short wait lets the continued session settle before the caller reads the
                // screen.
                game.Wait(0.1f);
            }
            // Time is a count of weeks at 48 a year, the convention the tests use elsewhere: 0
            // restarts at year 1 and 4 * 48 = 192 at the start of year 5. The default of -1 leaves
            // the clock as the session set it.
            if (time >= 0) Singleton<GameTimeLoop>.Instance.StartWithTime(time);
            return game;
        }

        /// <summary>Waits until the screen shows the text, at most the given game seconds.</summary>
        static void WaitFor(GameSession game, string text, float seconds = 10)
        {
            // The loop polls every quarter second and stops early once the text is shown; with the
            // default of 10 seconds that is at most 40 waits. The assert after it then fails with
            // the whole dump if the text never came.
            for (float t = 0; t < seconds && !game.Show().Contains(text); t += 0.25f) game.Wait(0.25f);
            Assert.Contains(text, game.Show());
        }

        /// <summary>Buys a shop pack by its place in the list and has billing answer paid.</summary>
        static void BuyPaid(GameSession game, int place, string purchaseID)
        {
            // The click only asks billing for the pack; the pack is not paid until
            // AndroidBuyStuffSuccess reports the id, as the shop test shows. Places count from 1,
            // so place 3 is the third pack in the list.
            game.Click("BtnShop");
            game.Click("btnPurchase#" + place);
            Singleton<PlatformManager>.Instance.AndroidBuyStuffSuccess(purchaseID);
            game.Click("ShopProty(Clone)/btnClose");
        }

        /// <summary>Waits for the hint dialog that says the text and confirms it; returns its confirm caption.</summary>
        static string Confirm(GameSession game, string text, float seconds = 10)
        {
            WaitFor(game, text, seconds);
            // Several hint dialogs can be on screen at once. The position of the first content
            // holding the text picks the caption and the button of the same dialog, which relies
            // on each dialog listing one content and one confirm caption in the same order. Button
            // selectors count from 1, hence index + 1.
            int index = Array.FindIndex(Texts(game, "HintProty(Clone)/txtContent"), c => c.Contains(text));
            var caption = Texts(game, "HintProty(Clone)/txtConfirm")[index];
            game.Click("HintProty(Clone)/btnConfirm#" + (index + 1));
            return caption;
        }

        /// <summary>Waits for a month's start, so that the next few seconds hold no monthly costs.</summary>
        static void WaitForMonthStart(GameSession game)
        {
            while (!game.Text("txtDate").EndsWith("Week 1")) game.Wait(0.25f);
        }

        /// <summary>
        /// Show gives one element per line as "path: text". A line is kept when its path ends in
        /// this path after a slash, and its text after the first ": " is returned with any trailing
        /// carriage return removed, in screen order. For example, ".../ShopItem(Clone)/txtName:
        /// Asset package" yields "Asset package".
        /// </summary>
        static string[] Texts(GameSession game, string path) =>
            game.Show().Split('\n').Where(l => l.Contains("/" + path + ": ")).Select(l => l.Substring(l.IndexOf(": ") + 2).TrimEnd('\r')).ToArray();

        // Shop
        [Fact]
        public void ShopListsThePacksAndAPurchaseWaitsForBilling()
        {
            using var game = Company();
            game.Click("BtnShop");
            Assert.Equal(new[] { "Technology package", "Technology package 2", "Asset package", "Asset package 2", "Combination package",
                "R&D speed double card", "R&D speed double card", "Sci-tech double card", "Sci-tech double card" }, Texts(game, "ShopItem(Clone)/txtName"));
            Assert.Equal(new[] { "1.99", "8.99", "0.99", "4.99", "10.99", "1.99", "8.99", "1.99", "8.99" }, Texts(game, "txtPrice"));
            Assert.Equal("5M   500", Texts(game, "txtAmount")[4]);

            // Click returns a log of the calls the click made; the second pack asks billing for
            // product 1002.
            Assert.Contains("AndroidPurchase(1002)", game.Click("btnPurchase#2"));
            game.Wait(2);
            // Two seconds later the technology points are still the starting 20, because nothing
            // is credited before billing answers.
            Assert.Equal("20", game.Text("PanelBottom/txtSC"));
            Singleton<PlatformManager>.Instance.AndroidBuyStuffSuccess("1002");
            Assert.Equal("520", game.Text("PanelBottom/txtSC"));
            // A second success for the same id leaves 520, so one purchase is paid only once.
            Singleton<PlatformManager>.Instance.AndroidBuyStuffSuccess("1002");
            Assert.Equal("520", game.Text("PanelBottom/txtSC"));
        }

        // Bets
        [Fact]
        public void BetTakesTheLimitAndTheRoundPaysAndTellsIt()
        {
            // The clock starts in year 5, where the bet limit is 10.
            using var game = Company(time: 4 * 48);
            game.Wait(2);
            game.Click("BtnBet");
            Assert.Equal("10", game.Text("BetProty(Clone)/txtLimit"));
            game.Click("BetArea(Clone)#51");
            Assert.Equal("Place of bet: BIG", game.Text("PanelConfirm(Clone)/descBase"));
            game.Click("PanelConfirm(Clone)/btnConfirm");
            Assert.Equal("BIG", game.Text("Lockeds0/txtPos"));
            // One bet takes the 10-point limit out of the starting 20.
            Assert.Equal("10", game.Text("PanelBottom/txtSC"));
            game.Click("BetArea(Clone)#53");
            Assert.Null(game.Text("PanelConfirm(Clone)/descBase"));   // the one open slot is taken

            game.Click("Lockeds1/btnUnlock");                           // a video ad opens the next slot
            game.Click("BetArea(Clone)#53");
            game.Click("PanelConfirm(Clone)/btnConfirm");
            Assert.Equal("ODD", game.Text("Lockeds1/txtPos"));
            // The second bet takes the last 10, which leaves 0.
            Assert.Equal("0", game.Text("PanelBottom/txtSC"));
            game.Click("BetProty(Clone)/btnClose");

            // One BET_WAIT_TIME is a full round, so the draw and the payout are done after it.
            game.Wait(ConstantData.BET_WAIT_TIME);
            int result = Singleton<BettingManager>.Instance.GetHistory().Last();
            // Each winning bet pays 15 on a 10 stake: BIG wins on 26 and up, ODD on an odd number.
            // A draw of 27 pays 30, 25 pays 15, 26 pays 15, and 24 pays 0.
            int won = (result >= 26 ? 15 : 0) + (result % 2 == 1 ? 15 : 0);
            Assert.Equal(won.ToString(), game.Text("PanelBottom/txtSC"));
            if (won > 0)
                Assert.Equal($"The winning number of this technology betting station is {result}. Congratulations on getting the betting reward {won} technology points",
                    Texts(game, "HintProty(Clone)/txtContent").Last());
            game.Click("BtnBet");
            Assert.Equal(result.ToString(), game.Text("HistoryProty(Clone)/txtNumber"));
            // The last result is the amount won, or -20 (both stakes lost) when neither bet wins.
            Assert.Equal((won > 0 ? won : -20).ToString(), game.Text("txtLastEN"));
            game.Click("Lockeds2/btnUnlock");                           // the last of the three slots
            // After the third slot opens, no unlock buttons are left, so a round has three slots
            // in all.
            Assert.DoesNotContain("btnUnlock", game.Show());
        }

        // Lottery
        [Fact]
        public void LotterySpinsFreeAfterTheCountdownOrByVideoAndSavesThePrize()
        {
            // Step 10 is where the tutorial test finds the lottery button shown, so this save
            // skips the tutorial.
            using var game = Company(save => (save.TutorialStep, save.currentMoney) = (10, 900000));
            game.Click("BtnLottery");
            Assert.Contains("btnFree [button, disabled]", game.Show());
            Assert.Equal("(05:00)", game.Text("txtCountDown"));
            game.Wait(ConstantData.LOTTERY_COUNTDOWN);
            Assert.Contains("btnFree [button]", game.Show());

            foreach (var spin in new[] { "btnFree", "btnVideo" })
            {
                // Starting each spin at week 1 keeps monthly costs from changing the money between
                // the before and after snapshots.
                WaitForMonthStart(game);
                // The card term is summed over both cards, so a prize of either card type shows up
                // in the same field.
                var before = (Player.CurrentData.currentMoney, Player.CurrentData.currentSC, Player.CurrentData.boostCardLeftTime + Player.CurrentData.doubleCardLeftTime);
                game.Click(spin);
                WaitFor(game, "GetItemProty(Clone)/txtName");
                // The prize is found by its shown name; Single requires that no two prizes share a
                // name.
                var prize = Singleton<LotteryManager>.Instance.ItemDict.Values.Single(i => i.Name == game.Text("GetItemProty(Clone)/txtName"));
                var after = (Player.CurrentData.currentMoney, Player.CurrentData.currentSC, Player.CurrentData.boostCardLeftTime + Player.CurrentData.doubleCardLeftTime);
                // Ids 1, 4 and 6 pay money and ids 2, 5 and 7 pay technology points; any other id
                // adds a 12-month card. Every other field must stay unchanged.
                Assert.Equal(prize.id switch { 1 or 4 or 6 => (before.Item1 + prize.amount, before.Item2, before.Item3),
                    2 or 5 or 7 => (before.Item1, before.Item2 + prize.amount, before.Item3), _ => (before.Item1, before.Item2, before.Item3 + 12) }, after);   // a card for 12 months
                game.Click("GetItemProty(Clone)/btnConfirm");
            }
            // One free spin and one video spin are used, which takes 3/3 down to 2/3 and 5/5 down
            // to 4/5.
            Assert.Equal("2/3", game.Text("txtFree"));
            Assert.Equal("4/5", game.Text("txtVideo"));
            game.Wait(1.1f);
            // After a save the first two fields of lotteryRelate hold the free and video counts
            // left.
            Assert.StartsWith("2|4|", Player.CurrentData.lotteryRelate);
        }

        // Bankruptcy and loans
        [Fact]
        public void BankruptcyOffersALoanThatIsRepaidAndGivingUpStartsOver()
        {
            using var game = Company();
            // With no action the starting company goes bankrupt within 150 game seconds.
            WaitFor(game, "BankruptProty(Clone)/txtTitle: Bankrupt", 150);
            Assert.Equal("Loan 300K at 30% interest", game.Text("txtLoan"));
            game.Click("btnLoan");
            Assert.Null(game.Text("BankruptProty(Clone)/txtTitle"));
            // The loan pays out at once and closes the dialog.
            Assert.Equal("299K", game.Text("PanelBottom/txtMoney"));   // -1K + 300K

            WaitFor(game, "Loan tips", 200);   // due after 96 weeks, with less than the 390K owed
            // Plain hints are closed one at a time, the first on screen each time; the cap of nine
            // ends the loop even if close buttons keep coming.
            for (int i = 0; i < 9 && game.Shows("HintProty(Clone)/btnClose"); i++) game.Click("HintProty(Clone)/btnClose#1");   // the notice has none
            // 300K at 30% is 390K owed. Confirming with less than that leads to the next
            // bankruptcy, whose offer is larger.
            Confirm(game, "principal + interest 390K");
            Assert.Equal("Loan 800K at 50% interest", game.Text("txtLoan"));

            game.Click("btnGiveUp");
            game.Wait(0.5f);
            Assert.Equal("Start Game", game.Text("txtStart"));
            // Giving up returns to the title and marks the company dead in the saved index.
            Assert.Contains("\"isDead\": true", System.IO.File.ReadAllText(System.IO.Path.Combine(game.DataPath, "player_index.json")));
            game.NewCompany("Beta");
            game.Wait(1);
            Assert.Equal("Beta", Player.CurrentData.companyName);
            // A new company starts from the beginning: 50K and the first week.
            Assert.Equal("50K", game.Text("PanelBottom/txtMoney"));
            Assert.StartsWith("Year 1 Month 1", game.Text("txtDate"));
        }

        // Achievements
        [Fact]
        public void AchievementUnlocksOnceWithItsRewardsAndTheListShowsProgress()
        {
            using var game = Company();
            // No achievement banner is shown at the start.
            Assert.Null(game.Text("BtnArchieve/txtName"));
            BuyPaid(game, 3, "2001");                          // 1M: "Aggressive Studio"
            WaitFor(game, "txtDescEN: Aggressive Studio", 1.5f);
            // The reward lands at once: 1000 fame, and 20 points on top of the starting 20.
            Assert.Equal((1000, 40), (Player.CurrentData.fame, Player.CurrentData.currentSC));
            WaitFor(game, "FlashProty(Clone)/txtContent: Technology points +20", 6);
            // Once the flash has shown, the banner is gone.
            Assert.DoesNotContain("Aggressive Studio", game.Show());
            game.Wait(3);
            // Three more seconds add nothing, so the reward is paid only once.
            Assert.Equal((1000, 40), (Player.CurrentData.fame, Player.CurrentData.currentSC));

            game.Click("BtnArchieve");
            game.Click("DoubleSpriteButton(Clone)#2");
            var money = Tools.FormatMoney(Player.CurrentData.currentMoney);
            // The money tab shows the 1M goal as done, and each higher goal against the current
            // money, formatted as the game formats it.
            Assert.Equal(new[] { "1M/1M", money + "/10M", money + "/100M", money + "/1B" }, Texts(game, "txtProgress"));
            game.Click("DoubleSpriteButton(Clone)#5");
            Assert.Equal(new[] { "0/10M", "0/100M", "0/1B", "0/5B" }, Texts(game, "txtProgress"));
        }

        // Rankings
        [Fact]
        public void StarStudiosOpenWithAHintAndRankThePlayerByFame()
        {
            // Week 1535 is 32 * 48 - 1, the last week of year 32, where the star studio hint
            // appears within 3 seconds.
            using var game = Company(time: 1535);
            Assert.Equal("Continue", Confirm(game, "The star studio is already open", 3));
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), Texts(game, "txtRank"));
            // At starting fame the player is not among the ten listed studios.
            Assert.DoesNotContain("Acme", Texts(game, "RankProty(Clone)/txtName"));
            game.Click("RankProty(Clone)/btnClose");

            Player.CurrentData.fame = 50000;
            game.Click("BtnRank");
            var names = Texts(game, "RankProty(Clone)/txtName");
            Assert.Equal(10, names.Length);
            Assert.Equal(("Acme", "EAA Sports", "KONAMIN", "MS Studio"), (names[5], names[4], names[6], names[9]));
            // With 50000 fame the player enters at sixth place: index 5 holds the company name,
            // and the place label reads 6.
            Assert.Equal("6", game.Text("descUnFamedEN"));
        }

        // Finale
        [Fact]
        public void FinaleFollowsTheLastAchievement()
        {
            // Twenty of the ids 0 to 20 are already unlocked; only id 6 is left for the session to
            // reach.
            var done = Enumerable.Range(0, 21).Where(i => i != 6).ToList();
            using var game = Company(save =>
            {
                save.unlockArchieve.AddRange(done);
                // Each unlocked id is paired with the week it was won, id * 48.
                save.ArchievementRelate = string.Join("|", done.Select(i => i + "-" + i * 48));
                // This adds one developed game to the history, which the finale summary reads.
                save.historyStrs.Add("1=Pixel Quest=1=1=1=1=1=1=1=1=1=1=1=10000=40=0=0=1=10=500=2000000=5000=24=100=10|1=10|1=10|1=10|1=10|1");
            });
            var file = System.IO.Path.Combine(game.DataPath, "player_0.json");   // left within a second of reaching 1M
            // The money field in the saved file is rewritten to 1000000, so continuing the game
            // reaches the last achievement and then the finale.
            System.IO.File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(System.IO.File.ReadAllText(file), "\"currentMoney\": \\d+", "\"currentMoney\": 1000000"));
            game.Start();
            game.Click("btnStart");
            WaitFor(game, "Mission completed! Then you can continue the game.", 6);
            game.Wait(0.5f);
            Assert.Equal(new[] { "A total of 1 games have been developed", "A total of 1 games with a score of 45",
                "Pixel Quest game got the highest sales 20M", "Pixel Quest game got the highest score 50", "Pixel Quest game got the most 5000 fans",
                "Won Sales Champion achievement in 6", "Won Star Studio achievement in 10", "Won the title of Game Producing Master in 14" },
                Enumerable.Range(0, 8).Select(i => game.Text("DetailEN/detail" + i)));
            game.Click("btnContinue");
            // Continuing closes the finale without ending the game.
            Assert.Null(game.Text("FinaleProty(Clone)/txtDesc"));
            game.Wait(2);
            // The clock keeps running after the finale.
            Assert.NotEqual("Year 1 Month 1 Week 1", game.Text("txtDate"));
        }

        // News: trends and popular genres
        [Fact]
        public void NewsTellsOfTrendsAndPopularGenresAndTheNewsButtonReplaysTheLast()
        {
            // Week 46 is late in year 1; the console news arrives within 5 seconds.
            using var game = Company(time: 46);
            game.Click("BtnNews");
            Assert.Null(game.Text("NewsProty(Clone)/txtContent"));
            WaitFor(game, "Valva recently released Nsteam console", 5);
            // Polls until a trend id has been chosen, with at most 240 waits.
            for (int week = 0; Player.CurrentTrendID == 0 && week < 240; week++) game.Wait(2);
            var trend = BreakingNewsManager.Instance.newsDict[Player.CurrentTrendID];
            Assert.Contains(trend.Hint, Texts(game, "NewsProty(Clone)/txtContent"));
            // A trend with platform 0 is looked up as platform 1.
            Assert.Equal(trend.factor, Singleton<IndustryTrendManager>.Instance.GetCurrentFactor(Math.Max(trend.platformID, 1)));
            // Every news item whose English hint says "greatly improve" carries a factor of 0.3.
            Assert.All(BreakingNewsManager.Instance.newsDict.Values.Where(n => n.hintEn.Contains("greatly improve")), n => Assert.Equal(0.3f, n.factor));
            while (game.Text("NewsProty(Clone)/txtContent") != null) game.Click("NewsProty(Clone)/BtnConfirm#1");

            // Each try jumps to week 3 of a year, from year 22 up to year 39, and waits for the
            // yearly pick of a popular genre. For example, year 22 gives (22 - 1) * 48 + 3 = 1011.
            for (int year = 22; Player.CurrentPopular == 0 && year < 40; year++)
            {
                Singleton<GameTimeLoop>.Instance.StartWithTime((year - 1) * 48 + 3);   // the last week of January
                game.Wait(2.1f);
            }
            var genre = GameGenreManager.Instance.genreDict[Player.CurrentPopular];
            var popular = $"the current market trend is {genre.Name} games.";
            WaitFor(game, popular, 1);
            // Only the popular genre gets 0.3. id % 4 + 1 always names another genre: 1 becomes 2,
            // and 4 becomes 1.
            Assert.Equal((0.3f, 0f), (Singleton<IndustryTrendManager>.Instance.GetPopularFactor(genre.id), Singleton<IndustryTrendManager>.Instance.GetPopularFactor(genre.id % 4 + 1)));
            while (game.Text("NewsProty(Clone)/txtContent") != null) game.Click("NewsProty(Clone)/BtnConfirm#1");
            game.Click("BtnNews");
            // The news button replays the last news, which is now the popular-genre note.
            Assert.EndsWith(popular, game.Text("NewsProty(Clone)/txtContent"));
        }

        // Unlock badge and hints
        [Fact]
        public void TheBadgeCountsDownToTheBetsAndTheOfficeHintOpensTheOffices()
        {
            using var game = Company(time: 186);
            game.Wait(2.1f);
            // Two seconds into week 186, one unlock waits on the badge; betting is shown in the
            // unlock panel but not yet in the bottom bar.
            Assert.Equal("1", game.Text("PanelUnlock/txtNumber"));
            Assert.Equal("Betting", game.Text("IconParent/BtnBet(Clone)/txtName"));
            Assert.Null(game.Text("PanelBottom/BtnBet/txtName"));
            game.Wait(10.5f);
            // About ten seconds later betting moves to the bottom bar, and Office and Hire are the
            // next to unlock.
            Assert.Equal("Betting", game.Text("PanelBottom/BtnBet/txtName"));
            Assert.Equal(new[] { "Office", "Hire" }, Texts(game, "IconParent/BtnPlace(Clone)/txtName").Concat(Texts(game, "IconParent/BtnHire(Clone)/txtName")));

            Singleton<GameTimeLoop>.Instance.StartWithTime(430);
            // At week 430 the office lease hint appears.
            WaitFor(game, "The air is getting dull", 5);
            Assert.Equal("Office Lease", Texts(game, "HintProty(Clone)/txtTitle").Last());
            Confirm(game, "The air is getting dull");
            // Confirming the hint opens the office dialog, and the bottom bar then shows Office.
            Assert.Contains("WorkPlaceProty(Clone)", game.Show());
            game.Wait(2.1f);
            Assert.Equal("Office", game.Text("PanelBottom/BtnPlace/txtName"));
        }

        // Tutorial
        [Fact]
        public void TutorialTakesANewCompanyThroughItsTenStepsToTheLottery()
        {
            using var game = Company();
            WaitFor(game, "The Acme studio you built wants to survive");
            Assert.Null(game.Text("PanelBottom/BtnResearch/txtName"));   // research opens at step 7
            Assert.Equal("Tutorial", game.Text("HintProty(Clone)/txtTitle"));
            // Each tutorial step has its own confirm caption, returned by Confirm.
            Assert.Equal("Got it", Confirm(game, "The Acme studio you built wants to survive"));
            Assert.Equal("To develop game", Confirm(game, "Before starting to develop games"));
            Assert.Equal("R&D Game", game.Text("DevelopGameProty(Clone)/txtTitle"));
            Confirm(game, "Your options are initially limited");
            // The first theme, the first genre and the first platform are picked.
            game.Click("btnTheme");
            game.Click("Button(Clone)#1");
            game.Click("btnGenre");
            game.Click("Button(Clone)#1");
            game.Click("btnPlatform");
            game.Click("SelectProty(Clone)#1");
            game.Click("btnNext");
            Confirm(game, "It's important to unlock new technology options");
            game.Click("btnEngine");
            game.Click("DevSubSelect(Clone)#1");
            game.Click("PanelFeature/btnConfirm");
            // Developing the first game can take up to 60 game seconds.
            Confirm(game, "Your first game has been developed", 60);
            game.Click("btnPublish");
            Confirm(game, "just released the first game");
            Confirm(game, "The rating of the game will affect", 30);
            WaitFor(game, "GameReviewProty(Clone)/btnConfirm [button]");
            game.Click("GameReviewProty(Clone)/btnConfirm");
            Assert.Equal("To unlock", Confirm(game, "The reviewers of the first game"));
            game.Wait(1);
            game.Click("PanelTutorial/ResearchContentProty(Clone)(Clone)");   // the one theme, under the pointing hand
            Confirm(game, "Unlocking new game themes takes");
            game.Click("PanelTutorial/btnConfirm(Clone)");
            Confirm(game, "While developing more games", 60);
            // The lottery stays hidden at step 9; the next hint moves the tutorial to step 10,
            // which shows it.
            Assert.Equal(9, Player.TutorialStep);
            Assert.Null(game.Text("PanelBottom/BtnLottery/txtName"));
            game.Click("BtnDevelop");
            Confirm(game, "Try to develop games with a combination");
            game.Wait(2.1f);
            Assert.Equal(10, Player.TutorialStep);
            Assert.Equal("Lottery", game.Text("PanelBottom/BtnLottery/txtName"));
        }

        // Daily reset
        [Fact]
        public void ANewDayRefillsTheDailyCounters()
        {
            // The save has no free or video spins left, 3 in the bet slot field, and 2 in the head
            // hunter count.
            using var game = Company(save => (save.TutorialStep, save.lotteryRelate, save.betRelate, save.leftFreeDrawTime, save.HeadHunterTime) = (10, "0|0|120", "7|3", 0, 2));
            game.Click("BtnLottery");
            Assert.Equal(("0/3", "0/5"), (game.Text("txtFree"), game.Text("txtVideo")));
            Assert.Contains("btnVideo [button, disabled]", game.Show());
            Assert.Equal((0, 3), (Player.LeftFreeDrawStuffTime, Singleton<BettingManager>.Instance.CurBetPosition));

            // lastPlayTime counts seconds, so subtracting 24 * 3600 moves the last play back one
            // day.
            Player.CurrentData.lastPlayTime -= 24 * 3600;   // midnight has passed since the last save
            game.Wait(1.1f);
            // The new day refills the spins to 3/3 and 5/5, the head hunter count to 0, and the
            // bet slots to 1.
            Assert.Equal(("3/3", "5/5"), (game.Text("txtFree"), game.Text("txtVideo")));
            Assert.Contains("btnVideo [button]", game.Show());
            Assert.Equal((3, 0, 1), (Player.LeftFreeDrawStuffTime, Player.HeadHunterTime, Singleton<BettingManager>.Instance.CurBetPosition));
        }

        // Cheat check
        [Theory]
        [InlineData(1, 2500, false)]
        [InlineData(1, 2520, true)]
        [InlineData(11, 2520, false)]
        public void OpeningResearchMarksACompanyWithMoreTechPointsThanItsYearAllows(int year, int points, bool cheat)
        {
            // The clock starts in week 1 of the given year.
            using var game = Company(save => save.TutorialStep = 10, time: (year - 1) * 48);
            // Adding the difference from the default makes the points exactly the given value. The
            // cases set the year 1 limit at 2500 or more and below 2520, and year 11 allows 2520.
            Player.AddSCPoint(points - ConstantData.DEFAULT_SC);
            game.Click("BtnResearch");
            Assert.Equal(cheat, Player.CurrentData.isCheat);
            // Research cannot be confirmed by a company flagged as a cheat.
            Assert.Contains(cheat ? "PanelOther/btnConfirm [button, disabled]" : "PanelOther/btnConfirm [button]", game.Show());
            game.Wait(1.1f);
            game.Start();
            game.Click("btnStart");
            game.Wait(0.1f);
            // After a save and a reload, the flag comes back as HackCheck.isHacked.
            Assert.Equal(cheat, Singleton<HackCheck>.Instance.isHacked);
        }

        // The rules the jobs rest on.

        [Theory]
        [InlineData(5, "27", 27, 300)]       // a number pays 30 times the limit
        [InlineData(5, "55,58", 27, 30)]     // BIG ODD pays 3 times, SMALL EVEN nothing
        [InlineData(5, "52,54", 25, 15)]     // 25 is still SMALL, and not EVEN
        [InlineData(11, "26,56", 26, 450)]   // after year 10 the limit is 15
        [InlineData(10, "26", 26, 300)]      // year 11 begins in the round: the limit charged still counts
        public void ARoundPaysEachBetByItsOdds(int year, string areas, int result, int won)
        {
            // Week year * 48 - 1 is that year's last week; for year 10 it is 479, so the round
            // ends in year 11.
            using var game = Company(time: year * 48 - 1);                  // the year's last week
            var bets = Singleton<BettingManager>.Instance;
            // The draw is forced through the manager's own debug field, as its Inspector would set it.
            typeof(BettingManager).GetField("DebugAmount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bets, result);
            // 100 more points cover two bets even at the limit of 15.
            Player.AddSCPoint(100);
            var ids = areas.Split(',').Select(int.Parse).ToArray();
            // One slot is open; each further bet needs one more slot unlocked.
            for (int i = 1; i < ids.Length; i++) bets.TryUnlockPosition();
            foreach (var id in ids) Assert.True(bets.Bet(id));
            // Every open slot is taken, so another bet is refused.
            Assert.False(bets.Bet(1));
            // For example, year 11 with two bets at 15 spends 30 and leaves DEFAULT_SC + 70.
            int spent = ids.Length * bets.CurBetLimit, left = ConstantData.DEFAULT_SC + 100 - spent;
            Assert.Equal(left, Player.CurrentData.currentSC);
            game.Wait(ConstantData.BET_WAIT_TIME);
            // LastWin holds the payout, or minus the stakes when nothing won.
            Assert.Equal((left + won, won > 0 ? won : -spent), (Player.CurrentData.currentSC, bets.LastWin));
            Assert.Equal(result, bets.GetHistory().Last());
        }

        [Fact]
        public void TheWheelDrawsEachPrizeByItsOdds()
        {
            // Odds are counted by drawing directly from the manager.
            using var game = Company();
            var lottery = Singleton<LotteryManager>.Instance;
            var counts = lottery.ItemDict.Keys.ToDictionary(k => k, k => 0);
            for (int i = 0; i < 100000; i++) counts[lottery.GetLotteryItem(false).id]++;
            // The eight odds add up to 100, so each one is a percentage.
            Assert.Equal(new[] { 25, 20, 3, 12, 15, 20, 3, 2 }, lottery.ItemDict.Values.Select(i => i.odds));
            // Counts out of 100000 divided by 1000 give a percentage; an item with odds 25 must
            // come up between 24500 and 25500 times.
            foreach (var item in lottery.ItemDict.Values) Assert.InRange(counts[item.id] / 1000.0, item.odds - 0.5, item.odds + 0.5);
        }

        [Theory]
        [InlineData(1, "Loan 300K at 30% interest", 390000, "0.99")]
        [InlineData(3, null, 0, "4.99")]
        public void EachBankruptcyOffersItsLoanOrAnInvestment(int count, string loan, int owed, string price)
        {
            // BankruptTime is the number of earlier bankruptcies. A balance of 2000 keeps the
            // bankruptcy within WaitFor's default 10 seconds.
            using var game = Company(save => (save.BankruptTime, save.currentMoney) = (count - 1, 2000));
            WaitFor(game, "BankruptProty(Clone)/txtTitle: Bankrupt");
            Assert.Equal((loan, price), (game.Text("txtLoan"), game.Text("btnInvest/txtPrice")));
            if (loan == null)
            {
                Assert.Contains("AndroidPurchase(7003)", game.Click("btnInvest"));
                // isBreak stays set while billing is pending and is cleared once billing answers
                // paid.
                Assert.True(Player.CurrentData.isBreak);
                Singleton<PlatformManager>.Instance.AndroidBuyStuffSuccess("7003");
                Assert.Equal((false, 4999000L), (Player.CurrentData.isBreak, Player.CurrentData.currentMoney));
                game.Wait(0.1f);
                Assert.Null(game.Text("BankruptProty(Clone)/txtTitle"));
                return;
            }
            game.Click("btnLoan");
            // The loan records 390000 owed, due in 96 weeks.
            Assert.Equal((owed, 96), (Player.CurLoanInfo.Single().reward, Player.CurLoanInfo.Single().leftTime));
            // The money owed is added first, so the repayment can be paid from the balance.
            Player.AddPlayerMoney(owed);
            while (Player.CurLoanInfo.Single().leftTime > 1) game.Wait(0.5f);
            // The snapshot is taken one week before the due date, so the drop covers only the
            // repayment and that month's costs.
            long before = Player.CurrentData.currentMoney;
            while (Player.CurLoanInfo.Count > 0) game.Wait(0.25f);
            // The repayment falls on a month's end, so the drop is the amount owed plus
            // BASE_OUTCOME.
            Assert.Equal(owed + ConstantData.BASE_OUTCOME, before - Player.CurrentData.currentMoney);   // due at a month's end
            // A loan paid in full raises no loan notice.
            Assert.DoesNotContain("Loan tips", game.Show());
        }

        [Theory]
        [InlineData("fans", 15)]
        [InlineData("sales value", 17)]
        [InlineData("good games", 10)]
        [InlineData("one game's sales", 0)]
        [InlineData("one game's fans", 14)]
        public void EachKindOfGoalUnlocksItsAchievementOnce(string goal, int id)
        {
            using var game = Company();
            var archieve = Singleton<ArchieveManager>.Instance;
            // Each goal kind is reached by its own call; the last three call the manager's checks
            // directly.
            Action reach = goal switch
            {
                "fans" => () => Player.AddFans(10000),
                "sales value" => () => Singleton<GameTimeLoop>.Instance.PushIncom(10000000),
                "good games" => () => { Player.CurrentData.GoodGameCount++; archieve.CheckCommentCount(); },
                "one game's sales" => () => archieve.CheckGameSales(10000),
                _ => () => archieve.CheckSingleFans(300),
            };
            reach();
            game.Wait(1.1f);
            // The list is read after the save wait, so a single step may have unlocked more than
            // the id expected.
            var unlocked = Player.CurrentData.unlockArchieve.ToList();
            Assert.Contains(id, unlocked);
            Assert.Equal(unlocked.Count, archieve.Config.ArchieveDict.Count);
            // Rewards are summed over every unlocked achievement, so other achievements reached by
            // the same step count too.
            var rewards = (unlocked.Sum(i => archieve.archieveDict[i].fame), ConstantData.DEFAULT_SC + unlocked.Sum(i => archieve.archieveDict[i].rewardSC));
            Assert.Equal(rewards, (Player.CurrentData.fame, Player.CurrentData.currentSC));
            // Reaching the goal a second time unlocks nothing new.
            reach();
            game.Wait(1.1f);
            Assert.Equal(unlocked.Count, Player.CurrentData.unlockArchieve.Count);
        }
    }
}
