/*
 * Language picker. On awake it clones a toggle from a template for each language the localization
 * manager knows, labels each with its translated name, and hides the template. Confirm asks the
 * player to approve the switch, then stores the chosen language in the config data and saves it.
 * On a successful save it returns to the title screen. Each time the window shows, the toggle of
 * the current language is switched on.
 */
using System.Collections.Generic;
using QuaviNor;
using QuaviNor.General;
using QuaviNor.InventoryPro.Dialogs;
using QuaviNor.UI;
using GameLogic;
using I2.Loc;
using ILRuntimeMain;
using purchase;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UISettingLanguagePanel : PanelBase
    {
        List<Toggle> allToggle;
        /// <summary>
        /// Parallel to allToggle: the toggle at index i stands for the language at index i.
        /// </summary>
        List<string> allLanguage;

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
        }

        protected void OnAwake()
        {
            var template = Owner.AssetReference.GetGameObj("template");
            var root = Owner.AssetReference.GetGameObj("content_root");
            allLanguage = LocalizationManager.GetAllLanguages();
            allToggle = new List<Toggle>();
            for (int i = 0; i < allLanguage.Count; i++)
            {
                var obj = Object.Instantiate(template, root.transform);
                var toggle = obj.GetComponent<Toggle>();
                // The label key is Language- plus the language name, e.g. Language-English.
                obj.GetComponentInChildren<Text>().text =
                    LocalizationManager.GetTranslation("Language-" + allLanguage[i]);
                allToggle.Add(toggle);
            }

            template.SetActive(false);
            var toggleGroup = Owner.AssetReference.GetGameObj("toggle_group").GetComponent<ToggleGroup>();
            Owner.AssetReference.GetButton("confirm").onClick.AddListener(() =>
            {
                foreach (var child in toggleGroup.ActiveToggles())
                {
                    if (child.isOn)
                    {
                        //切换语言，不考虑回退
                        UIManager.Instance.confirmationDialog.ShowDialog(null, null, string.Format(LocalizationManager.GetTranslation("UI_Setting_Change_Language_Hint"), child.GetComponentInChildren<Text>().text), dialog =>
                        {
                            // IndexOf maps the chosen toggle back to its language through the
                            // shared order of the two lists.
                            var index = allToggle.IndexOf(child);
                            GameLogic.GameManager.Instance.configData.currentLanguage = allLanguage[index];
                            SaveManager.SaveConfigData(GameLogic.GameManager.Instance.configData, true, true,
                                (head, reply) =>
                                {
                                    if (head.Errno == 0)
                                    {
                                        // After a failed save the game keeps running in the old
                                        // language, though the new choice stays set in memory.
                                        QuaviNor.GameManager.Instance.ReturnToTitleScreen();
                                    }
                                });
                        }, dialog =>
                        {
                        }, true, false, false);
                        // Only the first switched-on toggle is handled, so at most one dialog
                        // opens per click.
                        break;
                    }
                }
            });
        }

        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            for (int i = 0; i < allLanguage.Count; i++)
            {
                var lan = allLanguage[i];
                if (LocalizationManager.CurrentLanguage == lan)
                {
                    allToggle[i].isOn = true;
                    // If the current language is not in the list, no toggle is switched on.
                    return;
                }
            }
        }
    }
}
