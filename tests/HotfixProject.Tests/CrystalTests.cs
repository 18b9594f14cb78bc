/*
 * Tests the resonance crystal window through the host UI. Start seeds localization terms, items,
 * void artifact data and a save holding level, energy, bag artifacts, a base artifact and two
 * heroes. Each test then sets slots and registers GameServer handlers that change the save as a
 * server would and return a callback. It opens the panel with Open, clicks buttons, runs frames,
 * and reads texts, images and active flags back. Requests the client sent are read from
 * ServiceNetworkManager's Sent list. Each instance listens to the log from construction until
 * Dispose, so an exception that the host loop only logs still fails the test.
 */
using System.Collections.Generic;
using System.Linq;
using GameLogic;
using I2.Loc;
using ILRuntimeMain;
using purchase;
using QuaviNor;
using QuaviNor.Table;
using QuaviNor.UI;
using UnityEngine;
using Xunit;
using GameManager = GameLogic.GameManager;

namespace HotfixTests
{
    /// <summary>The resonance crystal screen (ResonanceCrystal_Panel) and the panels it opens.</summary>
    public class CrystalTests : System.IDisposable
    {
        // An exception the host loop catches and logs (a Unity moment, a coroutine) fails the test.
        private readonly List<string> exceptions = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own list and its own
        /// subscription.
        /// </summary>
        public CrystalTests()
        {
            Application.logMessageReceived += Listen;
        }

        private void Listen(string text, string stack, LogType type)
        {
            // Only exceptions are collected; error messages that tests provoke on purpose do not
            // fail them.
            if (type == LogType.Exception)
                exceptions.Add(text);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= Listen;
            // Runs after the test body, so any exception logged during the test fails it here.
            Assert.Empty(exceptions);
        }

        /// <summary>
        /// TargetID is the energy one chunk adds; the AddExp handlers multiply the used count by
        /// it.
        /// </summary>
        private const int Chunk10 = 7001, Chunk100 = 7002;

        /// <summary>Level 70 with 120 energy; in the bag 501 (attack), 502 (defence), 503 (the base artifact), 504 (fodder); heroes at 30 and 45.</summary>
        private static PlayerSaveData Start(int level = 70, long exp = 120)
        {
            GameScreens.Start();
            // These terms format to the bare argument, so a text such as the hero level sum reads
            // "75".
            foreach (var term in new[] { "Resonance_Crystal_Hero_Level_Sum", "Resonance_Crystal_Hero_Level", "ResonanceCrystal_Unlock_Level",
                "ResonanceCrystal_Unlock_Level_Desc", "resonancecrystal_cd" })
                LocalizationManager.AddTerm(term, "{0}");
            // Error terms map to their own keys, so tests compare the keys that were shown.
            foreach (var term in new[] { "ResonanceCrystal_Error_Level_Not_Enough", "ResonanceCrystal_Error_Exp_Not_Enough", "ResonanceCrystal_Error_Exp_Full",
                "ResonanceCrystal_Error_Level_Max", "NoticeError_No_EnoughCassette", "NoticeError_Resonance_Crystal_Equip_Target_Empty" })
                LocalizationManager.AddTerm(term, term);
            // Items 4001 to 4004 point to artifact data 601 to 604; bag artifacts refer to these
            // items by itemID.
            ItemManager.Instance.Add(new Item { ID = 4001, TargetID = 601 }, new Item { ID = 4002, TargetID = 602 }, new Item { ID = 4003, TargetID = 603 },
                new Item { ID = 4004, TargetID = 604 }, new Item { ID = Chunk10, TargetID = 10 }, new Item { ID = Chunk100, TargetID = 100 });
            // Bonus per artifact is level times the per-level value: 501 at level 5 gives 50
            // damage and 100 life, and 502 at level 3 gives 3 damage and 90 life.
            VoidArtifactDatabase.Instance.Add(
                new VoidArtifactData { id = 601, icon = "va_601", type = VoidArtifactType.Offense, crystalDmgPerLevel = 10, crystalHpPerLevel = 20 },
                new VoidArtifactData { id = 602, icon = "va_602", type = VoidArtifactType.Defense, crystalDmgPerLevel = 1, crystalHpPerLevel = 30 },
                new VoidArtifactData { id = 603, icon = "va_603", fodderType = VAFodderType.Default },
                new VoidArtifactData { id = 604, icon = "va_604", fodderType = VAFodderType.Fixed });
            // The two chunk items, smaller first, that filling may spend.
            GameConfig.VoidChunk = new[] { Chunk10, Chunk100 };
            var save = GameManager.Instance.savedData;
            foreach (var va in new[] { new VoidArtifactValue { id = 501, itemID = 4001, level = 5 }, new VoidArtifactValue { id = 502, itemID = 4002, level = 3 },
                new VoidArtifactValue { id = 503, itemID = 4003, level = 9 }, new VoidArtifactValue { id = 504, itemID = 4004, level = 1 } })
                save.voidArtifactInBag[va.id] = va;
            save.resonanceCrystal.level = level;
            save.resonanceCrystal.exp = exp;
            // 503 is the base artifact, shown as icon va_603 and level LV.9.
            save.resonanceCrystal.baseVoidArtifactId.Add(503);
            save.unlockHeroIndex.AddRange(new[] { 0, 1 });
            // Unlocked heroes at 30 and 45 give the level sum 75.
            save.heroLevel[0] = new LevelInfo { level = 30 };
            save.heroLevel[1] = new LevelInfo { level = 45 };
            return save;
        }

