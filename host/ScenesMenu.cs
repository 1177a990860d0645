// The scene "menu": one scene holds the whole game, menus and the fight. Each controller sits on
// the panel object that UIController, DialogController and the other controllers switch.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The panels, named after UIController's fields; only home, Top and objTransform2 (which
    // ListPositionCtrl.Start measures and then hides) are active at load.
    static readonly (string name, bool active, Type[] comps)[] Panels =
    {
        ("objHome", true, new Type[0]),
        ("objTop", true, new[] { typeof(Top) }),
        ("objTransform", false, new[] { typeof(TransformController) }),
        ("objTransform2", true, new Type[0]),
        ("objFreeCoin", false, new[] { typeof(FreeCoinController) }),
        ("objCoin", false, new[] { typeof(CoinController), typeof(Purchaser) }),
        ("objDailyGift", false, new[] { typeof(DailyGiftController) }),
        ("objProfile", false, new[] { typeof(ProfileController) }),
        ("objSkill", false, new[] { typeof(UpgradeSkillController) }),
        ("objPlay", false, new[] { typeof(PlayController) }),
        ("objMission", false, new[] { typeof(MissionController) }),
        ("objLuckyWheel", false, new[] { typeof(VQMMController) }),
        ("objReady", false, new[] { typeof(ReadyController) }),
        ("objMainPlay", false, new[] { typeof(GUIINGAME), typeof(GameController) }),
        ("objVictory", false, new[] { typeof(Win) }),
        ("objLose", false, new[] { typeof(Lose) }),
        ("objLoadingFake", false, new Type[0]),
        ("ocjCharacter1", false, new Type[0]),
        ("objCharacter2", false, new Type[0]),
    };

    // The rest of what the menu holds, each active from the start (most set a static ins on Awake).
    static readonly (string name, Type[] comps)[] Services =
    {
        ("Dialogs", new[] { typeof(DialogController) }),
        ("Setting", new[] { typeof(SettingController), typeof(Animator) }),
        ("BGM", new[] { typeof(BGMController) }),
        ("Sound", new[] { typeof(SoundController) }),
        ("Rate", new[] { typeof(RateController) }),
        ("Data", new[] { typeof(DataController), typeof(DataHelper) }),
        ("Tutorial", new[] { typeof(TutorialController) }),
        ("AdsManager", new[] { typeof(AdsManager) }),
        ("UnityAds", new[] { typeof(UnityAds) }),
        ("AWAds", new[] { typeof(AWAds), typeof(NetWorkHelper) }),
        ("FireBase", new[] { typeof(FireBaseAnalyticControl) }),
        ("GameConfig", new[] { typeof(GameConfig) }),
        ("GeneralPopup", new[] { typeof(GeneralPopup) }),
        ("ColorController", new[] { typeof(ColorController) }),
        ("ScreenCapture", new[] { typeof(ScreenCaptureHelper) }),
    };

    static void Menu()
    {
        // Prefabs are registered first, so their paths exist before any panel is built.
        Prefabs.Register();
        // Camera runs before Shop and Fight, which read Camera.main and the object tagged
        // MainCamera.
        Camera();
        var canvas = Go("Canvas");
        var ui = canvas.AddComponent<UIController>();
        ui.listBg = Assets<Sprite>("bg", 2);
        var p = new Dictionary<string, GameObject>();
        foreach (var (name, active, comps) in Panels)
        {
            // Each panel takes its active flag and components from the table, in the listed order.
            var g = p[name] = Go(name, canvas, active);
            foreach (var t in comps)
            {
                g.AddComponent(t);
            }
            // The panel object is stored in the UIController member that has the panel's name.
            Set(ui, name, g);
        }
        ui.objChild = Go("objChild", p["objHome"]);
        // objTutSetName is hidden and sits directly under the canvas, not under a panel.
        Set(ui, "objTutSetName", Go("objTutSetName", canvas, false));
        var s = new Dictionary<string, GameObject>();
        foreach (var (name, comps) in Services)
        {
            // Service objects use Go's default active state, so all of them start active.
            var g = s[name] = Go(name, canvas);
            foreach (var t in comps)
            {
                g.AddComponent(t);
            }
        }
        // The one Animator on Setting is shared by UIController.animSetting and
        // SettingController.animatorSetting.
        ui.animSetting = s["Setting"].GetComponent<Animator>();
        s["Setting"].GetComponent<SettingController>().animatorSetting = ui.animSetting;
        // The SetNameController is placed under objTutSetName, and its InputField under the
        // controller's own object.
        var sn = Add<SetNameController>(ui.objTutSetName, "SetName");
        sn.ipfName = Add<InputField>(sn.gameObject, "ipfName");
        var cc = s["ColorController"].GetComponent<ColorController>();
        // The menu's ColorController gets 5 skill sprites, while the hero prefab's ColorController
        // gets 21.
        cc.listSpriteSkillNormal = Assets<Sprite>("skill", 5);
        cc.listSpriteKaioKen = Assets<Sprite>("kaio", 5);
        cc.listMaterial = Assets<Material>("mat", 5);
        cc.listMaterialTrailRenderer = Assets<Material>("trail", 5);
        cc.listMaterialKamejoko = Assets<Material>("kame", 5);
        // These names match "SKILL 1" to "SKILL 5", the names used by the skill rows and by
        // Prefabs.Infos.
        s["Data"].GetComponent<DataHelper>().listNameSkill = Rows(5, i => "SKILL " + (i + 1));
        // Shop needs both objTransform2 and objTransform, so it takes the whole dictionary.
        Shop(p);
        DailyGift(p["objDailyGift"]);
        Skills(p["objSkill"]);
        Play(p["objPlay"], p["objReady"]);
        Missions(p["objMission"]);
        LuckyWheel(p["objLuckyWheel"]);
        Fight(p["objMainPlay"]);
        // Win and Lose both get the same objTop panel.
        p["objVictory"].GetComponent<Win>().top = p["objTop"];
        p["objLose"].GetComponent<Lose>().top = p["objTop"];
    }

    // The wheel: slices around its centre, each collider named after its gold prize, and the
    // pointer on their ring that overlaps just the one slice under it.
    static readonly int[] Slices = { 100, 500, 200, 1000, 300, 2000, 150, 5000 };

    static void LuckyWheel(GameObject panel)
    {
        var vqmm = panel.GetComponent<VQMMController>();
        vqmm.wheel = Go("wheel", panel).transform;
        for (int i = 0; i < Slices.Length; i++)
        {
            // The slices sit 45 degrees apart on a ring of radius 2 at (2 sin a, 2 cos a), so
            // slice 0 (100) is at the top (0, 2), slice 2 (200) is at (2, 0), and the order runs
            // clockwise.
            float a = i * 2 * MathF.PI / Slices.Length;
            var slice = Add<CircleCollider2D>(vqmm.wheel.gameObject, Slices[i].ToString());
            // Neighbouring centres are 4 × sin 22.5° ≈ 1.53 apart, which is more than twice the
            // 0.7 radius, so the slice colliders do not overlap each other.
            slice.radius = 0.7f;
            slice.transform.localPosition = new Vector3(2 * MathF.Sin(a), 2 * MathF.Cos(a), 0);
        }
        vqmm.target = Add<Target_VQMM>(panel, "target");
        // With the wheel at rest, the pointer at (0, 2) sits on the centre of slice 0.
        vqmm.target.transform.localPosition = new Vector3(0, 2, 0);
        vqmm.target.gameObject.AddComponent<CircleCollider2D>().radius = 0.08f;
    }

    // objTransform2 holds the five hero-form boxes (ListPositionCtrl with ListBank); TransformController on objTransform reads them.
    static void Shop(Dictionary<string, GameObject> p)
    {
        var ctrl = Go("ListPositionCtrl", p["objTransform2"]);
        var lpc = ctrl.AddComponent<ListPositionCtrl>();
        ctrl.AddComponent<ListBank>();
        // Loading "SSJ0" to "SSJ20" and skipping the first leaves the 20 sprites "SSJ1" to
        // "SSJ20".
        lpc.listSprite = Assets<Sprite>("SSJ_SONGOKU/SSJ", 21).Skip(1).ToArray();
        lpc.listSpriteVegeta = Assets<Sprite>("SSJ_VEGETA/SSJ", 21).Skip(1).ToArray();
        var tc = p["objTransform"].GetComponent<TransformController>();
        var boxes = Rows(5, i =>
        {
            var b = Add<ListBox>(ctrl, "Box" + i);
            b.listBoxID = i;
            b.TC = tc;
            b.listPos = lpc;
            b.imgBox = b.gameObject.AddComponent<Image>();
            b.gameObject.AddComponent<BoxCollider2D>();
            b.content = Txt(b.gameObject, "content");
            // listText[0] and listText[1] are the very objects held in content and txtLv.
            b.listText = new List<Text> { b.content, Txt(b.gameObject, "txtLv") };
            b.txtLv = b.listText[1];
            return b;
        }).ToArray();
        for (int i = 0; i < 5; i++)
        {
            // (i + 4) % 5 is i − 1 wrapped around, so box 0's lastListBox is box 4, and box 4's
            // nextListBox is box 0, closing the ring.
            boxes[i].lastListBox = boxes[(i + 4) % 5];
            boxes[i].nextListBox = boxes[(i + 1) % 5];
        }
        // The selection slot sits where the middle box rests on the curve (x = half the canvas width × angularity).
        var slot = Go("box", ctrl);
        slot.AddComponent<BoxCollider2D>();
        slot.transform.localPosition = new Vector3(lpc.angularity * UnityEngine.Camera.main.orthographicSize * UnityEngine.Camera.main.aspect, 0, 0);
        // ListPositionCtrl and TransformController share one boxes array.
        lpc.listBoxes = boxes;
        lpc.listImg = boxes.Select(b => b.imgBox).ToArray();
        tc.listBoxes = boxes;
        tc.listNameText = new List<Text> { Txt(tc.gameObject, "txtName") };
        // Five hidden "selected" markers, one for each box.
        tc.listSelected = Rows(5, i => Go("selected" + i, tc.gameObject, false));
        var coin = p["objCoin"].GetComponent<CoinController>();
        coin.btn_spr = Rows(3, i => Add<Image>(coin.gameObject, "btn" + i)).ToArray();
        coin.btn_txt = Rows(3, i => Txt(coin.gameObject, "txt" + i)).ToArray();
        // Only group0 starts active among the three groups.
        coin.groups = Rows(3, i => Go("group" + i, coin.gameObject, i == 0)).ToArray();
    }

    // The week's seven gift rows sit under objChild, which getData shows once the week is read.
    static void DailyGift(GameObject panel)
    {
        var dg = panel.GetComponent<DailyGiftController>();
        // The seven rows start hidden under objChild, while objLoading is shown.
        dg.objChild = Go("objChild", panel, false);
        dg.objLoading = Go("objLoading", panel);
        dg.listGift = Rows(7, i =>
        {
            // Rows are named "Day1" to "Day7", with id values from 0 to 6, and each has a hidden
            // "selected" child.
            var g = Add<GiftUI>(dg.objChild, "Day" + (i + 1));
            g.gameObject.AddComponent<Image>();
            g.id = i;
            g.DGC = dg;
            g.selected = Go("selected", g.gameObject, false);
            return g;
        });
    }

    // Rows named as the skills that SkillUI looks up by name; idSkill is the form that unlocks each skill.
    static void Skills(GameObject panel)
    {
        var usc = panel.GetComponent<UpgradeSkillController>();
        // Per row, SKILL 1, 2 and 4 get form 1, SKILL 3 gets form 4, and SKILL 5 gets form 6.
        int[] form = { 1, 1, 4, 1, 6 };
        for (int i = 0; i < 5; i++)
        {
            var row = Add<SkillUI>(panel, "SKILL " + (i + 1));
            row.idSkill = form[i];
            row.USC = usc;
            row.btnUpgrade = Add<Image>(row.gameObject, "btnUpgrade").gameObject;
        }
    }

    static void Play(GameObject panel, GameObject readyPanel)
    {
        var pc = panel.GetComponent<PlayController>();
        pc.objReady = readyPanel.GetComponent<ReadyController>();
        Func<string, int, List<SelectLevelUI>> levels = (name, n) =>
        {
            var scroll = Add<ScrollRect>(panel, name);
            // The ScrollRect is stored in PlayController's member of the same name (scrollNormal
            // or scrollAdvance).
            Set(pc, name, scroll);
            return Rows(n, i =>
            {
                // Level rows start inactive, and their id values start at 1.
                var l = Add<SelectLevelUI>(scroll.gameObject, "Level" + (i + 1), false);
                l.id = i + 1;
                return l;
            });
        };
        pc.listSelectNormal = levels("scrollNormal", DEFINE.LEVELMAX);
        pc.listSelectAdvance = levels("scrollAdvance", DEFINE.LEVELMAX2);
        var rc = pc.objReady;
        // This is the folder name under which Prefabs registers one blank sprite per enemy name.
        rc.namePath = "AvatarEnemy";
        rc.listEnemy = new List<string>();
        // Four hidden groups, where group k holds k images; enemies3, for example, holds enemy0 to
        // enemy2.
        var lists = Rows(4, i => Go("enemies" + (i + 1), readyPanel, false));
        rc.listGO = lists;
        rc.list1 = Rows(1, i => Add<Image>(lists[0], "enemy" + i));
        rc.list2 = Rows(2, i => Add<Image>(lists[1], "enemy" + i));
        rc.list3 = Rows(3, i => Add<Image>(lists[2], "enemy" + i));
        rc.list4 = Rows(4, i => Add<Image>(lists[3], "enemy" + i));
    }

    // Daily missions on objDaily and trophies on objGame, one ArchieUI row per mission that
    // DailyArchieClass and Archie build, each named by its 1-based number (getValueBackupMission),
    // laid out unclaimed: btnGet shown, btnDone hidden.
    static void Missions(GameObject panel)
    {
        var mc = panel.GetComponent<MissionController>();
        mc.objDaily = Go("objDaily", panel);
        mc.objGame = Go("objGame", panel, false);
        mc.dailyMission = mc.objDaily.AddComponent<DailyMission>();
        mc.trophyMission = mc.objGame.AddComponent<TrophyMissionController>();
        mc.cl = Color.gray;
        Func<GameObject, int, bool, List<ArchieUI>> rows = (parent, n, daily) => Rows(n, i =>
        {
            // Rows are named "1", "2" and so on, to match their 1-based mission number.
            var a = Add<ArchieUI>(parent, (i + 1).ToString());
            a.isMissionDaily = daily;
            a.btnGet = Go("btnGet", a.gameObject);
            a.btnDone = Go("btnDone", a.gameObject, false);
            return a;
        });
        mc.dailyMission.listUI = rows(mc.objDaily, 4, true);
        // Trophy rows get one entry for each archie in TASKDEFINE's list, and daily rows get four.
        mc.trophyMission.listUI = rows(mc.objGame, TASKDEFINE.getListArchie().archies.Count, false);
    }

    // objMainPlay: the HUD (GUIINGAME), GameController, BonusController and the background; the
    // hero and enemies come from Prefabs.
    static void Fight(GameObject panel)
    {
        var gui = panel.GetComponent<GUIINGAME>();
        var gc = panel.GetComponent<GameController>();
        // Sharing Prefabs.Path means GameController's namePath plus a hero or enemy name gives a
        // registered prefab path.
        gc.namePath = Prefabs.Path;
        gc.pintInstanceEnemy = Go("pintInstanceEnemy", panel);
        // The position is set in world space after parenting, so the spawn point sits at (4, −2)
        // whatever the panel's position.
        gc.pintInstanceEnemy.transform.position = new Vector3(4, -2, 0);
        gc.listEnemy = new List<string>();
        gc.listLevel = new List<int>();
        gc._cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
        gui.listRound = Rows(4, i => Go("round" + (i + 1), panel, false));
        gui.listImg = Rows(5, i => Add<Image>(panel, "imgSkill" + i));
        gui.listObjDisable = new List<GameObject>();
        var gold = Add<runScore>(panel, "txtGold");
        // The Text and the runScore sit on one txtGold object, which gives both gui.txtGold and
        // runGold.
        gui.txtGold = gold.gameObject.AddComponent<Text>();
        Set(gui, "runGold", gold);
        foreach (var n in new[] { "Armor", "Peace" })
        {
            // The masks are named "imgMaskWatchVideo" for Armor and "imgMaskWatchVideoPeace" for
            // Peace, both start hidden, and each Image is stored in the gui member named after its
            // mask object.
            var mask = Add<fillVideo>(panel, "imgMaskWatchVideo" + (n == "Armor" ? "" : n), false);
            Set(gui, "fillVideos" + n, mask);
            Set(gui, mask.name, mask.gameObject.AddComponent<Image>());
        }
        var pos = Add<SetPositionAnim>(panel, "setPosGold");
        pos.listClip = new List<AudioClip>();
        pos.listTime = new List<float>();
        gui.setPosGold = pos;
        var bonus = Add<BonusController>(panel, "BonusController");
        // Pick-ups spawn at one of these three heights.
        bonus.listYRandom = new List<float> { -2.5f, -0.5f, 1.5f };
        Set(bonus, "timeCallBonusItem", 8f);
        Set(bonus, "timeCallBonusGold", 5f);
        bonus.listBonus = Rows(2, i => Pickup(bonus, "bonus" + i, true));
        bonus.objBonusGold = Pickup(bonus, "bonusGold", false);
        var bg = Add<bgGameController>(panel, "Background");
        bg.gameObject.AddComponent<Animator>();
        bg.listBg1 = Assets<Sprite>("bg1_", 2);
        bg.listBg2 = Assets<Sprite>("bg2_", 2);
        bg.listBg3 = Assets<Sprite>("bg3_", 2);
        bg.listBg4 = Assets<Sprite>("bg4_", 2);
        bg.listBg = Rows(2, i =>
        {
            var b = Add<Background>(bg.gameObject, "bg" + i);
            // The two 20-wide background panels sit at x = 0 and x = 20, so bg0 spans −10 to 10
            // and bg1 spans 10 to 30.
            b.transform.localPosition = new Vector3(20 * i, 0, 0);
            b._ren = b.gameObject.AddComponent<SpriteRenderer>();
            b.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(20, 10);
            b.id = i;
            b.numBGPanels = 2;
            return b;
        });
        var looper = Go("BGLooper", bg.gameObject);
        // The looper is a 1-wide collider at x = −21, to the left of both panels.
        looper.transform.localPosition = new Vector3(-21, 0, 0);
        looper.AddComponent<BoxCollider2D>().size = new Vector2(1, 10);
        // The fight markers are added last, on objMainPlay at its origin.
        Prefabs.Fight(panel);
    }

    // A pick-up: random ones show the child named after the id they roll; the gold one is id 5.
    static GameObject Pickup(BonusController bc, string name, bool random)
    {
        // Each pick-up starts hidden and tagged Bonus at (10, 0), with a Rigidbody2D, a sprite and
        // a collider.
        var b = Add<Bonus>(bc.gameObject, name, false);
        b.tag = "Bonus";
        b.transform.localPosition = new Vector3(10, 0, 0);
        b.gameObject.AddComponent<Rigidbody2D>();
        b.gameObject.AddComponent<SpriteRenderer>();
        b.gameObject.AddComponent<CircleCollider2D>();
        b._controller = bc;
        b.speed = 3;
        b.isRandom = random;
        b.id = random ? 0 : 5;
        // The hidden children are named "1" to "5", so the gold pick-up's id 5 matches the child
        // "5".
        b.listChild = Rows(5, i => Go((i + 1).ToString(), b.gameObject, false));
        return b.gameObject;
    }
}
