// Stand-in for the host's ILRuntimeMain.ILRuntimeUtil: OpenPanel clones the named window's prefab (a placeholder unless the
// host put one in Resources) with an ILRuntimeWindow carrying the hotfix class the window table names,
// and opens it on the host's window stack.
using System.Collections.Generic;
using GameLogic;
using QuaviNor.UI;
using UnityEngine;

namespace ILRuntimeMain
{
    public static partial class ILRuntimeUtil
    {
        /// <summary>
        /// Window name (folder + name, as opened) -> hotfix class. From the names the DLL opens, matched to its panel classes;
        /// a window the host opens by its own name is listed under its class name. The two text-only privacy windows
        /// carry no hotfix class (null), as does a name not listed.
        /// </summary>
        public static readonly Dictionary<string, string> Windows = new Dictionary<string, string>
        {
            { "guild/ui_guild_main", "HotfixProject.UI.UIGuildMainPanel" },
            { "guild/ui_guild_recruit", "HotfixProject.UI.UIGuildRecuit" },
            { "guild/ui_guild_manage", "HotfixProject.UI.UIGuildManage" },
            { "guild/ui_guild_explore", "HotfixProject.UI.UIGuildExplore" },
            { "guild/ui_guild_editnotice", "HotfixProject.UI.UIGuildNotice" },
            { "guild/ui_guild_edit_declaration", "HotfixProject.UI.UIGuildDeclaration" },
            { "guild/ui_guild_build", "HotfixProject.UI.UIGuildBuild" },
            { "guild/ui_guild_detail", "HotfixProject.UI.UIGuildDetail" },
            { "MP_Activity_RedHeart_Panel", "HotfixProject.UI.UIActivityExchangePanel" },
            { "MP_Activity_RedHeart_Exchange_Dialog", "HotfixProject.UI.UIActivityExchangeDialog" },
            { "MP_Activity_RedHeart_Shop_Panel", "HotfixProject.UI.UIActivityExchangeShopPanel" },
            { "MP_NewPlayer_Gift", "HotfixProject.UI.UINewPlayerGiftPanel" },
            { "Adventure_Pass_Detail_Panel", "HotfixProject.UI.UIGrowFundDetailPanel" },
            { "ResonanceCrystal_Panel", "HotfixProject.UI.UIResonanceCrystalPanel" },
            { "ResonanceCrystal_detail_panel", "HotfixProject.UI.UIResonanceCrystalHeroLevelDetailPanel" },
            { "Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Collect_Setting", "HotfixProject.UI.UIPrivacyPersonalInfoCollectSettingPanel" },
            { "Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Query_Manage", "HotfixProject.UI.UIPrivacyPersonalInfoQueryManagePanel" },
            { "Privacy_SDK/PrivacySDK_Window_2_Ad_Feedback_Setting", "HotfixProject.UI.UIPrivacyAdFeedbackSettingPanel" },
            { "Privacy_SDK/PrivacySDK_Window_2_Personal_Info_Download", "HotfixProject.UI.UIPrivacyPersonalInfoDownloadPanel" },
            { "Privacy_SDK/PrivacySDK_Window_3_Personal_Info_List", "HotfixProject.UI.UIPrivacyPersonalInfoQueryManageListPanel" },
            { "Privacy_SDK/PrivacySDK_Window_3_Douyin_Authorization", "HotfixProject.UI.UIPrivacyPersonalInfoQueryManageAuthorizationPanel" },
            { "Privacy_SDK/PrivacySDK_Window_4_Personal_Info_Realname_Infor", "HotfixProject.UI.UIPrivacyPersonalInfoQueryManageRealNamePanel" },
            { "UISpaceStationPanel", "HotfixProject.UI.UISpaceStationPanel" },
            { "UIGalaxyPanel", "HotfixProject.UI.UIGalaxyPanel" },
            { "UIFirstPayPanel", "HotfixProject.UI.UIFirstPayPanel" },
            { "UIPrivacySettingPanel", "HotfixProject.UI.UIPrivacySettingPanel" },
            { "UIDeleteAccountPanel", "HotfixProject.UI.UIDeleteAccountPanel" },
            { "UIPersonalInfoPanel", "HotfixProject.UI.UIPersonalInfoPanel" },
            { "UISettingLanguagePanel", "HotfixProject.UI.UISettingLanguagePanel" },
            { "UIUseAssetDetail", "HotfixProject.UI.UIUseAssetDetail" },
            { "UIGuildInvite", "HotfixProject.UI.UIGuildInvite" },
            { "Privacy_SDK/PrivacySDK_Window_2_Policy_Simple", null },
            { "Privacy_SDK/PrivacySDK_Window_Logout_Text_Detail", null },
        };

        /// <summary>
        /// A part of a window's prefab (window class/part name, as its asset reference names it) -> the hotfix class that
        /// part carries, for the templates a window clones and drives by name.
        /// </summary>
        public static readonly Dictionary<string, string> Parts = new Dictionary<string, string>
        {
            { "HotfixProject.UI.UIResonanceCrystalPanel/SlotPrefab", "HotfixProject.UI.UIResonanceCrystalDisplay" },
            { "HotfixProject.UI.UIResonanceCrystalHeroLevelDetailPanel/HeroLevelInfoPrefab", "HotfixProject.UI.UIResonanceCrystalHeroLevelDetailDisplay" },
        };

        /// <summary>
        /// Clones the window's prefab, Resources "UIWindows/" + name (a placeholder unless the host put one there), adds
        /// the ILRuntimeWindow with the class of the window table and the opener's data, and opens it on the stack.
        /// </summary>
        public static ILRuntimeWindow OpenPanel(string name, Dictionary<string, object> data = null)
        {
            string classPath;
            Windows.TryGetValue(name, out classPath);
            var prefab = Resources.Load<GameObject>("UIWindows/" + name);
            prefab.SetActive(false);
            var go = Object.Instantiate(prefab);
            go.name = name.Substring(name.LastIndexOf('/') + 1);
            var node = GameObject.Find("Canvas/NormalNode");
            if (node != null)
                go.transform.SetParent(node.transform, false);
            var window = go.GetComponent<ILRuntimeWindow>() ?? go.AddComponent<ILRuntimeWindow>();
            window.ClassFullPath = classPath;
            window.InitedData = data;
            UIManager.Instance.Open(window);
            return window;
        }

        public static ILRuntimeWindow OpenPanel(string folder, string name, Dictionary<string, object> data = null)
        {
            return OpenPanel(folder + name, data);
        }

        public static object InvokeMethod(ILRuntimeComponent component, string methodName, params object[] args)
        {
            return component.InvokeMethod(methodName, args);
        }

        public static PlayerSaveData GetSaveData()
        {
            return GameManager.Instance.savedData;
        }
    }
}