        private static ILRuntimeWindow Open()
        {
            var window = ILRuntimeUtil.OpenPanel("ResonanceCrystal_Panel");
            // Runs three frames so the opened window finishes its setup before the test reads it.
            Frames.Run(3);
            return window;
        }

        /// <summary>The display of slot id (from 1).</summary>
        private static ILRuntimeAssetReference Slot(ILRuntimeWindow window, int id)
        {
            // Slot ids start at 1, so slot id is child id - 1 under SlotsRoot.
            return GameScreens.Part(window, "SlotsRoot").transform.GetChild(id - 1).GetComponent<ILRuntimeComponent>().AssetReference;
        }

        /// <summary>The state the slot's card shows: Lock, Empty, Artifact or CD.</summary>
        private static string Card(ILRuntimeWindow window, int id)
        {
            var card = Slot(window, id).GetGameObj("CoreSlot").GetComponent<ILRuntimeComponent>().AssetReference;
            // Joins the names of every active state object, so a single expected name also checks
            // that no other state is shown.
            return string.Join(",", new[] { "Lock", "Empty", "Artifact", "CD" }.Where(state => card.GetGameObj(state + "GameObj").activeSelf));
        }

        [Fact]
        public void TheScreenShowsLevelEnergyBaseArtifactsSlotsAndBonuses()
        {
            var save = Start();
            // Slots are keyed by slot id; slot 2 has no artifact and a cooldown ending 90 seconds
            // from now.
            save.resonanceCrystal.slots[1] = new ResonanceCrystalSlot { voidArtifactId = 501 };
            save.resonanceCrystal.slots[2] = new ResonanceCrystalSlot { cooldown = GameScreens.Now(90) };
            var window = Open();

            Assert.Equal("70", GameScreens.Tmp(window, "ResonanceCrystalLevel"));
            // Energy is shown over 500, the amount the upgrade handler takes for one level.
            Assert.Equal("120/500", GameScreens.Tmp(window, "ExpLabel"));
            Assert.Equal("va_603", window.AssetReference.GetImage("BaseArtifactIcon_1").sprite.name);
            Assert.Equal("LV.9", GameScreens.Tmp(window, "BaseArtifactLevel_1"));
            Assert.Equal("75", GameScreens.Tmp(window, "HeroLevelSumText"));
            Assert.Equal("50", GameScreens.Tmp(window, "ResonanceCrystalAddDmgText"));
            Assert.Equal("100", GameScreens.Tmp(window, "ResonanceCrystalAddLifeText"));

            Assert.Equal("Artifact", Card(window, 1));
            Assert.Equal("100", Slot(window, 1).GetTMP("Num_Life").text);
            Assert.Equal("CD", Card(window, 2));
            var cd = Slot(window, 2).GetGameObj("CoreSlot").GetComponent<ILRuntimeComponent>().AssetReference.GetTMP("CDTimeText");
            // The countdown shows one second less than the 90 set when the slot was filled.
            Assert.Equal("00:01:29", cd.text);
            // Once 90 one-second frames have passed, the cooldown is over and the slot returns to
            // Empty.
            Frames.Run(90, 1f);
            Assert.Equal("Empty", Card(window, 2));
        }

