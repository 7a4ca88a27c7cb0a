// Part of the stand-in for the Unity player: the scene table, data only. It says which root components each
// scene has, which prefabs the fields hold, the sprite arrays the code indexes, the named children the code finds
// and the animation events that a clip's end would send. Engine scenes and art are not part of the source.
using System.Collections.Generic;
using System.Linq;

namespace Player
{
    public sealed class SceneTable
    {
        /// <summary>
        /// The player starts with the scene named here; Unity's player starts with the first scene
        /// in the build's scene list, whatever that scene is called.
        /// </summary>
        public const string FirstScene = "Logo";

        static Spec Obj(string components, params string[] children) => new Spec { Components = components, Children = children };
        static Spec Prefab(string components, params string[] children) => new Spec { Components = components, Children = children, IsPrefab = true };
        static Spec Off(Spec spec) { spec.Active = false; return spec; }
        static Spec Disabled(Spec spec) { spec.Interactable = false; return spec; }
        static Spec Set(Spec spec, string field, Spec value) { spec.Set[field] = value; return spec; }
        static Spec Placeholders(int count) => new Spec { Count = count, Element = new Spec { Asset = true } };
        static Spec Many(int count, Spec element) => new Spec { Count = count, Element = element };
        static Spec List(params Spec[] items) => new Spec { Items = items };
        static Spec Value(object value) => new Spec { Value = value };
        /// <summary>The field's object sits at this path inside its owner ("parent/child"), shown and hidden with the parent.</summary>
        static Spec In(string path, string components = "") => new Spec { Named = path, Components = components };
        static Spec Children(string prefix, int count, string components) =>
            Obj(string.Empty, Enumerable.Range(0, count).Select(i => prefix + i + ":" + components).ToArray());

        /// <summary>An office: its seats (free while inactive), chairs and the employees who can sit there.</summary>
        static Spec Office(int seats) =>
            Set(Set(Set(Obj("Scenario"),
                "Seats", List(Enumerable.Range(0, seats).Select(_ => Off(Obj(string.Empty, "AniPos"))).ToArray())),
                "Chairs", Many(seats, Obj(string.Empty))),
                "Employees", List(Enumerable.Range(0, seats).Select(i => Set(Prefab("Employ"), "employID", Value(i + 1))).ToArray()));

        /// <summary>Scene name: its root objects, each named after its first component.</summary>
        public readonly Dictionary<string, Spec[]> Scenes = new Dictionary<string, Spec[]>
        {
            ["Logo"] = new[] { Obj("LogoManager"), Obj("Managers") },
            ["Title"] = new[] { Obj("TitleManagers") },
            ["Main"] = new[]
            {
                Obj("PanelBackgroud"), Obj("PanelSales"), Obj("PanelCost"), Obj("PanelUnlock"),
                Obj("ButtonEmployee,Button"), Obj("PanelBottom"),
            },
        };

