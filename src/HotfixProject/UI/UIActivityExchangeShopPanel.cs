/*
 * Shop panel that fills up to ten category widgets, named category_0 upward in the asset
 * reference, from the player's shop data. Each show or refresh stops the categories' countdowns
 * and then redraws them. Categories without shop data are hidden; the others receive their data
 * and report their next reset time. A once-a-second update compares the earliest reset time with
 * server time and redraws when that time has passed.
 */
using System;
using System.Collections.Generic;
using QuaviNor;
using QuaviNor.General;
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using ILRuntimeMain;
using purchase;
using UniRx;
using UnityEngine;
using XLuaAPI;

namespace HotfixProject.UI
{
    public class UIActivityExchangeShopPanel : PanelBase
    {
        private List<PortraitUIMobileShopCategory> categories;
        private const int MaxCategoryCount = 10;
        private long nextRefreshTime = 0;
        float timer = 1;
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.UpdateCallback = OnUpdate;
            Owner.AwakeCallback = OnAwake;
        }
        protected void OnAwake()
        {
            categories = new List<PortraitUIMobileShopCategory>();
            // Stops at the first missing index, so a gap in the numbering drops every later
            // category.
            for (int i = 0; i < MaxCategoryCount; i++)
            {
                GameObject cateObj = Owner.AssetReference.GetGameObj(string.Format("category_{0}", i));
                if (cateObj != null)
                {
                    PortraitUIMobileShopCategory cate = cateObj.GetComponent<PortraitUIMobileShopCategory>();
                    categories.Add(cate);
                }
                else
                {
                    break;
                }
            }
        }
        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            StopAllTimeCountDown();
            RefreshUI();
        }

        protected override void OnWindowRefresh()
        {
            base.OnWindowRefresh();
            StopAllTimeCountDown();
            RefreshUI();
        }

        protected override void OnWindowHide()
        {
            base.OnWindowHide();
            StopAllTimeCountDown();
        }

        void RefreshUI()
        {
            PlayerSaveData playInfo = ILRuntimeUtil.GetSaveData();
            var shopInfos = playInfo.shopInfos;
            // Cleared so that only reset times from this pass count.
            nextRefreshTime = 0;

            for (int i = 0; i < categories.Count; i++)
            {
                PortraitUIMobileShopCategory category = categories[i];
                // Unity's bool conversion skips destroyed or missing components.
                if (category && !shopInfos.ContainsKey(category.categoryId))
                {
                    category.gameObject.SetActive(false);
                }

                if (category && (shopInfos.TryGetValue(category.categoryId, out var info)))
                {
                    category.RefreshCategoty(info);
                    UpdateNextRefreshTime(info.nextResetTime);
                }
            }
        }

        public void OnUpdate(float derta)
        {
            // Starts at 1, so the first check comes about one second after updates begin.
            timer -= derta;
            if (timer <= 0)
            {
                timer = 1;
                CheckRefresh();
            }
        }

        public void CheckRefresh()
        {
            // A value of 0 means no reset time is stored, so there is nothing to wait for.
            if (nextRefreshTime <= 0) return;

            var time = nextRefreshTime.ServerUTCTimeToLocalTime();
            var span = time - ServerTimeManager.Instance.CurrentServerTime;

            if (span.TotalSeconds < 0)
            {
                // RefreshUI recomputes nextRefreshTime; if the shop data still holds a past time,
                // this repeats every second.
                RefreshUI();
            }
        }
        
        public void UpdateNextRefreshTime(long next)
        {
            // Keeps the earliest positive time, but takes any value while nothing positive is
            // stored. Starting at 0, the values 500, 300 and 800 leave 300; a first value of 0
            // leaves it at 0, and the next positive one replaces it.
            if ((next > 0 && next < nextRefreshTime) || (nextRefreshTime <= 0))
            {
                nextRefreshTime = next;
            }
        }

        public void StopAllTimeCountDown()
        {
            for (int i = 0; i < categories.Count; i++)
            {
                PortraitUIMobileShopCategory category = categories[i];
                category.StopTimeCountDown();
            }
        }
        
        public static int GetRedDotNum() => 1;
        public static IObservable<Unit> GetNotification()
        {
            return null;
        }
    }
}
