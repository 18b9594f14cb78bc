/*
 * Checks the table managers. Each singleton reads its table's bytes once and checks their layout
 * hash. It then serves rows by key through GetItem, with null for absent keys, and all rows
 * through GetAllItem. Because loading happens once per process, the row test relies on
 * TestTables.Install having put the rows in first, and the hash test loads separate copies of the
 * assemblies through FreshLoad. The remaining tests cover localized text looked up by CRC32, the
 * host's hotfix patch, and which platforms make the load hooks log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using HotFixProject;
using HotfixProject.Table;
using NortetiaClient.ProfileHandler;
using UnityEngine;
using Xunit;

namespace HotfixTests
{
    public class TablesTests
    {
        [Fact]
        public void EachManagerServesTheRowsOfItsTableBytes()
        {
            TestTables.Install();

            // Nested rows become nested records: Row(0, Row(2, 500), ...) gives a
            // ClubCreateCost.Num of 500.
            Assert.Equal(500, ClubConfigManager.Instance.GetItem(0).ClubCreateCost.Num);
            Assert.Equal(7200, ClubExploreManager.Instance.GetItem(2).ExploreTime);
            // Array fields come back as lists in the order written, here { 2, 5 } from row 1.
            Assert.Equal(new List<int> { 2, 5 }, ClubExploreManager.Instance.GetItem(1).ExploreAward);
            Assert.Equal(30, ClubLevelInfoManager.Instance.GetItem(2).ClubMemberMax);
            // The permission enum is the key, and VicePresident is the last field, which is true
            // only in rows 2 and 3.
            Assert.True(ClubPostPermissionManager.Instance.GetItem(ClubPermission.ClubNoticeUpdate).VicePresident);
            Assert.Equal("Name_Gift", FunctionUnlockManager.Instance.GetItem(UnlockFunction.UF_NewPlayerGift).NameKey);
            // The localize table is keyed by the CRC32 of the text key, so the lookup computes it
            // the same way Install did.
            Assert.Equal("Fleet", LocalizeTableManager.Instance.GetItem(GALBENO.Core.CommonUtility.Crc32.Compute(TestTables.LocalizedKey)).english);
            Assert.Equal(PlatformType.Platform_iOS, PersonalInfoCollectSettingManager.Instance.GetItem(2).Platform);
            Assert.Equal(1002, PriceManager.Instance.GetItem(102).TargetID);
            Assert.Equal(100, ResonanceActivationLevelManager.Instance.GetItem(2).TotalLevel);
            Assert.Equal(20, ResonanceCrystalExpConfigManager.Instance.GetItem(2).Tape);
            Assert.Equal(600, ResonanceLockTimeManager.Instance.GetItem(1).Second);
            Assert.Equal(1002, ResonanceParmManager.Instance.GetItem(1).ItemID);

            // Key 9 is in no table, and FunctionUnlock holds only key 2, so every GetItem here
            // must return null rather than throw.
            Assert.Null(ClubConfigManager.Instance.GetItem(9));
            Assert.Null(ClubExploreManager.Instance.GetItem(9));
            Assert.Null(ClubLevelInfoManager.Instance.GetItem(9));
            Assert.Null(ClubPostPermissionManager.Instance.GetItem((ClubPermission)9));
            Assert.Null(FunctionUnlockManager.Instance.GetItem(UnlockFunction.UF_Tower));
            Assert.Null(LocalizeTableManager.Instance.GetItem(9));
            Assert.Null(PersonalInfoCollectSettingManager.Instance.GetItem(9));
            Assert.Null(PriceManager.Instance.GetItem(9));
            Assert.Null(ResonanceActivationLevelManager.Instance.GetItem(9));
            Assert.Null(ResonanceCrystalExpConfigManager.Instance.GetItem(9));
            Assert.Null(ResonanceLockTimeManager.Instance.GetItem(9));
            Assert.Null(ResonanceParmManager.Instance.GetItem(9));

            // Counts equal the rows Install put in; ResonanceCrystalExpConfig has 3 because key 71
            // counts like keys 1 and 2.
            Assert.Single(ClubConfigManager.Instance.GetAllItem());
            Assert.Equal(3, ClubExploreManager.Instance.GetAllItem().Count);
            Assert.Equal(2, ClubLevelInfoManager.Instance.GetAllItem().Count);
            Assert.Equal(6, ClubPostPermissionManager.Instance.GetAllItem().Count);
            Assert.Single(FunctionUnlockManager.Instance.GetAllItem());
            Assert.Single(LocalizeTableManager.Instance.GetAllItem());
            Assert.Equal(2, PersonalInfoCollectSettingManager.Instance.GetAllItem().Count);
            Assert.Equal(3, PriceManager.Instance.GetAllItem().Count);
            Assert.Equal(2, ResonanceActivationLevelManager.Instance.GetAllItem().Count);
            Assert.Equal(3, ResonanceCrystalExpConfigManager.Instance.GetAllItem().Count);
            Assert.Single(ResonanceLockTimeManager.Instance.GetAllItem());
            Assert.Single(ResonanceParmManager.Instance.GetAllItem());
        }

        [Fact]
        public void TableBytesWithAnotherLayoutHashMakeEveryManagerThrow()
        {
            // A manager loads once per process, so this runs against a fresh copy of the DLL and its host.
            var context = new FreshLoad();
            // Stubs is loaded into the same context as HotfixProject, so the fresh DLL binds to
            // this context's copy of Resources, not to the one Install filled.
            var stubs = context.Load("Stubs");
            var hotfix = context.Load("HotfixProject");
            // Every table named in Hashes gets one row whose header hash differs from its entry
            // there, registered under ILTableData/ plus the table name.
            for (int i = 0; i < TestTables.Hashes.GetLength(0); i++)
            {
                string table = TestTables.Hashes[i, 0];
                var bytes = ExampleHost.TableBytes.Table("00000000000000000000000000000000", 1, ExampleHost.TableBytes.Row(1));
                var asset = Activator.CreateInstance(stubs.GetType("UnityEngine.TextAsset"), bytes);
                stubs.GetType("UnityEngine.Resources").GetMethod("Add").Invoke(null, new[] { "ILTableData/" + table, asset });
            }
            foreach (var manager in new[] { "ClubConfigManager", "ClubExploreManager", "ClubLevelInfoManager", "ClubPostPermissionManager",
                "FunctionUnlockManager", "LocalizeTableManager", "PersonalInfoCollectSettingManager", "PriceManager",
                "ResonanceActivationLevelManager", "ResonanceCrystalExpConfigManager", "ResonanceLockTimeManager", "ResonanceParmManager" })
            {
                var instance = hotfix.GetType("HotfixProject.Table." + manager).GetProperty("Instance");
                // Reading Instance runs the manager's type initializer, and the hash check fails
                // inside it. Reflection therefore wraps a TypeInitializationException whose inner
                // exception carries the mismatch message.
                var error = Assert.Throws<TargetInvocationException>(() => instance.GetValue(null));
                Assert.IsType<TypeInitializationException>(error.InnerException);
                Assert.Equal("表格结构与存储数据结构不一致，请检查！！", error.InnerException.InnerException.Message);
            }
        }

        [Fact]
        public void TableLocalizationFindsTheTextByTheCrc32OfItsKey()
        {
            TestTables.Install();
            var warnings = new List<string>();
            Application.LogCallback listen = (text, stack, type) => { if (type == LogType.Warning) warnings.Add(text); };
            Application.logMessageReceived += listen;
            try
            {
                // The known key yields the value in the column written as 舰队; an unknown key
                // yields an empty string and a warning that names the key.
                Assert.Equal("舰队", TableLocalization.Get(TestTables.LocalizedKey));
                Assert.Equal("", TableLocalization.Get("UI_Missing_Key"));
                Assert.Contains("Key: UI_Missing_Key is missing in Localization Table", warnings);
            }
            finally
            {
                Application.logMessageReceived -= listen;
            }
        }

        [Fact]
        public void TheHostsHotfixPatchSetsFame()
        {
            // The patch is expected to turn a fame of 3 into 111.
            Assert.Equal(111, HotFix.DoHotFix(new ProfileLoadElement { fame = 3 }).fame);
        }

        [Fact]
        public void LoadHooksLogOnlyInTheEditors()
        {
            var lines = new List<string>();
            Application.LogCallback listen = (text, stack, type) => lines.Add(text);
            Application.logMessageReceived += listen;
            try
            {
                // Android and the three editors each run the three hooks. Only the editor runs
                // log, two lines each, so there are six lines in all, and the first two come from
                // WindowsEditor.
                foreach (var platform in new[] { RuntimePlatform.Android, RuntimePlatform.WindowsEditor, RuntimePlatform.OSXEditor, RuntimePlatform.LinuxEditor })
                {
                    Application.platform = platform;
                    HotFixHandle.Init();
                    HotFixHandle.InitializeILRuntime();
                    HotFixHandle.OnHotFixLoaded();
                }
            }
            finally
            {
                Application.logMessageReceived -= listen;
                // The platform is a settable static here, so it is put back for later tests.
                Application.platform = RuntimePlatform.LinuxPlayer;
            }
            Assert.Equal(new[] { "HF：InitializeILRuntime", "HF：OnHotFixLoaded" }, lines.GetRange(0, 2));
            Assert.Equal(6, lines.Count);
        }
    }

    /// <summary>A fresh copy of the DLL and the host's stand-ins, with their own static state.</summary>
    public class FreshLoad : AssemblyLoadContext
    {
        /// <summary>
        /// The context is collectible, so it and its assemblies can be unloaded.
        /// </summary>
        public FreshLoad() : base(isCollectible: true) { }

        /// <summary>
        /// Resolves by simple name through this context, which reaches the override below.
        /// </summary>
        public Assembly Load(string name)
        {
            return LoadFromAssemblyName(new AssemblyName(name));
        }

        /// <summary>
        /// Only Stubs and HotfixProject get fresh copies from the test output folder; returning
        /// null hands every other name to the default context.
        /// </summary>
        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return name.Name == "Stubs" || name.Name == "HotfixProject" ? LoadFromAssemblyPath(path) : null;
        }
    }
}
