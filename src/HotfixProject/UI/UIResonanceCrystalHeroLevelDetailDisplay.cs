/*
 * Shows one hero's avatar, default skin name and level, or a lock message when that hero is not
 * yet unlocked. The UI is bound in OnAwake, and RefreshUI reads the save data each time it is
 * given a hero index.
 */
using System;
using System.Collections.Generic;
using GameLogic;
using ILRuntimeMain;
using QuaviNor;
using QuaviNor.Table;
using QuaviNor.UI;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using HotfixProject.Component;

namespace HotfixProject.UI
{
    internal class UIResonanceCrystalHeroLevelDetailDisplay : ComponentBase
    {
        #region Fields

        private Image heroIcon;
        private TextMeshProUGUI heroLevelText;
        private TextMeshProUGUI heroNameText;

        private int heroIndex;

        #endregion

        #region Methods

        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = this.OnAwake;
            owner.StartCallback = this.OnStart;
        }

        /// <summary>
        /// OnAwake
        /// </summary>
        protected void OnAwake()
        {
            // Binding here rather than in OnStart lets RefreshUI run as soon as the object has
            // awakened.
            BindUI();
        }

        /// <summary>
        /// OnStart
        /// </summary>
        protected void OnStart()
        {
            
        }

        private void BindUI()
        {
            heroIcon = Owner.AssetReference.GetImage("HeroIcon");
            heroLevelText = Owner.AssetReference.GetTMP("HeroLevelText");
            heroNameText = Owner.AssetReference.GetTMP("HeroNameText");
        }

        /// <summary>
        /// Both branches set the avatar from heroDownAvatars and the name. Only heroes listed in
        /// unlockHeroIndex show their level through the localized format; the others show the lock
        /// string. heroIndex must be a valid index into heroDownAvatars.
        /// </summary>
        public void RefreshUI(int heroIndex)
        {
            this.heroIndex = heroIndex;

            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            if(saveData.unlockHeroIndex.Contains(heroIndex))
            {
                heroIcon.sprite = HallConfigData.Instance.heroDownAvatars[heroIndex];
                heroNameText.text = GetHeroName(heroIndex);
                heroLevelText.text = string.Format(LocalizationManager.GetTranslation("Resonance_Crystal_Hero_Level"), saveData.heroLevel[heroIndex].level);
            }
            else
            {
                heroIcon.sprite = HallConfigData.Instance.heroDownAvatars[heroIndex];
                heroNameText.text = GetHeroName(heroIndex);
                heroLevelText.text = LocalizationManager.GetTranslation("Resonance_Crystal_Hero_Lock");
            }
        }

        /// <summary>
        /// Returns the name of the hero's skin marked IsDefault in GameConfig.HeroSkins. It returns
        /// an empty string when the hero has no skin list or no default skin.
        /// </summary>
        private string GetHeroName(int heroIndex)
        {
            List<HeroSkin> heroSkins;
            GameConfig.HeroSkins.TryGetValue(heroIndex, out heroSkins);
            if (heroSkins == null)
                return "";
            HeroSkin hero = heroSkins.Find(x => x.IsDefault);
            if (hero == null)
                return "";
            return hero.Name;
        }

        #endregion
    }
}
