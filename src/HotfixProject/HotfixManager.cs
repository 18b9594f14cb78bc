/*
 * Connects the host side to hot-fix code: Init points the ILRuntime component hooks at
 * ComponentManager and the flying-item delegates at FlyingItemManager, DeInit detaches the
 * component hooks and clears ComponentManager, and AddRedDotNode registers dot-separated red-dot
 * paths with their count and notification callbacks.
 */
using QuaviNor.UI;
using UniRx;
using UnityEngine;
using ILRuntimeMain;
using HotfixProject.UI;
using FancyScrollView;
using HotfixProject.Component;
using System.Security.Cryptography;
using QuaviNor.Table;

namespace HotfixProject
{
    public class HotfixManager
    {
        public static string RedDot_Path_GrowFund = "root.shop.growfund"; // 勇者的创业基金
        public static string RedDot_Path_GrowFundAdventure = "root.shop.growfundadventure"; // 无尽副本通关奖励
        public static string RedDot_Path_Activity_Exchange_RedHeart = "root.activity.exchange.redheart";// 特殊兑换活动-种子红心
        public static string Path_Root_Bag_Material_Mushroom = "root.bag.material.mushroom";//背包-道具--蘑菇
        public static string Path_Club = "root.spacestation.club";
        /// <summary>
        /// Child paths extend their parent by one dot-separated segment, so
        /// "root.spacestation.club.explore" sits under Path_Club.
        /// </summary>
        public static string Path_Club_Explore = "root.spacestation.club.explore";
        public static string Path_Club_Manage = "root.spacestation.club.manage";
        public static string Path_Club_Apply = "root.spacestation.club.apply";
        public static void Init()
        {
            ILRuntimeComponent.onComponentCreate = ComponentManager.OnComponentCreate;
            ILRuntimeComponent.onComponentDestroy = ComponentManager.OnComponentDestroy;

            // Each lambda reads FlyingItemManager.instance only when it runs, not when Init runs,
            // so the instance need only exist by the time an item flies.
            PortraitUIMobileFlyingItemManager.FlyActiveV2 = (count, target, start) =>
            {
                FlyingItemManager.instance.FlyActive(count, target, start);
            };

            PortraitUIMobileFlyingItemManager.FlyExpV2 = (count, target, start) =>
            {
                FlyingItemManager.instance.FlyExp(count, target, start);
            };

            PortraitUIMobileFlyingItemManager.FlyItem = (item, count, start, onAfterInstantiate) =>
            {
                FlyingItemManager.instance.FlyItemV2(item, count, start, onAfterInstantiate);
            };

            ILRuntimeComponent.getILComponent = ComponentManager.OnGetILComponent;
        }
        /// <summary>
        /// Only the three ILRuntimeComponent hooks are set to null here; the
        /// PortraitUIMobileFlyingItemManager delegates stay assigned after DeInit.
        /// </summary>
        public static void DeInit()
        {
            ILRuntimeComponent.onComponentCreate = null;
            ILRuntimeComponent.onComponentDestroy = null;
            ILRuntimeComponent.getILComponent = null;
            ComponentManager.Clear();
        }

        //热点
        public static void AddRedDotNode()
        {
            //公会 与 底部加速页
            RedDotManager.AddNodeByPath(Path_Club);
            RedDotManager.AddNodeByPath(Path_Club_Explore, UIGuildExplore.GetRedDotNum, UIGuildExplore.GetNotification);
            RedDotManager.AddNodeByPath(Path_Club_Manage, UIGuildManage.GetRedDotNum, UIGuildManage.GetNotification);
            // The apply node reuses the UIGuildManage callbacks rather than separate
            // apply-specific ones.
            RedDotManager.AddNodeByPath(Path_Club_Apply, UIGuildManage.GetRedDotNum, UIGuildManage.GetNotification);

            //勇者的创业基金
            RedDotManager.AddNodeByPath(RedDot_Path_GrowFund, UIGrowFundPanel.GetRedDotNum, UIGrowFundPanel.GetNotification);
            // Both grow-fund paths are given the same UIGrowFundPanel callbacks.
            RedDotManager.AddNodeByPath(RedDot_Path_GrowFundAdventure, UIGrowFundPanel.GetRedDotNum, UIGrowFundPanel.GetNotification);

            //特殊兑换活动-种子红心
            RedDotManager.AddNodeByPath(RedDot_Path_Activity_Exchange_RedHeart, UIActivityExchangePanel.GetRedDotNum, UIActivityExchangePanel.GetNotification);
            // The mushroom node pairs a mushroom-specific count with the bag's general
            // notification callback.
            RedDotManager.AddNodeByPath(Path_Root_Bag_Material_Mushroom, PortrailUIMobileBag.GetMushroomRedDotNum, PortrailUIMobileBag.GetNotification);   
        }
    }

}
