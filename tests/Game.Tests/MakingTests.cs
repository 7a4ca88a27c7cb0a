// Making games: develop, the free item and the permit, progress and boost, release and reviews, sales,
// marketing and the monthly report, each through the player; then the review, sales and cost rules they rest on.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test builds its own session through NewGame, so every test starts a new company on a
    /// fresh temp folder. The assertions also read game state directly through
    /// Singleton&lt;...&gt;.Instance in the same process, which is why the assembly turns off
    /// parallel test runs.
    /// </summary>
    public class MakingTests
    {
        /// <summary>
        /// Text and Shows match a path by its ending, so this prefix keeps names such as txtCost or
        /// btnClose tied to the develop dialog's clone.
        /// </summary>
        const string Dev = "DevelopGameProty(Clone)/";

        /// <summary>A new company with the tutorial's first tip closed, which leaves the tutorial waiting.</summary>
        static GameSession NewGame()
        {
            var game = new GameSession();
            game.NewCompany();
            // The two seconds let the tutorial's first hint appear before its close button is
            // clicked; without the wait the click finds nothing.
            game.Wait(2);
            game.Click("HintProty(Clone)/btnClose");
            return game;
        }

        /// <summary>Page 1 from the bottom bar: the Nth theme, genre and platform.</summary>
        static void Design(GameSession game, int theme, int genre, int platform = 1, bool open = true)
        {
            // Pass open: false when the dialog is already open, as the free-item test does after
            // its reopen loop; clicking BtnDevelop again would not be needed there.
            if (open) game.Click("BtnDevelop");
            game.Click("btnTheme");
            // The "#N" suffix picks the Nth object of that name. Themes and genres both list as
            // Button(Clone), so the same selector works after each tab is opened.
            game.Click("Button(Clone)#" + theme);
            game.Click("btnGenre");
            game.Click("Button(Clone)#" + genre);
            game.Click("btnPlatform");
            game.Click("SelectProty(Clone)#" + platform);
        }

        /// <summary>Chess (1) as a puzzle game (3) for the PC with the second engine, started.</summary>
        static void StartGame(GameSession game, string name = null)
        {
            Design(game, 1, 3);
            // Without a name, whatever the dialog put in InputName is kept.
            if (name != null) game.Type("InputName", name);
            game.Click("btnNext");
            game.Click("btnEngine");
            game.Click("DevSubSelect(Clone)#2");
            // Scoped to PanelFeature so the feature page's confirm is clicked rather than another
            // btnConfirm on screen.
            game.Click("PanelFeature/btnConfirm");
        }

        /// <summary>
        /// The live PlayerData singleton of the running player, so assertions see what the clicks
        /// changed.
        /// </summary>
        static PlayerData Player => Singleton<PlayerData>.Instance;

        [Fact]
        public void DevelopChargesTheSumOfTheChoicesAndStartsTheWork()
        {
            using var game = NewGame();
            Design(game, 1, 3);
            Assert.Equal("Chess", game.Text(Dev + "PanelDetail/btnTheme/Text"));
            Assert.Equal("Puzzle", game.Text(Dev + "PanelDetail/btnGenre/Text"));
            Assert.Equal("PC", game.Text(Dev + "PanelDetail/btnPlatform/Text"));
            // Chess, Puzzle and PC together cost 5K before an engine is picked.
            Assert.Equal("5K", game.Text(Dev + "txtCost"));
            Assert.DoesNotContain(Dev + "PanelFeature", game.Show());
            game.Type("InputName", "Pawns");
            game.Click("btnNext");
            // Next opens the feature page, and its confirm stays disabled until an engine is
            // chosen.
            Assert.Contains(Dev + "PanelFeature/btnConfirm [button, disabled]", game.Show());
            game.Click("btnEngine");
            game.Click("DevSubSelect(Clone)#2");
            // Engine 2 raises the cost from 5K to 8K.
            Assert.Equal("8K", game.Text(Dev + "txtCost"));
            game.Click("PanelFeature/btnConfirm");

            Assert.DoesNotContain(Dev, game.Show());
            // The new company starts with 50K (see TitleTests), and confirming charges the 8K at
            // once: 50K - 8K = 42K.
            Assert.Equal("42K", game.Text("txtMoney"));
            Assert.Equal("Pawns", Player.CurrentDevGame.name);
            Assert.True(Singleton<GameDevelopManager>.Instance.isDeveloping);
            Assert.Equal("0%", game.Text("ProcessingProty(Clone)/txtProgress"));
            // While a game is in development the bottom bar's Develop button is disabled.
            Assert.Contains("BtnDevelop [button, disabled]", game.Show());
        }

        [Fact]
        public void AnUnaffordableChoiceLeavesConfirmDisabledAndCloseCancels()
        {
            using var game = NewGame();
            // 50K - 44K leaves 6K. That is below engine 2's 8K but covers engine 1's 5K, which the
            // next steps check.
            Player.MinusPlayerMoney(44000);
            Design(game, 1, 3);
            game.Click("btnNext");
            game.Click("btnEngine");
            game.Click("DevSubSelect(Clone)#2");
            Assert.Contains("PanelFeature/btnConfirm [button, disabled]", game.Show());
            game.Click("btnEngine");
            game.Click("DevSubSelect(Clone)#1");
            Assert.Equal("5K", game.Text(Dev + "txtCost"));
            Assert.Contains("PanelFeature/btnConfirm [button]", game.Show());
            // Back, then close, cancels the design. Nothing is charged and the money stays at 6K.
            game.Click("BtnBack");
            game.Click(Dev + "btnClose");
            Assert.DoesNotContain(Dev, game.Show());
            Assert.Equal("6K", game.Text("txtMoney"));
            Assert.False(Singleton<GameDevelopManager>.Instance.isDeveloping);
        }

        [Fact]
        public void AFreeItemIsUnlockedByAVideoAdAndCostsNothing()
        {
            using var game = NewGame();
            Player.CurResearchInfo = new PlayerData.ResearchInfo { type = GameSKillType.Engine, id = 3 };
            // Finishing a research of engine 3 gives the develop dialog an engine it can offer as
            // the free item.
            Player.FinishCurResearch();
            game.Wait(1.5f);
            // The dialog is closed if open and reopened, up to 30 times, until it offers a free
            // item. The test then relies on one having been offered.
            for (int i = 0; i < 30 && Singleton<DevelopGame>.Instance?.FreeSkill == null; i++)
            {
                if (Singleton<DevelopGame>.Instance) game.Click(Dev + "btnClose");
                game.Click("BtnDevelop");
            }
            var free = Singleton<DevelopGame>.Instance.FreeSkill;
            Assert.Equal(GameSKillType.Engine, free.type);
            Design(game, 1, 3, open: false);
            game.Click("btnNext");
            game.Click("btnEngine");
            var engine = GameSkillManager.Instance.GetVerySkillInfo(GameSKillType.Engine, free.id);
            // The free engine is listed by its name followed by "()".
            Assert.Contains("DevSubSelect(Clone)/txtTitle: " + engine.Name + "()", game.Show());
            game.Click("DevSubSelect(Clone)#" + free.id);
            Assert.True(Singleton<DevelopGame>.Instance.isFreeUnlock);
            Assert.Equal(engine.Name, game.Text("PanelFeature/btnEngine/Text"));
            // Choosing the free engine sets isFreeUnlock and leaves the cost at the 5K of the
            // design alone.
            Assert.Equal("5K", game.Text(Dev + "txtCost"));
        }

        [Fact]
        public void APermitIsBoughtOnceAndThenThePlatformCanBeChosen()
        {
            using var game = NewGame();
            Design(game, 1, 3, platform: 2);
            // The locked platform lists its permit price. Clicking it opens the permit dialog and
            // leaves btnPlatform at its placeholder.
            Assert.Contains("SelectProty(Clone)/Text: Nexphone 10K Coins\n", game.Show());
            Assert.Equal("Platform", game.Text("btnPlatform/Text"));
            Assert.Equal("Purchase Permit", game.Text("PermitProty(Clone)/txtTitle"));
            game.Click("PermitProty(Clone)/btnConfirm");
            // Buying the permit takes 10K: 50K - 10K = 40K.
            Assert.Equal("40K", game.Text("txtMoney"));
            Assert.DoesNotContain("PermitProty(Clone)", game.Show());
            // Once bought, the price suffix is gone from the platform's entry.
            Assert.Contains("SelectProty(Clone)/Text: Nexphone\n", game.Show());
            game.Click("SelectProty(Clone)#2");
            Assert.Equal("Nexphone", game.Text("btnPlatform/Text"));
            // With Nexphone the design costs 10K, against 5K on the PC.
            Assert.Equal("10K", game.Text(Dev + "txtCost"));
            // Only the bought platform 2 is listed; the PC, which needed no permit, is not.
            Assert.Equal(new List<int> { 2 }, Player.ActivePlatform);
        }

        /// <summary>
        /// The game seconds of development that the manager computed for the current game.
        /// </summary>
        static int Total => Singleton<GameDevelopManager>.Instance.totalCostTime;

        /// <summary>Waits out the development (a game second is half a second), releases, and waits out the reviews.</summary>
        static void FinishAndRelease(GameSession game)
        {
            // The extra second leaves room for the finish panel to appear before Publish is
            // clicked.
            game.Wait(Total * 0.5f + 1);
            game.Click("btnPublish");
            game.Wait(0.5f);
            // The release hint must be confirmed before the reviews start. The 17 seconds that
            // follow let all of them appear.
            game.Click("HintProty(Clone)/btnConfirm");
            game.Wait(17);
        }

        [Fact]
        public void ProgressMovesWithTimeAndTheBoostAdShortensItWhileTimeGoesOn()
        {
            using var game = NewGame();
            StartGame(game);
            game.Wait(2);
            var total = Total;
            // Two real seconds are four game seconds. With integer division and total 40, that
            // gives 4 * 100 / 40 = 10%.
            Assert.Equal(4 * 100 / total + "%", game.Text("ProcessingProty(Clone)/txtProgress"));
            game.Click("btnBoost");
            // The boost adds 8 game seconds, taking the progress from 4 to 12.
            Assert.Equal(12, Singleton<GameDevelopManager>.Instance.currentDevelopTime);
            Assert.Equal(12 * 100 / total + "%", game.Text("ProcessingProty(Clone)/txtProgress"));
            var date = game.Text("txtDate");
            // Time keeps running after the boost: the date moves on, and two more seconds add 4,
            // giving 16.
            game.Wait(2);
            Assert.NotEqual(date, game.Text("txtDate"));
            Assert.Equal(16 * 100 / total + "%", game.Text("ProcessingProty(Clone)/txtProgress"));
            // The remaining total - 16 game seconds in real time, plus half a second of margin.
            game.Wait((total - 16) * 0.5f + 0.5f);
            Assert.DoesNotContain("ProcessingProty(Clone)", game.Show());
            Assert.Contains("GameFinishProty(Clone)/btnPublish [button]", game.Show());
        }

        [Fact]
        public void FinishReleaseAndFiveReviewsWithTheirScoreAndTechPoints()
        {
            using var game = NewGame();
            Design(game, 1, 3);
            game.Type("InputName", "Pawns");
            game.Click("btnNext");
            game.Click("btnEngine");
            game.Click("DevSubSelect(Clone)#2");
            game.Click("PanelFeature/btnConfirm");
            var total = Total;
            game.Wait(total * 0.5f + 1);
            var finish = "GameFinishProty(Clone)/Animation/";
            Assert.Equal("Game Name", game.Text(finish + "name/desc"));
            Assert.Equal("Pawns", game.Text(finish + "name/txtPlat"));
            Assert.Equal("Puzzle", game.Text(finish + "genre/txtPlat"));
            Assert.Equal("Chess", game.Text(finish + "theme/txtPlat"));
            Assert.Equal(Tools.FormatDevelopTime(total), game.Text(finish + "time/txtPlat"));
            Assert.Equal("PC", game.Text("GameFinishProty(Clone)/txtPlat"));

            game.Click("btnPublish");
            game.Wait(0.5f);
            // The release hint comes first. Even after three seconds no review panel appears until
            // the hint is confirmed.
            Assert.Contains("just released the first game Pawns", game.Text("HintProty(Clone)/txtContent"));
            game.Wait(3);
            Assert.DoesNotContain("GameReviewProty", game.Show());
            game.Click("HintProty(Clone)/btnConfirm");
            game.Wait(17);
            var screen = game.Show().Split('\n');
            // Each comment's score is the integer after the last colon of its score line.
            var scores = screen.Where(l => l.Contains("CommentProty(Clone)/txtScore: Score:"))
                .Select(l => int.Parse(l.Substring(l.LastIndexOf(':') + 1))).ToList();
            Assert.Equal(ConstantData.GAME_REVIEW_COUNT, scores.Count);
            Assert.Equal(ConstantData.GAME_REVIEW_COUNT, screen.Count(l => l.Contains("CommentProty(Clone)/txtContent: ")));
            // The overall score shown is the sum of the individual review scores.
            Assert.Equal(scores.Sum().ToString(), game.Text("GameReviewProty(Clone)/txtScore"));
            var sc = int.Parse(game.Text("GameReviewProty(Clone)/txtSCPoint"));
            Assert.True(sc > 0);
            // The SC points earned are added to DEFAULT_SC in the top bar.
            Assert.Equal((ConstantData.DEFAULT_SC + sc).ToString(), game.Text("txtSC"));
            game.Click("GameReviewProty(Clone)/btnConfirm");
            Assert.DoesNotContain("GameReviewProty", game.Show());
            // Single fails unless exactly one game is in the history.
            var history = Singleton<HistoryManager>.Instance.historyDict.Values.Single();
            Assert.Equal(("Pawns", scores.Sum()), (history.name, history.CommentAll));
            // ToList copies this week list, so a later change to the stored list would show up at
            // the comparison below.
            var sales = history.salesRecord.ToList();
            // Confirming the review panel clears the current development and enables Develop
            // again.
            Assert.Null(Player.CurrentDevGame?.name);
            Assert.Contains("BtnDevelop [button]", game.Show());

            StartGame(game);                                   // a second game opens the Genre research
            FinishAndRelease(game);
            game.Click("GameReviewProty(Clone)/btnConfirm");
            Assert.Equal(2, Singleton<HistoryManager>.Instance.historyDict.Count);
            Assert.Equal(sales, history.salesRecord);                   // the first game's weeks stay its own
            game.Click("HintProty(Clone)/btnConfirm#1");            // before the tutorial's step 9: the Theme tab alone
            Assert.Equal("Bubble dragon", game.Text("PanelContent/ResearchContentProty(Clone)/txtName"));
        }

        [Fact]
        public void SalesPayEachWeekAreDrawnAddFansAndEndWhileTheHistoryIsSaved()
        {
            using var game = NewGame();
            // This name contains '='. The later checks compare its persisted form in the save and
            // after a restart.
            StartGame(game, "Rook=Pawn");
            FinishAndRelease(game);
            // The money after release, before any sales week has paid.
            var money = Player.CurrentData.currentMoney;
            var month = new List<MonthFinancial>();
            // Every MonthFinancial the time loop reports from here on is collected for the balance
            // checks below.
            Singleton<GameTimeLoop>.Instance.onFinancialUpdate.AddListener(month.Add);
            game.Click("GameReviewProty(Clone)/btnConfirm");
            var history = Singleton<HistoryManager>.Instance.historyDict.Values.Single();
            Assert.True(history.addFans > 0);
            // A week's income is its units times the price, truncated to int. For example, 1000
            // units at 30 give 30000.
            var weekly = history.salesRecord.Select(n => (int)(n * history.GamePrice)).ToList();

            // One sales week passes in two real seconds. The txtSale figure therefore shows the
            // first week's income, then the sum of the first two.
            game.Wait(2);
            // The fans from the release are credited once, as the whole addFans amount.
            Assert.Equal(history.addFans, Player.CurrentData.currentFan);
            Assert.Equal(history.addFans.ToString(), game.Text("txtFans"));
            Assert.Equal(history.name, game.Text("PanelSales/PanelGameProty(Clone)/PanelGraphics/txtName"));
            Assert.Equal(weekly[0].ToString(), game.Text("PanelGraphics/txtSale"));
            game.Wait(2);
            Assert.Equal((weekly[0] + weekly[1]).ToString(), game.Text("PanelGraphics/txtSale"));

            // Two seconds per recorded week outlasts the curve, after which the game is withdrawn.
            game.Wait(2 * weekly.Count);
            Assert.DoesNotContain("PanelGameProty(Clone)", game.Show());
            Assert.Contains(history.name + " games have been withdrawn", game.Text("NewsProty(Clone)/txtContent"));
            Assert.Empty(Player.CurSallingGame);
            Assert.Equal(weekly.Sum(), Player.CurrentData.CumulativeIncom);
            // Money equals the money before sales, plus all weekly income, minus BASE_OUTCOME for
            // each month reported.
            Assert.Equal(money + weekly.Sum() - ConstantData.BASE_OUTCOME * month.Count, Player.CurrentData.currentMoney);
            // Every week's income lands either in a closed month's profit or in the current
            // month's income.
            Assert.Equal(weekly.Sum(), month.Sum(m => m.profit) + Player.CurMonthIncome);
            Assert.Contains(month, m => m.profit > 0);
            Assert.Equal(Tools.FormatMoney(month.Last().profit), game.Text("PanelCost/txtIncome"));
            Assert.Contains(history.PersistedStr, File.ReadAllText(Path.Combine(game.DataPath, "player_0.json")));

            // Restarting on the same folder and pressing Start continues the save, which must
            // rebuild the same history entry.
            game.Start();
            game.Click("btnStart");
            game.Wait(0.2f);
            Assert.Equal(history.PersistedStr, Singleton<HistoryManager>.Instance.GetGameInfo(history.id).PersistedStr);
        }

        [Fact]
        public void CampaignsAreBoughtWhileDevelopingAndThePremiumOneGoesToBilling()
        {
            using var game = NewGame();
            // The clock starts at 671, so that the promotion button is absent after one second and
            // present after two and a half, as the waits check.
            Singleton<GameTimeLoop>.Instance.StartWithTime(671);
            Player.AddPlayerMoney(950000);
            game.Wait(1);
            Assert.DoesNotContain("BtnPromotion", game.Show());
            game.Wait(1.5f);
            game.Click("BtnPromotion");
            // With no game in development, no campaign can be accepted.
            Assert.DoesNotContain("btnAccept", game.Show());
            game.Click("MarketProty(Clone)/btnClose");

            StartGame(game);
            var money = Player.CurrentData.currentMoney;
            game.Click("BtnPromotion");
            Assert.Contains("ContentProty(Clone)/btnAccept [button]", game.Show());
            // The first campaign costs 100000, taken at once.
            game.Click("btnAccept#1");
            Assert.DoesNotContain("MarketProty(Clone)", game.Show());
            Assert.Equal(money - 100000, Player.CurrentData.currentMoney);
            game.Click("BtnPromotion");
            Assert.Contains("Advertised", game.Show());
            // The premium purchase goes to billing. In-process this returns a message containing
            // "no Java VM", charges nothing and leaves purchaseLeftTime at 0.
            Assert.Contains("no Java VM", game.Click("btnPurchase"));
            Assert.Equal(money - 100000, Player.CurrentData.currentMoney);
            Assert.Equal(0, Singleton<MarketManager>.Instance.MarketConfig.purchaseLeftTime);

            game.Wait(Total * 0.5f + 1);
            Assert.Equal(0.1f, Player.CurrentDevGame.MarketFactor);
            // After the finish, the game carries the campaign's MarketFactor of 0.1. Its cost is
            // the 8000 of development plus the 100000 campaign.
            Assert.Equal(8000 + 100000, Player.CurrentDevGame.developCost);
        }

        [Fact]
        public void EachMonthTakesBaseCostRentAndSalariesAndPanelCostShowsIt()
        {
            using var game = NewGame();
            Assert.Equal("0", game.Text("PanelCost/txtCost"));
            // Workplace 3 and two hires paid 10000 and 8000. Two raises bring the first to 12000.
            Player.UpdateWorkPlaceID(3);
            foreach (var pay in new[] { 10000, 8000 }) Player.HireStuff(new Stuff(new StuffLevel { paymentMoney = pay }));
            Player.CurrentData.stuffList[0].RaiseSalary();
            Player.CurrentData.stuffList[0].RaiseSalary();
            // The expected monthly loss: base cost, 100000 for workplace 3, then salaries of 12000
            // and 8000.
            int loss = ConstantData.BASE_OUTCOME + 100000 + 12000 + 8000;
            // Six seconds reach the first week of month 2, when the month is charged once.
            game.Wait(6);
            Assert.Equal("Year 1 Month 2 Week 1", game.Text("txtDate"));
            Assert.Equal(Tools.FormatMoney(loss), game.Text("PanelCost/txtCost"));
            Assert.Equal("0", game.Text("PanelCost/txtIncome"));
            Assert.Equal(ConstantData.DEFAULT_MONEY - loss, Player.CurrentData.currentMoney);
            // The month's close also adds one to each hire's workMonth.
            Assert.All(Player.CurrentData.stuffList, s => Assert.Equal(1, s.workMonth));
        }

        /// <summary>
        /// Matches StartGame's choices and is built directly, so the review and sales rules can be
        /// called without the dialog.
        /// </summary>
        static GameDevelop ChessPuzzle() => new GameDevelop { name = "Rook", scopeID = 1, themeID = 1, genreID = 3, platFormID = 1, engineID = 2 };

        [Theory]
        [InlineData(0, 1.0f)]
        [InlineData(1, 0.8f)]
        [InlineData(2, 0.7f)]
        [InlineData(3, 0.5f)]
        public void ReviewsTakeTheFitBandAndCutRepeatsOfThemeAndGenre(int repeats, float factor)
        {
            using var game = NewGame();
            var develop = ChessPuzzle();
            // This game shares theme 1 but has genre 1, so it is not a repeat. Its lists are
            // shared by the repeat entries.
            var other = new GameHistory(new GameDevelop { themeID = 1, genreID = 1, scopeID = 1 }) { id = 1, Comments = new List<GameReviewsManager.Comment>(), salesRecord = new List<int>() };
            Singleton<HistoryManager>.Instance.ReleaseGame(other);
            for (int i = 0; i < repeats; i++)
                Singleton<HistoryManager>.Instance.ReleaseGame(new GameHistory(develop) { id = 10 + i, Comments = other.Comments, salesRecord = other.salesRecord });
            // CheckIsDabu counts earlier releases with the same theme and genre, capped at 3.
            Assert.Equal(System.Math.Min(repeats, 3), Singleton<HistoryManager>.Instance.CheckIsDabu(develop));

            var review = GameReviewsManager.Instance.GetVeryGameComment(develop);
            // 46 to 50 is the rank-1 band, as the next theory shows.
            Assert.InRange(review.OriginPoint, 46, 50);
            // 60% of the base score plus AddFactor * 1.351 * 20%, truncated. For example, a base
            // of 50 with AddFactor 0 gives 30.
            int total = (int)(review.OriginPoint * 0.6f + develop.AddFactor * 1.351f * 0.2f);
            // The total is floored at MIN_REVIEW_POINT, then scaled by the repeat factor and
            // truncated. For example, 30 with two repeats gives (int)(30 * 0.7) = 21.
            Assert.Equal((int)(System.Math.Max(total, ConstantData.MIN_REVIEW_POINT) * factor), review.CommentAll);
            Assert.Equal(ConstantData.GAME_REVIEW_COUNT, review.Comments.Count);
            Assert.All(review.Comments, c => Assert.InRange(c.rank, 0, 10));
        }

        [Theory]
        [InlineData(1, 46, 50)]
        [InlineData(2, 40, 45)]
        [InlineData(3, 35, 39)]
        [InlineData(4, 30, 34)]
        [InlineData(5, 16, 29)]
        [InlineData(6, 5, 15)]
        public void AThemeFitRankGivesItsBaseScoreBand(int rank, int min, int max)
        {
            using var game = NewGame();
            // Four hundred draws make it near-certain that both ends of the band appear, since the
            // test asserts the exact minimum and maximum.
            var points = Enumerable.Range(0, 400).Select(_ => GameReviewsManager.Instance.GetPointWithRankID(rank)).ToList();
            Assert.Equal((min, max), (points.Min(), points.Max()));
        }

        /// <summary>
        /// The price bands follow the rank bands: 46 to 50 gives 60, down to 30 at 15. A weeks
        /// value of 0 means the curve's length is not checked for that score.
        /// </summary>
        [Theory]
        [InlineData(50, 60, 10)]
        [InlineData(46, 60, 0)]
        [InlineData(43, 55, 9)]
        [InlineData(40, 55, 0)]
        [InlineData(37, 50, 8)]
        [InlineData(35, 50, 0)]
        [InlineData(32, 45, 7)]
        [InlineData(30, 45, 0)]
        [InlineData(20, 40, 7)]
        [InlineData(16, 40, 0)]
        [InlineData(15, 30, 7)]
        public void TheScoreSetsThePriceAndTheLengthOfTheSalesCurve(int score, int price, int weeks)
        {
            using var game = NewGame();
            var history = GameReviewsManager.Instance.GetVeryGameComment(ChessPuzzle());
            // The score is spread over the five comments: each gets score / 5, and the first score
            // % 5 get one more. For example, 43 gives 9, 9, 9, 8, 8.
            history.Comments = history.Comments.Select((c, i) => new GameReviewsManager.Comment { commentID = c.commentID, rank = score / 5 + (i < score % 5 ? 1 : 0) }).ToList();
            Singleton<GameReleaseManager>.Instance.StartSalling(history);

            var sold = Singleton<HistoryManager>.Instance.GetGameInfo(history.id);
            Assert.Equal(price, sold.gamePrice);
            if (weeks > 0) Assert.Equal(weeks, sold.salesRecord.Count);
            // The weekly records add up to between 98% and 100% of salesCount.
            Assert.InRange(sold.salesRecord.Sum(), sold.salesCount * 0.98, sold.salesCount);
            // The sales curve never rises from one week to the next.
            Assert.Equal(sold.salesRecord.OrderByDescending(n => n), sold.salesRecord);
            Assert.Equal(history.id, Player.CurSallingGame.Single().gameID);
        }
    }
}