        [Fact]
        public void AnArtifactChosenInTheEquipPanelIsWornOnTheEmptySlot()
        {
            var save = Start();
            // An entry with neither an artifact nor a cooldown is an empty, usable slot.
            save.resonanceCrystal.slots[1] = new ResonanceCrystalSlot();
            GameServer.Handle<PlayerRequestResonanceCrystalWearVoidArtifact>((req, head) =>
            {
                save.resonanceCrystal.slots[req.slot].voidArtifactId = req.voidArtifactId;
                return new CallbackResonanceCrystalWearVoidArtifact();
            });
            var window = Open();
            Assert.Equal("Empty", Card(window, 1));

            Slot(window, 1).GetButton("EmptyBtn").onClick.Invoke();
            Frames.Run(2);
            var equip = GameScreens.Part(window, "EquipPanel").GetComponent<ILRuntimeComponent>().AssetReference;
            Assert.True(equip.GetGameObj("SelfGameObj").activeSelf);
            var cells = equip.GetGameObj("GridView").GetComponent<PortraitUIMobileResonanceCrystalEquipView>().Cells;
            // Only 501 and 502 are offered; neither 503, the base artifact, nor 504 appears.
            Assert.Equal(new[] { 501, 502 }, cells.Where(c => c.gameObject.activeSelf).Select(c => c.ArtifactValue.id));
            // The survival tab keeps only the defence artifact, 502.
            equip.GetGameObj("SurvivalArtifactTab").GetComponent<PortraitUIMobileVATab>().orderEvent.Invoke(VAOrderType.Survival);
            Frames.Run(2);
            Assert.Equal(new[] { 502 }, cells.Where(c => c.gameObject.activeSelf).Select(c => c.ArtifactValue.id));
            cells[0].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // Choosing 502 previews its life bonus, 30 times level 3, before anything is sent.
            Assert.Equal("90", equip.GetTMP("Num_Life").text);
            equip.GetButton("ConfirmBtn").onClick.Invoke();
            Frames.Run();

            var sent = (PlayerRequestResonanceCrystalWearVoidArtifact)ServiceNetworkManager.Instance.Service.Sent.Last().request;
            Assert.Equal((1, 502), (sent.slot, sent.voidArtifactId));
            Assert.False(equip.GetGameObj("SelfGameObj").activeSelf);
            Assert.Equal("Artifact", Card(window, 1));
            Assert.Equal("90", Slot(window, 1).GetTMP("Num_Life").text);
            // Damage is now only 502's, 1 times level 3.
            Assert.Equal("3", GameScreens.Tmp(window, "ResonanceCrystalAddDmgText"));
        }

        [Fact]
        public void TakingAnArtifactOffShowsTheLockTimeAndCoolsTheSlotDown()
        {
            var save = Start();
            save.resonanceCrystal.slots[1] = new ResonanceCrystalSlot { voidArtifactId = 501 };
            GameServer.Handle<PlayerRequestResonanceCrystalTakeoffVoidArtifact>((req, head) =>
            {
                // Taking the artifact off leaves the slot empty with a cooldown of 600 seconds.
                save.resonanceCrystal.slots[req.slot] = new ResonanceCrystalSlot { cooldown = GameScreens.Now(600) };
                return new CallbackResonanceCrystalTakeoffVoidArtifact();
            });
            var window = Open();

            Slot(window, 1).GetButton("RemoveBtn").onClick.Invoke();
            var remove = GameScreens.Part(window, "RemovePanel").GetComponent<ILRuntimeComponent>().AssetReference;
            Assert.True(remove.GetGameObj("SelfGameObj").activeSelf);
            // The panel shows the 600-second lock time before the request is confirmed.
            Assert.Equal("00:10:00", remove.GetTMP("TimeText").text);
            Assert.Equal(501, remove.GetGameObj("CoreSlot1").GetComponent<ILRuntimeComponent>().AssetReference.GetGameObj("CoreSlot").GetComponent<PortraitUIMobileUnitDisplay>().Artifact.id);
            remove.GetButton("ConfirmBtn").onClick.Invoke();
            Frames.Run();

            Assert.Equal(1, ((PlayerRequestResonanceCrystalTakeoffVoidArtifact)ServiceNetworkManager.Instance.Service.Sent.Last().request).slot);
            Assert.False(remove.GetGameObj("SelfGameObj").activeSelf);
            Assert.Equal("CD", Card(window, 1));
            // With no artifact worn anywhere the damage bonus falls to 0.
            Assert.Equal("0", GameScreens.Tmp(window, "ResonanceCrystalAddDmgText"));
        }

