/*
 * Builds the config tables the hotfix managers read and registers them through
 * ExampleHost.TableBytes. Put writes each table with the hash HashOf finds for its name, followed
 * by alternating key and row pairs. Install calls Put for each table behind a flag, so repeat
 * calls change nothing and the first call's rows stay in place.
 */
using GALBENO.Core;
using static ExampleHost.TableBytes;

namespace HotfixTests
{
    /// <summary>
    /// The config tables every test sees, written as the host ships them. Managers load once per
    /// process, so all tests share these rows.
    /// </summary>
    public static class TestTables
    {
        /// <summary>
        /// Used both as the row's text key and, through its CRC32, as the row's table key.
        /// </summary>
        public const string LocalizedKey = "UI_Guild_Title";

        /// <summary>Table name, the hash its manager expects.</summary>
        public static readonly string[,] Hashes =
        {
            { "ClubConfig", "B5B2A3A12DD4D983326745F333EC9075" },
            { "ClubExplore", "39C43908F0C6715977FA1288DCC5477E" },
            { "ClubLevelInfo", "38F1234BF550643158D0BFD4C6F651C9" },
            { "ClubPostPermission", "E1B39F6C973F67630CA3F03E39640EF5" },
            { "FunctionUnlock", "26206B217460468C2AC5D84B9CDFDFFC" },
            { "LocalizeTable", "BEB0ED9903E1863C6765B6C9E8AB04F9" },
            { "PersonalInfoCollectSetting", "FD0BC80CE90A6C698B2588463B048E6F" },
            { "Price", "70749508211C8FC8E55B96AD86979FD0" },
            { "ResonanceActivationLevel", "6C918C91987816D6EC9AB21B4C4AD190" },
            { "ResonanceCrystalExpConfig", "4522114E2EC7186D28F73CCBD5F4A01D" },
            { "ResonanceLockTime", "7E374683706335A9B40FBD26670AB452" },
            { "ResonanceParm", "A507B5FBD9B9654CFB6E92FAF0EB9132" },
        };

        /// <summary>
        /// Set before any Put, so a second Install returns at once and rows are never replaced.
        /// </summary>
        private static bool installed;

        public static void Install()
        {
            if (installed)
                return;
            installed = true;
            // Arguments alternate key and row; ClubConfig holds one row under key 0, and that
            // row's second field is itself a row.
            Put("ClubConfig",
                0, Row(0, Row(2, 500), 12, 60, 120, 30));
            Put("ClubExplore",
                0, Row(0, new[] { "Explore_Desc_0" }, 100, 1800, new[] { 1 }),
                1, Row(1, new[] { "Explore_Desc_1" }, 101, 3600, new[] { 2, 5 }),
                2, Row(2, new[] { "Explore_Desc_2" }, 102, 7200, new[] { 3 }));
            // ClubLevelInfo starts at key 1, so key 0 is absent as well as key 9.
            Put("ClubLevelInfo",
                1, Row(1, 100, 20, 1, 5, 50),
                2, Row(2, 300, 30, 2, 6, 80));
            Put("ClubPostPermission",
                0, Row(0, "Perm_Demise", true, false),
                1, Row(1, "Perm_PostChange", true, false),
                2, Row(2, "Perm_Notice", true, true),
                3, Row(3, "Perm_MemberManage", true, true),
                4, Row(4, "Perm_MemberFire", true, false),
                5, Row(5, "Perm_Desc", true, false));
            Put("FunctionUnlock",
                2, Row(2, null, true, false, "Tips_Gift", null, null, "Name_Gift"));
            // The long CRC32 of the text key is the table key, so lookups must hash the same
            // string.
            long key = CommonUtility.Crc32.Compute(LocalizedKey);
            Put("LocalizeTable",
                key, Row(key, LocalizedKey, "舰队", "艦隊", "Fleet"));
            Put("PersonalInfoCollectSetting",
                1, Row(1, 1, "Device", "Model and OS"),
                2, Row(2, 2, "Device", "Model and OS (iOS)"));
            Put("Price",
                100, Row(100, null, null, "Price_100", 0, 0, 0),
                101, Row(101, null, null, "Price_101", 3, 1001, 50),
                102, Row(102, null, null, "Price_102", 3, 1002, 80));
            Put("ResonanceActivationLevel",
                1, Row(1, 0),
                2, Row(2, 100));
            // Keys need not be contiguous: 71 follows 2.
            Put("ResonanceCrystalExpConfig",
                1, Row(1, 1, 100, 10),
                2, Row(2, 2, 300, 20),
                71, Row(71, 71, 500, 30));
            Put("ResonanceLockTime",
                1, Row(1, "Takeoff", 600));
            Put("ResonanceParm",
                1, Row(1, "ClearCd", 50, 1002));
        }

        /// <summary>
        /// Searches the first column in order; an unknown name gives null.
        /// </summary>
        public static string HashOf(string table)
        {
            for (int i = 0; i < Hashes.GetLength(0); i++)
                if (Hashes[i, 0] == table)
                    return Hashes[i, 1];
            return null;
        }

        /// <summary>
        /// keyRowPairs is passed to Table unchanged, together with the looked-up hash.
        /// </summary>
        private static void Put(string table, params object[] keyRowPairs)
        {
            ExampleHost.TableBytes.Install(table, Table(HashOf(table), keyRowPairs));
        }
    }
}