        /// <summary>"Class.field": what the field holds where the name alone does not say.</summary>
        public readonly Dictionary<string, Spec> Fields = new Dictionary<string, Spec>
        {
            ["LogoManager.NextScene"] = Value("Title"),
            ["Managers.ManagerProtys"] = List(
                Prefab("ConfigSaveFile"), Prefab("AudioManager"), Prefab("BGMManager"), Prefab("DialogManager"),
                Prefab("PlayerFileManager"), Prefab("GameTimeLoop"), Prefab("PlatformManager"), Prefab("AdsManager"),
                Prefab("ShopManager"), Prefab("StuffManager")),
            ["PlayerFileManager.WorkPlaceProty"] = Prefab("WorkPlaceManager"),
            ["PlayerFileManager.PlayerProty"] = Prefab("PlayerData"),
            ["PlayerData.PlayerManagers"] = List(
                Prefab("HistoryManager"), Prefab("MarketManager"), Prefab("LiverpoorManager"), Prefab("ArchieveManager"),
                Prefab("BettingManager"), Prefab("LotteryManager"), Prefab("LoanManager"), Prefab("GamePlatformManager"),
                Prefab("GameDevelopManager"), Prefab("GameReleaseManager"), Prefab("ResearchManager"),
                Prefab("TrainningManager"), Prefab("TutorialManager"), Prefab("HackCheck"), Prefab("RankManager"),
                Prefab("Timeline"), Prefab("IndustryTrendManager"), Prefab("SponsoredManager")),

            // Placeholder arrays (sprites, clips) in the number the code indexes.
            ["BGMManager.audioClips"] = Placeholders(1),
            ["ShopManager.ItemSprite"] = Placeholders(7),
            ["LotteryManager.Icons"] = Placeholders(8),
            ["GameDevelopManager.PlatformIcons"] = Placeholders(8),
            ["MarketManager.items"] = Placeholders(6),
            ["WorkPlaceManager.items"] = Placeholders(6),
            ["ArchieveManager.Icons"] = Placeholders(7),
            ["ArchieveManager.Models"] = Placeholders(7),
            ["PanelArchieve.IconSprites"] = Placeholders(7),
            ["RankManager.Sprites"] = Placeholders(10),
            ["RankManager.TopThree"] = Many(3, Value(UnityEngine.Color.white)),
            ["StuffManager.HeadIcons"] = Placeholders(9),
            ["StuffManager.FireIcons"] = Placeholders(9),
            ["DialogFireConfirm.EmployeeHead"] = Placeholders(9),
            ["PanelSales.BackImages"] = Placeholders(2),
            ["PanelGraphics.LineColors"] = Many(4, Value(UnityEngine.Color.white)),
            ["GameReviews.Icons"] = Placeholders(ConstantData.GAME_REVIEW_COUNT),
            ["GameReviews.Names"] = Value(new[] { "Pixel Weekly", "Play Review", "Game Daily", "Joypad", "Next Level" }),
            ["SubLessonProty.ColorsPattern"] = Value(new[] { "1e7635", "c1570a", "95349e" }),

            // The title screen and the dialogs that the dialog manager opens.
            ["CreateDialog.btnConfirm"] = Obj("GrayButton"),
            ["DialogBankruptNew.TitleScene"] = Value("Title"),
            ["DialogBankruptNew.txtLoan"] = In("btnLoan/txtLoan"),
            ["DialogBankruptNew.txtInvest"] = In("btnInvest/txtInvest"),
            ["DialogBankruptNew.txtPrice"] = In("btnInvest/txtPrice"),
            ["DialogBankruptNew.txtMark"] = In("btnInvest/txtMark"),
            ["DialogBankruptNew.txtGiveUp"] = In("btnGiveUp/txtGiveUp"),
            ["PanelFinacial.FinacialOutcome"] = Set(Obj("FinancialProty"), "finacialType", Value(FinancialProty.FinacialType.Outcome)),
            ["GameReviews.btnConfirm"] = Obj("GrayButton"),
            ["GameReviews.txtScore"] = Obj("Text", "imgStar"),
            ["DialogFinishMaking.Animation"] = Obj(string.Empty, "imgGame", "name/desc:Text", "name/txtPlat:Text",
                "genre/desc:Text", "genre/txtPlat:Text", "theme/desc:Text", "theme/txtPlat:Text", "time/desc:Text", "time/txtPlat:Text"),
            ["FinaleDesu.DetailCN"] = Off(Children("detail", 8, "Text")),
            ["FinaleDesu.DetailEN"] = Off(Children("detail", 8, "Text")),
            ["PanelArchieve.PanelNormal"] = Obj(string.Empty, "!txtName:Text", "!txtDesc:Text", "!txtNameEN:Text", "!txtDescEN:Text"),
            ["PanelArchieve.PanelWithIcon"] = Obj(string.Empty, "!txtName:Text", "!txtDesc:Text", "!txtNameEN:Text", "!txtDescEN:Text"),
            ["EmpolyeeProty.Abilitys"] = Many(3, Obj(string.Empty, "desc:Text", "txtAb:Text", "imgProgress:Image")),

            // The bottom bar: each button carries its caption, and some the animation the code finds by name.
            ["PanelBottom.BtnDevelop"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnResearch"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnHire"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnTrain"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnPlace"] = Obj("Button,ButtonName", "LotteryAni:Image"),
            ["PanelBottom.BtnPromotion"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnRank"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnBet"] = Obj("Button,ButtonName", "LotteryAni:Image"),
            ["PanelBottom.BtnLottery"] = Obj("Button,ButtonName", "LotteryAni:Image"),
            ["PanelBottom.BtnArchieve"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnShop"] = Obj("Button,ButtonName"),
            ["PanelBottom.BtnNews"] = Obj("Button,ButtonName"),

            // Develop a game.
            ["DevelopGame.BtnClose"] = In("btnClose"),  // DialogBase's close button
            ["DevelopGame.PanelFeature"] = Off(Obj("PanelFeature")),
            ["PanelDetail.SubThemeProty"] = Set(Prefab("GenreSelect"), "SkillType", Value(GameSKillType.Theme)),
            ["PanelDetail.SubGenreProty"] = Prefab("GenreSelect"),
            ["PanelDetail.SubPlatProty"] = Prefab("PlatformSelect"),
            ["GenreSelect.SelectProty"] = Prefab("Button", "imgLock:Image"),
            ["CommonSelect.SelectProty"] = Prefab("Button", "imgLock:Image"),
            ["DevSubDialog.SubSelectProty"] = Prefab("DevSubSelect,ShadowButton"),
            ["DevSubSelect.btnSelect"] = new Spec { Self = true, Components = "ShadowButton" },
            ["DevSubSelect.txtTitle"] = Obj("ImageText", "iconFree:Image"),
            ["PanelSales.PanelGameProty"] = new Spec { Components = "PanelGameSale", IsPrefab = false, Active = false },
            ["PanelGraphics.animator"] = new Spec { Self = true, Components = "Animator:MoveNext>OnMoveNextFinish" },
            ["PanelGraphics.ItemProty"] = Prefab("GraphicsProty,Image,Animator"),

            // Company.
            ["PanelBackgroud.Scenarios"] = List(Office(0), Office(2), Office(3), Office(4), Office(6), Office(8)),
            ["PanelBackgroud.PlayerMale"] = Set(Prefab("Character"), "isPlayer", Value(true)),
            ["PanelBackgroud.PlayerFemale"] = Set(Prefab("Character"), "isPlayer", Value(true)),
            ["StuffHireManager.BtnDraw"] = Obj("GrayButton", "txtDraw:SpecialText"),
            ["StuffHireManager.BtnFreeDraw"] = Obj("GrayButton", "txtFreeDraw:SpecialText"),
            ["StuffHireManager.StuffProty"] = Prefab("StuffResult"),
            ["StuffResult.BtnHire"] = Obj("GrayButton"),
            ["PlaceSelectProty.BtnAccept"] = Obj("ShadowButton"),
            ["PlaceSelectProty.txtAccept"] = In("BtnAccept/txtAccept"),
            ["PlaceSelectProty.txtPrice"] = In("BtnPurchase/txtPrice"),
            ["PlaceSelectProty.txtMark"] = In("BtnPurchase/txtMark"),
            ["PlaceSelectProty.descSCPoint"] = In("PanelSCPoint/descSCPoint"),
            ["PlaceSelectProty.txtSCPoint"] = In("PanelSCPoint/txtSCPoint"),
            ["PlaceSelectProty.descCost"] = In("PanelCost/descCost"),
            ["PlaceSelectProty.txtCost"] = In("PanelCost/txtCost"),
            ["PlaceSelectProty.txtLock"] = In("ImgLock/txtLock"),
            ["MarketContentProty.txtAccept"] = In("btnAccept/txtAccept"),
            ["MarketContentProty.txtPrice"] = In("btnPurchase/txtPrice"),
            ["MarketContentProty.txtMark"] = In("btnPurchase/txtMark"),
            ["DialogFireConfirm.txtTrainning"] = In("btnTrainning/txtTrainning"),
            ["DialogFireConfirm.txtFire"] = In("btnFire/txtFire"),
            ["DialogTranning.BtnTrain"] = Disabled(In("BtnTrain")),  // until a lesson is chosen
            ["DialogTranning.txtTrain"] = In("BtnTrain/txtTrain"),
            ["DialogTranning.txtPrice"] = In("BtnPurchase/txtPrice"),
            ["DialogTranning.txtMark"] = In("BtnPurchase/txtMark"),
            ["DialogTranning.descCost"] = In("PanelCost/descCost"),
            ["DialogTranning.txtCost"] = In("PanelCost/txtCost"),
            ["DialogTranning.txtSCPoint"] = In("PanelCost/txtSCPoint"),
            ["PlaceSelectProty.BtnPurchase"] = Obj("ShadowButton"),
            ["MarketContentProty.btnAccept"] = Obj("ShadowButton"),
            ["MarketContentProty.btnPurchase"] = Obj("ShadowButton"),
            ["ResearchOther.ContentProty"] = Prefab("ResearchContentProty,ShadowButton"),
            ["ResearchTechContentProty.btnConfirm"] = Obj("ShadowButton"),
            ["ResearchContentProty.Shadows"] = Many(1, Obj(string.Empty)),
            ["ResearchTechContentProty.Shadows"] = Many(1, Obj(string.Empty)),
            ["PanelResearch.UpSelectProty"] = Off(Prefab("DoubleSpriteButton,Button")),
            ["ResearchTech.SideSelectProty"] = Off(Prefab("DoubleSpriteButton,Button")),
            ["DialogArchievement.SideSelectProty"] = Prefab("DoubleSpriteButton,Button"),
            ["DialogTranning.StuffProty"] = Prefab("TrainningStuffProty,Button"),
            ["TrainLessonProty.SelectProty"] = Prefab("SubLessonProty,Button"),
            ["DialogTranning.txtPurchaseNormal"] = Obj(string.Empty, "txtAmount:Text"),
            ["LiverpoorManager.UnlockProty"] = Prefab("UnlockPanel,Button"),

            // Shop, bets, lottery, achievements, rankings.
            ["DialogShop.ItemProty"] = Prefab("ShopItem"),
            ["DialogBet.BetAreaProty"] = Prefab("BetArea,Button", "txtName:Text"),
            ["DialogBet.BetAreaProty2"] = Prefab("BetArea,Button", "txtName:Text"),
            ["DialogBet.HistoryProty"] = Prefab(string.Empty, "txtNumber:Text"),
            ["DialogBet.Lockeds"] = Many(3, Obj("LockedPos")),
            ["DialogBet.PanelConfirm"] = Off(Obj("PanelConfirm")),
            ["DialogBet.txtLastCN"] = In("LastCN/txtLastCN", "Outline"),
            ["DialogBet.txtLastEN"] = In("LastEN/txtLastEN", "Outline"),
            ["DialogBet.txtCountDownCN"] = In("CountDownCN/txtCountDownCN"),
            ["DialogBet.txtCountDownEN"] = In("CountDownEN/txtCountDownEN"),
            ["DialogBet.txtStop"] = In("PanelStop/txtStop"),
            ["DialogRank.txtFameCN"] = In("UnFameCN/txtFameCN"),
            ["DialogRank.descUnFamedCN"] = In("UnFameCN/descUnFamedCN"),
            ["DialogRank.txtFameEN"] = In("UnFameEN/txtFameEN"),
            ["DialogRank.descUnFamedEN"] = In("UnFameEN/descUnFamedEN"),
        };

        /// <summary>Component: the components that sit beside it on the same object.</summary>
        public readonly Dictionary<string, string[]> With = new Dictionary<string, string[]>
        {
            ["AudioManager"] = new[] { "AudioSource" },
            ["BGMManager"] = new[] { "AudioSource" },
            ["Character"] = new[] { "SkeletonGraphic" },
            ["Employ"] = new[] { "Button" },
            ["TextAmount"] = new[] { "Text" },
            ["SlideablePanel"] = new[] { "GridLayoutGroup" },
            ["PanelArchieve"] = new[] { "Button" },
            ["DevelopGame"] = new[] { "Animator", "DialogBase" },
            ["GraphicsProty"] = new[] { "Image", "Animator" },
            ["DialogFinishMaking"] = new[] { "FinishAnimation", "Animator:>OnAnimateOver" },
            ["RankProty"] = new[] { "Image" },
            ["ResearchContentProty"] = new[] { "Image" },
            ["ResearchTechContentProty"] = new[] { "Image" },
            // Dialogs that the player closes with the dialog's own close control.
            ["StuffHireManager"] = new[] { "DialogBase" },
            ["DevelopGameNext"] = new[] { "DialogBase" },
            ["GameReviews"] = new[] { "DialogBase" },
            ["DialogLottery"] = new[] { "DialogBase" },
            ["PanelTutorial"] = new[] { "DialogBase" },
            ["DialogHint"] = new[] { "DialogBase" },
            ["DialogShop"] = new[] { "DialogBase" },
            ["DialogArchievement"] = new[] { "DialogBase" },
            ["DialogRank"] = new[] { "DialogBase" },
            ["PanelMarket"] = new[] { "DialogBase" },
            ["PanelWorkPlace"] = new[] { "DialogBase" },
            ["DialogBet"] = new[] { "DialogBase" },
            ["DialogTranning"] = new[] { "DialogBase" },
            ["PanelResearch"] = new[] { "DialogBase" },
            ["DialogFireConfirm"] = new[] { "DialogBase" },
            ["DialogFireEmployee"] = new[] { "DialogBase" },
            ["DialogRaiseMark2"] = new[] { "DialogBase" },
            ["GenreSelect"] = new[] { "DialogBase" },
            ["PlatformSelect"] = new[] { "DialogBase" },
        };
    }
}