        [Fact]
        public void ASlotsCooldownIsSkippedForDiamondsAndRefusedWithTooFew()
        {
            var save = Start();
            save.resonanceCrystal.slots[1] = new ResonanceCrystalSlot { cooldown = GameScreens.Now(600) };
            // Skipping costs 50 diamonds; 30 is too few.
            save.diamond.Value = 30;
            GameServer.Handle<PlayerRequestResonanceCrystalClearSlotCd>((req, head) =>
            {
                if (save.diamond.Value < 50)
                {
                    // A non-zero Errno with a null callback is a refusal: the panel stays open and
                    // the slot keeps its cooldown.
                    head.Errno = 7;
                    return null;
                }
                save.resonanceCrystal.slots[req.slot].cooldown = 0;
                // leftItems carries the new diamond count, 80 - 50 = 30, which the client writes
                // into the save.
                return new CallbackResonanceCrystalClearSlotCd { leftItems = new Dictionary<int, long> { { GameConfig.Item_Material_Diamond_ID, save.diamond.Value - 50 } } };
            });
            var window = Open();

            Slot(window, 1).GetButton("CDBtn").onClick.Invoke();
            var skip = GameScreens.Part(window, "CdSkipPanel").GetComponent<ILRuntimeComponent>().AssetReference;
            // Cost over diamonds held.
            Assert.Equal("50/30", skip.GetTMP("DiamondCountText").text);
            Assert.Equal("50", skip.GetText("DiamondCostDescText").text);
            skip.GetButton("ConfirmBtn").onClick.Invoke();
            Frames.Run();
            Assert.True(skip.GetGameObj("SelfGameObj").activeSelf);
            Assert.Equal("CD", Card(window, 1));

            save.diamond.Value = 80;
            skip.GetButton("ConfirmBtn").onClick.Invoke();
            Frames.Run();
            Assert.Equal(1, ((PlayerRequestResonanceCrystalClearSlotCd)ServiceNetworkManager.Instance.Service.Sent.Last().request).slot);
            Assert.Equal(30, save.diamond.Value);
            Assert.False(skip.GetGameObj("SelfGameObj").activeSelf);
            Assert.Equal("Empty", Card(window, 1));
        }

        [Fact]
        public void EnergyIsFilledFromChunksAndTheCrystalLevelsUp()
        {
            // At 115 of 500 energy, 385 is missing.
            var save = Start(exp: 115);
            save.items[Chunk10] = 50;
            save.items[Chunk100] = 3;
            // One upgrade takes 30 of these 40, leaving 10.
            save.cassette.Value = 40;
            Dictionary<int, int> used = null;
            GameServer.Handle<PlayerRequestResonanceCrystalAddExp>((req, head) =>
            {
                used = new Dictionary<int, int>(req.items);
                var left = new Dictionary<int, long>();
                foreach (var chunk in req.items)
                {
                    save.resonanceCrystal.exp += chunk.Value * ItemManager.Instance.GetItem(chunk.Key).TargetID;
                    left[chunk.Key] = save.items[chunk.Key] - chunk.Value;
                }
                return new CallbackResonanceCrystalAddExp { leftItems = left };
            });
            GameServer.Handle<PlayerRequestResonanceCrystalUpgrade>((req, head) =>
            {
                save.resonanceCrystal.exp -= 500;
                save.resonanceCrystal.level++;
                return new CallbackResonanceCrystalUpgrade { leftItems = new Dictionary<int, long> { { GameConfig.Item_Material_Cassette_ID, save.cassette.Value - 30 } } };
            });
            var window = Open();
            Assert.True(GameScreens.Part(window, "LevelUpPanel").activeSelf);
            // The second chunk slot shows the 3 Chunk100 held.
            Assert.Equal(3, GameScreens.Part(window, "LevelUpSlots_2").GetComponent<ILRuntimeComponent>().AssetReference.GetGameObj("CoreSlot").GetComponent<PortraitUIMobileUnitDisplay>().Count);

            window.AssetReference.GetButton("LevelUpBtn").onClick.Invoke();
            // Levelling with 115 of 500 energy is refused before any request is sent.
            Assert.Equal("ResonanceCrystal_Error_Exp_Not_Enough", UIManager.Instance.confirmationDialog.Last.Content);
            window.AssetReference.GetButton("FillBtn").onClick.Invoke();
            Frames.Run();
            // Fill spends the larger chunks first, then enough small ones to reach the cap: 300
            // from three Chunk100 leaves 85, so nine Chunk10 add 90 and energy reaches 505, with
            // 41 Chunk10 left.
            Assert.Equal(new Dictionary<int, int> { { Chunk100, 3 }, { Chunk10, 9 } }, used);
            Assert.Equal("505/500", GameScreens.Tmp(window, "ExpLabel"));
            Assert.True(GameScreens.Part(window, "LevelUpHint").activeSelf);
            Assert.Equal(41, save.GetItemNum(Chunk10));

            window.AssetReference.GetButton("LevelUpBtn").onClick.Invoke();
            Frames.Run();
            Assert.IsType<PlayerRequestResonanceCrystalUpgrade>(ServiceNetworkManager.Instance.Service.Sent.Last().request);
            Assert.Equal("71", GameScreens.Tmp(window, "ResonanceCrystalLevel"));
            // Level 71 is the last level, so energy shows MAX.
            Assert.Equal("MAX", GameScreens.Tmp(window, "ExpLabel"));
            Assert.Equal(10, save.cassette.Value);
            Assert.True(GameScreens.Part(window, "EffectVFObj").activeSelf);
        }

