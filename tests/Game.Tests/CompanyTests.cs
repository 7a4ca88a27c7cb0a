// The company's jobs: hire, inspect and fire staff, the yearly raise, training, research and moving office,
// then the rules they rest on: draw prices, seat limits, lesson levels, research order and what an office card
// asks for.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test builds its own GameSession under a using declaration and drives it through object
    /// paths. It checks displayed texts, the text dump from game.Show() and the save read through
    /// Save.
    /// </summary>
    public class CompanyTests
    {
        /// <summary>
        /// These are dump lines for an employee standing in the first and second seat of the
        /// Scenarios1 office. A plain [button] tag marks a button that can be used; one that cannot
        /// shows as [button, disabled].
        /// </summary>
        const string Seat0 = "PanelBackgroud/Scenarios1/Seats0/AniPos/Employ(Clone) [button]";
        const string Seat1 = "PanelBackgroud/Scenarios1/Seats1/AniPos/Employ(Clone) [button]";

        /// <summary>
        /// The save is read again on each use rather than kept, so every assertion sees the save as
        /// it stands at that moment, including after a restart through the title.
        /// </summary>
        static PlayerFile Save => Singleton<PlayerData>.Instance.CurrentData;

        /// <summary>A new company with the money and tech points given on top, at the given game time.</summary>
        static GameSession Company(int money = 0, int sc = 0, int time = 0)
        {
            var game = new GameSession();
            game.NewCompany();
            // Only positive amounts are added, so the defaults leave the money, tech points and
            // clock as NewCompany set them.
            if (money > 0) Singleton<PlayerData>.Instance.AddPlayerMoney(money);
            if (sc > 0) Singleton<PlayerData>.Instance.AddSCPoint(sc);
            // Tests pass 432 for a company that can take the Ordinary office, and they move the
            // clock later with further StartWithTime calls.
            if (time > 0) Singleton<GameTimeLoop>.Instance.StartWithTime(time);
            game.Wait(1.1f);  // the wealth achievements that the money earns, and their tech points
            return game;
        }

        /// <summary>Saves the tutorial at the given step and continues the company from the title.</summary>
        static void ContinueAtTutorialStep(GameSession game, int step)
        {
            // The step is set before the wait, and the doc comment counts on that wait to save it.
            // Start then returns to the title, btnStart continues the company, and the last wait
            // lets the reloaded scene settle.
            Singleton<PlayerData>.Instance.TutorialStep = step;
            game.Wait(1.1f);
            game.Start();
            game.Click("btnStart");
            game.Wait(0.5f);
        }

        /// <summary>
        /// The bare BtnAccept click does not name an office card. Callers give 2M money and 100
        /// tech points at time 432; AnOfficeCardNeedsItsTimeMoneyTechAndTurn shows that with no
        /// money, or only 5 points, this card is disabled.
        /// </summary>
        static void MoveToOrdinaryOffice(GameSession game)
        {
            game.Click("BtnPlace");
            game.Click("BtnAccept");
            game.Click("WorkPlaceProty(Clone)/btnClose");
        }

        /// <summary>
        /// This makes one paid draw and hires the result, so it needs the current draw price and a
        /// free seat. The second call in a test pays the risen price.
        /// </summary>
        static void HireOne(GameSession game)
        {
            game.Click("PanelBottom/BtnHire");
            game.Click("BtnDraw");
            game.Click("StuffResult(Clone)/BtnHire");
            game.Click("HireStuffProty(Clone)/btnClose");
        }

        /// <summary>
        /// An inactive object is skipped together with all its children, so only what is shown gets
        /// searched. The walk is depth first, with each parent before its children.
        /// </summary>
        static IEnumerable<Transform> Tree(Transform t)
        {
            if (!t.gameObject.activeSelf) yield break;
            yield return t;
            for (int i = 0; i < t.childCount; i++)
                foreach (var c in Tree(t.GetChild(i))) yield return c;
        }

        /// <summary>The one active dialog button that shows this text (cards of one template share their path).</summary>
        static Button ButtonShowing(string text)
        {
            // Each label showing the text is walked up to its nearest Button, and a button reached
            // from two labels is kept only once. Assert.Single then fails the test when no button,
            // or more than one, shows the text.
            var found = new List<Button>();
            foreach (var t in Tree(Singleton<DialogManager>.Instance.transform))
            {
                var label = t.GetComponent<Text>();
                if (label == null || label.text != text) continue;
                for (var up = t; up != null; up = up.parent)
                    if (up.GetComponent<Button>() is Button b) { if (!found.Contains(b)) found.Add(b); break; }
            }
            return Assert.Single(found);
        }

        /// <summary>The Exchange button of an office's card.</summary>
        static Button Exchange(string office) => Tree(Singleton<PanelWorkPlace>.Instance.transform)
            .Single(t => t.GetComponent<PlaceSelectProty>() != null && t.Find("txtName").GetComponent<Text>().text == office)
            .Find("BtnAccept").GetComponent<Button>();

        /// <summary>Clicks it as the player's click does: a disabled button does nothing.</summary>
        static void Press(GameSession game, Button button)
        {
            // Both checks are made here because UnityEvent.Invoke alone would run the listeners of
            // a hidden or disabled button. The short wait lets the click's effects run before the
            // test reads the result.
            if (button.gameObject.activeInHierarchy && button.interactable) button.onClick.Invoke();
            game.Wait(0.05f);
        }

        static void Press(GameSession game, string text) => Press(game, ButtonShowing(text));

        // Hire
        [Fact]
        public void HireDrawsACandidateForTheHeadHunterPriceAndSeatsThemInTheOffice()
        {
            // Here 2M money and 100 tech points at time 432 pay for the Ordinary office and one
            // hire.
            using var game = Company(2000000, 100, 432);
            MoveToOrdinaryOffice(game);
            game.Click("PanelBottom/BtnHire");
            // The first paid draw costs 50K; the next test shows the price at 100K once a draw has
            // been paid.
            Assert.Equal("50K Recruitment", game.Text("BtnDraw/txtDraw"));
            long money = Save.currentMoney;

            game.Click("BtnDraw");
            // The draw takes exactly the 50K shown on the button: money - 50000.
            Assert.Equal(money - 50000, Save.currentMoney);
            Assert.Equal(Save.CurrentFindStuff.codeAbility.ToString(), game.Text("StuffResult(Clone)/txtCodeAb"));
            // Salaries print in the K short form, so 5000 shows as 5K, and in the raise dialog
            // 5500 shows as 5K+500.
            Assert.Equal("5K", game.Text("StuffResult(Clone)/txtPayment"));
            game.Click("StuffResult(Clone)/BtnHire");

            // The hire seats the employee straight away in the first seat of the Ordinary office,
            // Scenarios1/Seats0, with icon 1.
            Assert.Contains(Seat0, game.Show());
            Assert.Equal(1, Assert.Single(Save.stuffList).iconID);
            // After the restart through the title there must still be exactly one employee, not a
            // duplicate, in the same seat.
            game.Wait(1.1f);
            game.Start();
            game.Click("btnStart");
            game.Wait(0.2f);
            Assert.Single(Save.stuffList);
            Assert.Contains(Seat0, game.Show());
        }

        // Hire: the price rises with each paid draw and needs the money; the free draw is an ad.
        [Fact]
        public void HeadHunterPriceRisesAndNeedsTheMoneyWhileFreeDrawsAreWatchedAds()
        {
            using var game = Company();
            game.Click("ButtonEmployee");
            // The draw leaves money at 0, and the price rises to 100K, which the empty account
            // cannot pay, so the paid button turns disabled.
            game.Click("BtnDraw");
            Assert.Equal(0, Save.currentMoney);
            Assert.Equal("100K Recruitment", game.Text("BtnDraw/txtDraw"));
            Assert.Contains("BtnDraw [button, disabled]", game.Show());

            // Three free draws follow, each after a 1.1 second wait. The counter reads 2/3, 1/3
            // and then 0/3, and after the third the button is disabled.
            for (int left = 2; left >= 0; left--)
            {
                game.Wait(1.1f);
                game.Click("BtnFreeDraw");
                Assert.Equal($"Recruitment {left}/3", game.Text("BtnFreeDraw/txtFreeDraw"));
            }
            // The free draws leave the money untouched at 0, yet a candidate is still drawn.
            Assert.Equal(0, Save.currentMoney);
            Assert.NotNull(Save.CurrentFindStuff);
            Assert.Contains("BtnFreeDraw [button, disabled]", game.Show());
        }

        // Hire: the garage has no seat; an office has as many seats as its card says, and a freed seat is taken again.
        [Fact]
        public void HiringStopsAtTheOfficeSeats()
        {
            using var game = Company(3000000, 100, 432);
            game.Click("ButtonEmployee");
            // Before any move the company sits in the garage, where a candidate can be drawn but
            // the hire button is disabled and clicking it adds nobody.
            game.Click("BtnDraw");
            Assert.Contains("StuffResult(Clone)/BtnHire [button, disabled]", game.Show());
            game.Click("StuffResult(Clone)/BtnHire");
            Assert.Empty(Save.stuffList);
            game.Click("HireStuffProty(Clone)/btnClose");

            // The Ordinary office seats two: after two hires, a third draw's hire button is
            // disabled.
            MoveToOrdinaryOffice(game);
            HireOne(game);
            HireOne(game);
            var show = game.Show();
            Assert.Contains(Seat0, show);
            Assert.Contains(Seat1, show);
            game.Click("PanelBottom/BtnHire");
            game.Click("BtnDraw");
            Assert.Contains("StuffResult(Clone)/BtnHire [button, disabled]", game.Show());
            game.Click("HireStuffProty(Clone)/btnClose");

            // Firing runs through four clicks: the employee, the card's Fire button, the staff
            // card's Fire button and then Confirm.
            game.Click("Seats0/AniPos/Employ(Clone)");
            game.Click("DialogFireProty(Clone)/btnFire");
            game.Click("FireConfirmProty(Clone)/btnFire");
            game.Click("FireEmployeeProty(Clone)/btnConfirm");
            Assert.DoesNotContain(Seat0, game.Show());
            // No new draw is made here: the candidate drawn at the full-office check is hired into
            // the freed Seats0, which brings the staff back to two.
            game.Click("PanelBottom/BtnHire");
            game.Wait(0.5f);
            game.Click("StuffResult(Clone)/BtnHire");
            Assert.Equal(2, Save.stuffList.Count);
            Assert.Contains(Seat0, game.Show());
        }

        // Inspect and fire
        [Fact]
        public void ClickOnAnEmployeeShowsTheCardAndFiringEmptiesTheSeat()
        {
            using var game = Company(2000000, 100, 432);
            MoveToOrdinaryOffice(game);
            HireOne(game);
            var stuff = Save.stuffList[0];

            // A bare Employ(Clone) path works here because only one employee is seated.
            game.Click("Employ(Clone)");
            Assert.Equal("Fire", game.Text("DialogFireProty(Clone)/txtFire"));
            game.Click("DialogFireProty(Clone)/btnFire");
            Assert.Equal(stuff.codeAbility.ToString(), game.Text("FireConfirmProty(Clone)/txtCode"));
            Assert.Equal("5K", game.Text("FireConfirmProty(Clone)/txtSalary"));
            // At time 432 the staff card has no usable training button; the lesson tests move the
            // clock to 1632 before they reach it.
            Assert.DoesNotContain("btnTrainning [button", game.Show());
            game.Click("FireConfirmProty(Clone)/btnFire");
            Assert.Equal("Are you sure fire?", game.Text("FireEmployeeProty(Clone)/txtTitle"));
            game.Click("FireEmployeeProty(Clone)/btnConfirm");

            Assert.Empty(Save.stuffList);
            Assert.DoesNotContain("Employ(Clone)", game.Show());
        }

        // The yearly raise
        [Fact]
        public void JanuaryListsTheStaffAndRaisesTheirSalaries()
        {
            using var game = Company(2000000, 100, 432);
            MoveToOrdinaryOffice(game);
            HireOne(game);
            // The clock moves to 479, one before 480, which the date below shows as Year 11 Month
            // 1 Week 1. The 2.5 second wait carries it into January, and before that the raise
            // title reads null, the value Text gives for an absent object.
            Singleton<GameTimeLoop>.Instance.StartWithTime(479);
            Assert.Null(game.Text("RaiseProty(Clone)/txtTitle"));

            game.Wait(2.5f);
            Assert.Equal("Year 11 Month 1 Week 1", game.Text("txtDate"));
            Assert.Equal("Employees' Salary Raise!", game.Text("RaiseProty(Clone)/txtTitle"));
            // The raise shows as old salary plus increase: 5000 becomes 5K+500, and the stored
            // Salary becomes 5500.
            Assert.Equal("5K+500", game.Text("RaiseProty(Clone)/EmployeeParent/EmployeeProty(Clone)/txtSalary"));
            Assert.Equal(5500, Save.stuffList[0].Salary);
            game.Click("RaiseProty(Clone)/btnConfirm");
            Assert.Null(game.Text("RaiseProty(Clone)/txtTitle"));
        }

        // Training
        [Fact]
        public void ALessonTakesMoneyAndTechRunsAndRaisesTheAbilityWhileTheCourseGoesToBilling()
        {
            using var game = Company(2000000, 100, 432);
            MoveToOrdinaryOffice(game);
            HireOne(game);
            int code = Save.stuffList[0].codeAbility;
            // At 1632 the training button can be used, unlike at 432; the short wait lets the game
            // take up the new time.
            Singleton<GameTimeLoop>.Instance.StartWithTime(1632);
            game.Wait(0.1f);

            game.Click("PanelBottom/BtnTrain");
            Assert.Contains("TrainningProty(Clone)/BtnTrain [button, disabled]", game.Show());   // until a lesson is chosen
            // The lesson is chosen with Press rather than Click because lesson cards share one
            // path, so the card is picked by its label.
            Press(game, "Game programming teaching");
            Assert.Equal("500K", game.Text("TrainningProty(Clone)/PanelCost/txtCost"));
            Assert.Equal("20", game.Text("TrainningProty(Clone)/PanelCost/txtSCPoint"));
            long money = Save.currentMoney;
            int sc = Save.currentSC;
            // The lesson takes 500K and 20 tech points at once and opens a Training progress
            // dialog, which is gone after 10 seconds.
            game.Click("TrainningProty(Clone)/BtnTrain");
            Assert.Equal(money - 500000, Save.currentMoney);
            Assert.Equal(sc - 20, Save.currentSC);
            Assert.Equal("Training", game.Text("ProcessingProty(Clone)/txtTitle"));

            game.Wait(10);
            Assert.Null(game.Text("ProcessingProty(Clone)/txtTitle"));
            // The first level of Game programming teaching adds 2 to code ability and sets the
            // first of the three fields in Lesson to 1.
            Assert.Equal(code + 2, Save.stuffList[0].codeAbility);
            Assert.Equal("1|0|0", Save.stuffList[0].Lesson);

            game.Click("PanelBottom/BtnTrain");
            // The Click output only shows the Android purchase call; nothing completes it, so
            // training stays locked and ability is unchanged.
            Assert.Contains("AndroidPurchase(", game.Click("TrainningProty(Clone)/BtnPurchase"));
            game.Wait(2);
            Assert.False(Save.isUnlockTrainning);
            Assert.Equal(code + 2, Save.stuffList[0].codeAbility);
        }

        // Training: only the next level of each course can be taken, for the one employee chosen on the staff card.
        [Fact]
        public void LessonsGoLevelByLevelAndNeedTheMoney()
        {
            using var game = Company(2000000, 300, 432);
            MoveToOrdinaryOffice(game);
            HireOne(game);
            Singleton<GameTimeLoop>.Instance.StartWithTime(1632);
            game.Wait(0.1f);
            // This time the lesson is chosen from the staff card's training button, for that one
            // employee.
            game.Click("Employ(Clone)");
            game.Click("DialogFireProty(Clone)/btnFire");
            game.Click("FireConfirmProty(Clone)/btnTrainning");
            // Programming practice contest stays locked until the course's first level is done.
            Assert.False(ButtonShowing("Programming practice contest").interactable);
            Press(game, "Game programming teaching");
            game.Click("TrainningProty(Clone)/BtnTrain");
            game.Wait(10);

            game.Click("PanelBottom/BtnTrain");
            // Once level one is done, that level locks while the next level and the first level of
            // Art design open.
            Assert.False(ButtonShowing("Game programming teaching").interactable);
            Assert.True(ButtonShowing("Art design teaching").interactable);
            // This subtracts the money less 999999, which leaves exactly 999999. That is too
            // little for the 1M contest but enough for the 500K art lesson, so 499999 remains.
            Singleton<PlayerData>.Instance.MinusPlayerMoney((int)Save.currentMoney - 999999);
            Press(game, "Programming practice contest");
            Assert.Equal("1M", game.Text("TrainningProty(Clone)/PanelCost/txtCost"));
            Assert.Contains("TrainningProty(Clone)/BtnTrain [button, disabled]", game.Show());
            Press(game, "Art design teaching");
            game.Click("TrainningProty(Clone)/BtnTrain");
            Assert.Equal(499999, Save.currentMoney);
            // Art design teaching is stored as trainID 4.
            Assert.Equal(4, Singleton<PlayerData>.Instance.CurTrainningInfo.trainID);
        }

        // Research through the tutorial's research step, whose end opens the tutorial's step 9.
        [Fact]
        public void ResearchTakesMoneyAndTechAndUnlocksTheThemeForDevelopment()
        {
            using var game = new GameSession();
            game.NewCompany();
            // At step 7 the research dialog has no close button. Only the tutorial's own copies
            // under PanelTutorial, the card and its confirm, carry the flow on.
            ContinueAtTutorialStep(game, 7);
            game.Click("BtnResearch");
            game.Wait(1);
            Assert.DoesNotContain("ResearchProty(Clone)/btnClose", game.Show());
            Assert.Equal("Bubble dragon", game.Text("PanelContent/ResearchContentProty(Clone)/txtName"));

            game.Click("PanelTutorial/ResearchContentProty(Clone)(Clone)");
            game.Wait(1.5f);
            Assert.Equal("Unlocking new game themes takes Technology Point and Cost.", game.Text("HintProty(Clone)/txtContent"));
            game.Click("PanelTutorial/btnConfirm(Clone)");
            // This test adds no money or points, so 40000 and 10 are what the new company's start
            // leaves after the research.
            Assert.Equal(40000, Save.currentMoney);
            Assert.Equal(10, Save.currentSC);
            Assert.Equal("Researching", game.Text("ProcessingProty(Clone)/txtTitle"));
            game.Click("HintProty(Clone)/btnConfirm");

            // After 12 seconds the research is done and theme 7 is unlocked. Confirming the next
            // hint moves the tutorial to step 9.
            game.Wait(12);
            Assert.Null(game.Text("ProcessingProty(Clone)/txtTitle"));
            Assert.Contains(7, Singleton<PlayerData>.Instance.UnlockTheme);
            Assert.StartsWith("While developing more games", game.Text("HintProty(Clone)/txtContent"));
            game.Click("HintProty(Clone)/btnConfirm");
            Assert.Equal(9, Singleton<PlayerData>.Instance.TutorialStep);

            // Outside the tutorial the close button is back, and the new theme can be picked under
            // development.
            game.Click("BtnResearch");
            Assert.Contains("ResearchProty(Clone)/btnClose [button]", game.Show());
            game.Click("ResearchProty(Clone)/btnClose");
            game.Click("BtnDevelop");
            game.Click("btnTheme");
            game.Wait(0.2f);
            Assert.True(ButtonShowing("Bubble dragon").interactable);
        }

        // Research: themes in any order, scales (like the tech fields) one level after another; locked tabs stay hidden.
        [Fact]
        public void ThemesResearchInAnyOrderScalesInTurn()
        {
            using var game = new GameSession();
            game.NewCompany();
            // Step 10 still opens with a hint, which the confirm below clears. The added money and
            // points and the time 1152 make Small online affordable.
            ContinueAtTutorialStep(game, 10);
            Singleton<PlayerData>.Instance.AddPlayerMoney(10000000);
            Singleton<PlayerData>.Instance.AddSCPoint(500);
            Singleton<GameTimeLoop>.Instance.StartWithTime(1152);
            game.Wait(0.1f);
            game.Click("HintProty(Clone)/btnConfirm");
            game.Wait(0.5f);

            // The tab lines of the dump are counted: two buttons, named Theme and Scale, each read
            // from the text after the last ": " of its txtName line.
            var tabs = game.Show().Split('\n').Where(l => l.Contains("PanelUpSelect/")).ToList();
            Assert.Equal(2, tabs.Count(l => l.Contains("[button")));
            Assert.Equal(new[] { "Theme", "Scale" }, tabs.Where(l => l.Contains("txtName")).Select(l => l.Substring(l.LastIndexOf(": ") + 2).Trim()));
            Assert.True(ButtonShowing("Small online").interactable);
            Assert.False(ButtonShowing("Medium online").interactable);
            // Small online costs 1M and, after 10 seconds, raises the Scope skill to 2. That opens
            // Medium online but not yet Large online.
            Press(game, "Small online");
            long money = Save.currentMoney;
            game.Click("PanelOther/btnConfirm");
            Assert.Equal(money - 1000000, Save.currentMoney);
            game.Wait(10);
            Assert.Equal(2, Save.skilList[(int)GameSKillType.Scope]);

            game.Click("BtnResearch");
            game.Wait(0.2f);
            // Two themes are open at once, whereas scales open one at a time.
            Assert.True(ButtonShowing("Q&A").interactable);
            Assert.True(ButtonShowing("Reversi").interactable);
            Press(game, "Scale");
            Assert.True(ButtonShowing("Medium online").interactable);
            Assert.False(ButtonShowing("Large online").interactable);
            // For example, a design costing 1000000 money must cost 1000 tech points.
            Assert.All(GameDesignManager.Instance.designDict.Values, d => Assert.Equal(d.costMoney / 1000, d.costSC));   // as the tech fields rise
        }

        // Moving office
        [Fact]
        public void MovingPaysForTheNextOfficeSeatsTheStaffThereAndChargesItsRentWhileTheSeaViewGoesToBilling()
        {
            // At 912, with 5M money and 300 tech points, the Ordinary card can be taken but the
            // Upscale card stays disabled until the Ordinary move is made.
            using var game = Company(5000000, 300, 912);
            game.Click("BtnPlace");
            Assert.False(Exchange("Upscale office").interactable);
            Press(game, Exchange("Ordinary office"));
            // Offices are numbered in turn: the Ordinary office is workPlaceID 2 and the Upscale
            // office is 3.
            Assert.Equal(2, Save.workPlaceID);
            game.Click("WorkPlaceProty(Clone)/btnClose");
            HireOne(game);
            long money = Save.currentMoney;
            int sc = Save.currentSC;

            game.Click("BtnPlace");
            Press(game, Exchange("Upscale office"));
            Assert.Equal(3, Save.workPlaceID);
            // Upscale costs 1M and 100 tech points. Once it is taken its card hides, the staff
            // stand in Scenarios2's first seat, and Scenarios1 is switched off.
            Assert.Equal(money - 1000000, Save.currentMoney);
            Assert.Equal(sc - 100, Save.currentSC);
            Assert.False(Exchange("Upscale office").gameObject.activeSelf);
            Assert.Contains("PanelBackgroud/Scenarios2/Seats0/AniPos/Employ(Clone) [button]", game.Show());
            Assert.False(Singleton<PanelBackgroud>.Instance.transform.Find("Scenarios1").gameObject.activeSelf);

            // The sea view purchase only reaches the Android purchase call, so after 10 seconds
            // the office is still 3 and PanelCost shows 108K.
            Assert.Contains("AndroidPurchase(", game.Click("BtnPurchase"));
            game.Click("WorkPlaceProty(Clone)/btnClose");
            game.Wait(10);
            Assert.Equal(3, Save.workPlaceID);
            Assert.Equal("108K", game.Text("PanelCost/txtCost"));
        }

        // Moving office: the next office only, once its year has come and money and tech points are enough.
        [Theory]
        [InlineData(432, 2000000, 200, "Upscale office", "hidden")]
        [InlineData(432, 0, 100, "Ordinary office", "disabled")]
        [InlineData(432, 2000000, 5, "Ordinary office", "disabled")]
        public void AnOfficeCardNeedsItsTimeMoneyTechAndTurn(int time, int money, int sc, string name, string expected)
        {
            // The test adds sc less the current points so that the card is judged at sc points,
            // since the start and the achievement wait can already have given some.
            using var game = Company(money, 0, time);
            Singleton<PlayerData>.Instance.AddSCPoint(sc - Save.currentSC);
            game.Click("BtnPlace");
            var accept = Exchange(name);
            // At 432, with 2M money and 200 points, the Upscale card is hidden because it is two
            // offices on. With no money, or with only 5 points, the Ordinary card shows but is
            // disabled.
            Assert.Equal(expected, !accept.gameObject.activeSelf ? "hidden" : accept.interactable ? "enabled" : "disabled");
        }
    }
}