        [Fact]
        public void TheHeroLevelDetailListsEachHerosLevel()
        {
            var save = Start();
            LocalizationManager.AddTerm("Resonance_Crystal_Hero_Lock", "Locked");
            // Hero 1's name comes from its default skin, not from the first skin in the list.
            GameConfig.HeroSkins[1] = new List<HeroSkin> { new HeroSkin { Name = "Vega skin" }, new HeroSkin { Name = "Vega", IsDefault = true } };
            PrefabDataPlayer.Players[0] = new PrefabDataPlayer { heroIndex = 0, heroDisplayOrder = 1 };
            // Hero 1 has the lower display order, so its row comes first: 45, then 30, then two
            // locked rows without names.
            PrefabDataPlayer.Players[1] = new PrefabDataPlayer { heroIndex = 1, heroDisplayOrder = 0 };
            var crystal = Open();

            crystal.AssetReference.GetButton("HeroDetailBtn").onClick.Invoke();
            Frames.Run(3);
            var detail = (ILRuntimeWindow)UIManager.Instance.windows.Last();
            Assert.Equal("75", GameScreens.Tmp(detail, "HeroLevelSumText"));
            var rows = GameScreens.Part(detail, "HeroLevelInfoRoot").transform.Cast<Transform>().Select(t => t.GetComponent<ILRuntimeComponent>().AssetReference).ToList();
            Assert.Equal(new[] { "45", "30", "Locked", "Locked" }, rows.Select(r => r.GetTMP("HeroLevelText").text));
            Assert.Equal(new[] { "Vega", "", "", "" }, rows.Select(r => r.GetTMP("HeroNameText").text));
            // The icon is taken from heroDownAvatars at the hero's index, 1.
            Assert.Same(HallConfigData.Instance.heroDownAvatars[1], rows[0].GetImage("HeroIcon").sprite);

            detail.AssetReference.GetButton("QuitButtn").onClick.Invoke();
            // Closing the detail window leaves the crystal window on top again.
            Assert.Same(crystal, UIManager.Instance.windows.Last());
        }

        [Fact]
        public void ASlotIsLockedWithoutAnEntryOrWhenInvalidAndEmptyAndAnInvalidSlotsArtifactAddsNothing()
        {
            var save = Start();
            // An invalid slot that holds an artifact shows the inactive state, hides the artifact
            // and adds no damage.
            save.resonanceCrystal.slots[1] = new ResonanceCrystalSlot { voidArtifactId = 501, invalid = true };
            var window = Open();
            Assert.True(Slot(window, 1).GetGameObj("InActiveGameObj").activeSelf);
            Assert.False(Slot(window, 1).GetGameObj("ArtifactGameObj").activeSelf);
            Assert.Equal("0", GameScreens.Tmp(window, "ResonanceCrystalAddDmgText"));
            Assert.True(Slot(window, 2).GetGameObj("LockGameObj").activeSelf);
            // Slot 2 has no entry, so it is locked and shows unlock level 100.
            Assert.Equal("100", Slot(window, 2).GetTMP("UnlockLevelText").text);

            // An invalid empty slot is shown as Lock with unlock level 0.
            save.resonanceCrystal.slots[1] = new ResonanceCrystalSlot { invalid = true };
            window = Open();
            Assert.Equal("Lock", Card(window, 1));
            Assert.Equal("0", Slot(window, 1).GetTMP("UnlockLevelText").text);
        }

        [Fact]
        public void TheEquipPanelOffersNoArtifactOfAnItemInTheCrystalAndNeedsAChoice()
        {
            var save = Start();
            // 505 uses the same item as 501, which slot 1 already wears, so only 502 is offered.
            save.voidArtifactInBag[505] = new VoidArtifactValue { id = 505, itemID = 4001, level = 1 };
            save.resonanceCrystal.slots[1] = new ResonanceCrystalSlot { voidArtifactId = 501 };
            save.resonanceCrystal.slots[2] = new ResonanceCrystalSlot();
            GameServer.Handle<PlayerRequestResonanceCrystalWearVoidArtifact>((req, head) =>
            {
                // Every wear request is refused.
                head.Errno = 3;
                return null;
            });
            var window = Open();
            Slot(window, 2).GetButton("EmptyBtn").onClick.Invoke();
            Frames.Run(2);
            var equip = GameScreens.Part(window, "EquipPanel").GetComponent<ILRuntimeComponent>().AssetReference;
            var cells = equip.GetGameObj("GridView").GetComponent<PortraitUIMobileResonanceCrystalEquipView>().Cells;
            Assert.Equal(new[] { 502 }, cells.Where(c => c.gameObject.activeSelf).Select(c => c.ArtifactValue.id));

            equip.GetButton("ConfirmBtn").onClick.Invoke();
            // Confirming with nothing chosen shows a hint once and sends no request.
            Assert.Equal("NoticeError_Resonance_Crystal_Equip_Target_Empty", HostCalls.Of("UIManager.commonHint.ShowErrorHint").Single()[0]);
            cells[0].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // A second click on the chosen cell clears the choice, so the life preview returns to
            // 0 and confirming sends nothing.
            cells[0].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.Equal("0", equip.GetTMP("Num_Life").text);
            Assert.False(cells[0].ShownSelected);
            equip.GetButton("ConfirmBtn").onClick.Invoke();
            Assert.Empty(ServiceNetworkManager.Instance.Service.Sent);

            cells[0].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            equip.GetButton("ConfirmBtn").onClick.Invoke();
            Frames.Run();
            // After the refusal the panel stays open and the slot stays Empty.
            Assert.True(equip.GetGameObj("SelfGameObj").activeSelf);
            Assert.Equal("Empty", Card(window, 2));
        }

        [Fact]
        public void FillingAndLevellingAreRefusedBelowLevel70WhenFullShortOfTapeOrAtTheLastLevel()
        {
            // Below level 70 the level-up panel is hidden, and both fill and level up are refused
            // with Level_Not_Enough.
            var save = Start(level: 69, exp: 505);
            save.items[Chunk10] = 50;
            var window = Open();
            var fill = window.AssetReference.GetButton("FillBtn");
            var levelUp = window.AssetReference.GetButton("LevelUpBtn");
            Assert.False(GameScreens.Part(window, "LevelUpPanel").activeSelf);
            fill.onClick.Invoke();
            levelUp.onClick.Invoke();

            save.resonanceCrystal.level = 70;
            // At level 70 with 505 energy, fill is refused as full; 29 tape is under the 30 an
            // upgrade takes, which shows a hint rather than a dialog.
            save.cassette.Value = 29;
            fill.onClick.Invoke();
            levelUp.onClick.Invoke();
            // At level 71, the last level, fill is refused with Level_Max.
            save.resonanceCrystal.level = 71;
            fill.onClick.Invoke();
            Assert.Equal(new object[] { "ResonanceCrystal_Error_Level_Not_Enough", "ResonanceCrystal_Error_Level_Not_Enough", "ResonanceCrystal_Error_Exp_Full", "ResonanceCrystal_Error_Level_Max" },
                UIManager.Instance.confirmationDialog.Shown.Select(d => d.Content));
            Assert.Equal("NoticeError_No_EnoughCassette", HostCalls.Of("UIManager.commonHint.ShowErrorHint").Single()[0]);

            // With no energy and no chunks, filling sends no request.
            save.resonanceCrystal.level = 70;
            save.resonanceCrystal.exp = 0;
            save.items.Clear();
            fill.onClick.Invoke();
            Frames.Run();
            Assert.Empty(ServiceNetworkManager.Instance.Service.Sent);
        }
    }
}
