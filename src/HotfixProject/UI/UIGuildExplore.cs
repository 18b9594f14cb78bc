/*
 * Drives the club exploration panel. It reads the club's level and experience from cached club
 * data, shows how many explorations remain today and what the next one costs, and starts or
 * finishes an exploration through network requests. The shared clubInfo object holds
 * todayExploreCount, exploreState and nextExploreTime. Every button handler, the per-frame
 * countdown and the club-data message update it and then rerun the same refresh chain: buttons,
 * animation and audio, counter, and description. OnWindowShow must bind clubInfo and curTimeStamp
 * before any refresh runs, because each refresh step reads them.
 */
namespace HotfixProject.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using ILRuntimeMain;
    using Table;
    using UnityEngine.UI;
    using TMPro;
    using UniRx;
    using purchase;
    using QuaviNor;
    using QuaviNor.UI;
    using GameLogic;
    using GameManager = GameLogic.GameManager;
    using pbs;
    public class UIGuildExplore : PanelBase
    {
        private GameObject lvSilder;
        private GameObject Anima;
        private GameObject DiaRoot;
        private GameObject freeExp;
        private GameObject noFreeExp;
        private TextMeshProUGUI Count;
        private TextMeshProUGUI Level;
        private TextMeshProUGUI Exp;
        private TextMeshProUGUI ExploreDesc;
        private TextMeshProUGUI LevelDesc;
        private TextMeshProUGUI TimeCount;
        private TextMeshProUGUI DimondCount;
        private TextMeshProUGUI toDayExp;
        private TextMeshProUGUI ExpMax;
        private Button btnFree;
        private Button btnExplore;
        private Button btnExploring;
        private Button btnFinish;
        private Button btnDisable;
        private Image priceIcon;
        private Slider expSlider;
        private ClubInfo clubInfo;
        /// <summary>
        /// Local time that nextExploreTime converts to. Every remaining-seconds value in this class
        /// is this minus the current server time, so a positive difference means an exploration is
        /// still running.
        /// </summary>
        private DateTime curTimeStamp;
        private Animator animator;
        /// <summary>
        /// Daily exploration cap used by every visibility and counter check. It starts at 3 and is
        /// only ever raised, by UpdateClubInfo, to the current level's MemberSignInDayMax.
        /// </summary>
        private int iExploreMax = 3;

        /// <summary>
        /// Rows of the level table at which the sign-in cap first rises; FormatDescInfo fills it
        /// and getLevelDesc searches it.
        /// </summary>
        private List<ClubLevelInfo> cacheTable;
        /// <summary>
        /// True only while an exploration is counting down. UpdateBtnGroups recomputes it on each
        /// refresh, and OnUpdate clears it when the countdown ends.
        /// </summary>
        private bool bStartUpdate = false;
        /// <summary>
        /// Seconds accumulated toward the next countdown tick. Because it starts equal to FreqTime,
        /// the first tick after loading fires on the first update.
        /// </summary>
        private float StartTime = 1f;
        private float FreqTime = 1f;

        /// <summary>
        /// preAudio carries the idle and completion sounds and proAudio the in-progress sound.
        /// Replacing either one, or hiding the panel, stops the previous instance first.
        /// </summary>
        private FMOD.Studio.EventInstance preAudio;
        private FMOD.Studio.EventInstance proAudio;

        private string clipPre = "Ani_Guild_Explore_Pre";
        private string clipProcess = "Ani_Guild_Explore_Process";
        private string clipFinish = "Ani_Guild_Explore_Complete";

        /// <summary>
        /// PlayerPrefs key under which the last chosen description index is stored.
        /// </summary>
        private string exploreKey = "GuildExplore";

        /// <summary>
        /// Registers the awake and per-frame callbacks with the owning component, so the component
        /// drives OnAwake and OnUpdate.
        /// </summary>
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            Owner.AwakeCallback = OnAwake;
            Owner.UpdateCallback = OnUpdate;
        }
        /// <summary>
        /// Widget lookup must run before anything else touches the fields. The listener makes later
        /// club-data broadcasts refresh the panel.
        /// </summary>
        protected void OnAwake()
        {
            WidgetInit();
            FormatDescInfo();

            ILRuntimeMessager.AddListener(UIMSG.UpdateClubData.ToString(), OnUpdateClubData);

        }
        /// <summary>
        /// Keeps each row whose MemberSignInDayMax is higher than every earlier row, in table
        /// order. Example: caps 3, 3, 4, 4, 5 keep the first 3-row, the first 4-row and the 5-row,
        /// so each kept row is the first level listed that reaches a new cap.
        /// </summary>
        private void FormatDescInfo()
        {
            List<ClubLevelInfo> table = ClubLevelInfoManager.Instance.GetAllItem();
            cacheTable = new List<ClubLevelInfo>();

            int max = 0;
            for (int i = table.Count, j = 0; j < i; ++j)
            {
                if (max < table[j].MemberSignInDayMax)
                {
                    max = table[j].MemberSignInDayMax;
                    cacheTable.Add(table[j]);
                }
            }
        }
        /// <summary>
        /// Finds the first cached row whose cap exceeds the current cap and formats its level
        /// together with the extra count. Example: cap 3 and cached caps 3, 4, 5 give the 4-row
        /// with add 1. Returns an empty string when no level offers a higher cap.
        /// </summary>
        private string getLevelDesc()
        {
            for (int i = 0, max = cacheTable.Count; i < max; ++i)
            {
                if (iExploreMax < cacheTable[i].MemberSignInDayMax)
                {
                    int level = cacheTable[i].ClubLevel;
                    int add = cacheTable[i].MemberSignInDayMax - iExploreMax;
                    return Util.GetI2TranslationExt("ClubExplore_NextCountAdd", level, add);
                }
            }
            return "";
        }

        /// <summary>
        /// The rest of the panel is refreshed only when UpdateClubInfo reports that the daily cap
        /// was raised. Otherwise only level, experience and today's experience are rewritten.
        /// </summary>
        private void OnUpdateClubData(Dictionary<string, object> obj)
        {
            if (UpdateClubInfo())
            {
                UpdateBtnGroups();
                UpdateAnimAndAudio();
                UpdateCounter();
                UpdateExploreDesc();
            }
        }
        // Ani_Guild_Explore_Pre-》Ani_Guild_Explore_Process-》Ani_Guild_Explore_Complete
        private void WidgetInit()
        {

            lvSilder = Owner.AssetReference.GetGameObj("lvSilder");
            expSlider = lvSilder.GetComponent<Slider>();
            DiaRoot = Owner.AssetReference.GetGameObj("DiaRoot");
            freeExp = Owner.AssetReference.GetGameObj("freeExp");
            noFreeExp = Owner.AssetReference.GetGameObj("noFreeExp");
            Anima = Owner.AssetReference.GetGameObj("Anima");
            animator = Anima.GetComponent<Animator>();

            Count = Owner.AssetReference.GetTMP("Count");
            Level = Owner.AssetReference.GetTMP("Level");
            LevelDesc = Owner.AssetReference.GetTMP("LevelDesc");
            DimondCount = Owner.AssetReference.GetTMP("DimondCount");

            Exp = Owner.AssetReference.GetTMP("Exp");
            ExploreDesc = Owner.AssetReference.GetTMP("ExploreDesc");
            TimeCount = Owner.AssetReference.GetTMP("TimeCount");
            toDayExp = Owner.AssetReference.GetTMP("toDayExp");
            ExpMax = Owner.AssetReference.GetTMP("ExpMax");

            btnFree = Owner.AssetReference.GetButton("btnFree");
            btnExplore = Owner.AssetReference.GetButton("btnExplore");
            btnExploring = Owner.AssetReference.GetButton("btnExploring");
            btnFinish = Owner.AssetReference.GetButton("btnFinish");
            btnDisable = Owner.AssetReference.GetButton("btnDisable");

            // Stays hidden until UpdateBtnGroups shows it once the day's cap is used up.
            btnDisable.gameObject.SetActive(false);

            // Only these three buttons get click handlers; the exploring and disable buttons act
            // purely as state displays.
            btnFree.onClick.AddListener(OnClickBtnFree);
            btnExplore.onClick.AddListener(OnClickBtnExplore);
            btnFinish.onClick.AddListener(OnClickBtnFinish);

            priceIcon = Owner.AssetReference.GetImage("priceIcon");
        }
        /// <summary>
        /// Returns false without playing when the clip name is empty or layer 0 is already in that
        /// state, so repeated refreshes do not restart a running clip. Otherwise plays the clip
        /// from normalized time 0 and returns true.
        /// </summary>
        private bool PlayAnimation(string clip)
        {

            if (string.IsNullOrEmpty(clip))
            {
                ILLog.Error($"Explore Clip is null, Clip = {clip}");
                return false;
            }
            if (animator.GetCurrentAnimatorStateInfo(0).IsName(clip))
                return false;
            ILLog.Info($"Explore Clip = {clip}");
            int clipHash = Animator.StringToHash(clip);
            animator.Play(clipHash, 0, 0f);

            return true;
        }
        private void ShowEffect(GetItemInfo getItemInfo)
        {
            GameManager.Instance.savedData.SaveGetItems(getItemInfo, true, true); // 存储道具
        }
        /// <summary>
        /// Claims a finished exploration. On success it copies the new next time and state into
        /// clubInfo, stores the rewards and reruns the refresh chain; on error it shows the
        /// server's hint.
        /// </summary>
        private void OnClickBtnFinish()
        {
            HotfixNetWorkManager.FinishExploreAsync(new PlayerRequestFinishExplore(), (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    clubInfo.nextExploreTime = reply.nextExploreTime;
                    clubInfo.exploreState = reply.exploreState;
                    ShowEffect(reply.getItems);
                    UpdateBtnGroups();
                    UpdateAnimAndAudio();
                    UpdateCounter();
                    UpdateExploreDesc();
                }
                else
                {
                    UIManager.Instance.commonHint.ShowErrorHint(header.Error);
                    ILLog.Error(header.Error);
                }
                // Requests fresh club data whether the finish call succeeded or failed.
                ClubManager.UpdateMyClubData(null, true);
            });
        }
        private void OnClickBtnExplore()
        {
            // The paid button covers counts from 1 up to the cap. Count 0 belongs to the free
            // button, so both out-of-range cases are refused without sending a request.
            if (clubInfo.todayExploreCount == 0 || clubInfo.todayExploreCount > iExploreMax)
            {
                ILLog.Warning("Explore todayExploreCount is error ,todayExploreCount = " + clubInfo.todayExploreCount);
                return;
            }
            HotfixNetWorkManager.StartExploreAsync(new PlayerRequestStartExplore(), (header, reply) =>
               {
                   if (header.Errno == 0)
                   {
                       clubInfo.todayExploreCount = reply.todayExploreCount;
                       clubInfo.nextExploreTime = reply.nextExploreTime;
                       clubInfo.exploreState = reply.exploreState;
                       PlayerSaveData savedData = GameManager.Instance.savedData;
                       savedData.SaveGetItems(reply.getItems);
                       // Starts the countdown at once, before UpdateBtnGroups recomputes the flag
                       // from the new state.
                       bStartUpdate = true;
                       curTimeStamp = reply.nextExploreTime.ServerUTCTimeToLocalTime();
                       // Whole seconds until the exploration ends. Filling the label here avoids a
                       // blank countdown until the first OnUpdate tick.
                       long dis = (long)((curTimeStamp - ServerTimeManager.Instance.CurrentServerTime).TotalSeconds);
                       if (Count != null && dis > 0)
                       {
                           TimeSpan timeSpan = System.TimeSpan.FromSeconds(dis);
                           TimeCount.text = timeSpan.ToGameCountDown();
                       }
                       UpdateBtnGroups();
                       UpdateAnimAndAudio();
                       UpdateCounter();
                       UpdateExploreDesc(true);
                   }
                   else
                   {
                       ILLog.Error(header.Error);
                   }
               });
        }
        private void OnClickBtnFree()
        {
            // Only the first exploration of the day is free, so any nonzero count is refused.
            if (clubInfo.todayExploreCount != 0)
            {
                ILLog.Warning(" free todayExploreCount is error ,todayExploreCount = " + clubInfo.todayExploreCount);
                return;
            }
            HotfixNetWorkManager.StartExploreAsync(new PlayerRequestStartExplore(), (header, reply) =>
               {
                   if (header.Errno == 0)
                   {
                       clubInfo.todayExploreCount = reply.todayExploreCount;
                       clubInfo.nextExploreTime = reply.nextExploreTime;
                       clubInfo.exploreState = reply.exploreState;
                       PlayerSaveData savedData = GameManager.Instance.savedData;
                       savedData.SaveGetItems(reply.getItems);

                       // Unlike the paid path, this leaves the countdown flag and label to
                       // UpdateBtnGroups and OnUpdate.
                       curTimeStamp = reply.nextExploreTime.ServerUTCTimeToLocalTime();
                       UpdateBtnGroups();
                       UpdateAnimAndAudio();
                       UpdateCounter();
                       UpdateExploreDesc(true);
                   }
                   else
                   {
                       ILLog.Error(header.Error);
                   }

               });
        }
        private void ResetToDefault()
        {

        }
        /// <summary>
        /// Accumulates frame time and ticks once per FreqTime seconds while a countdown runs. Each
        /// tick rewrites the label. When the remaining time reaches zero or below, it stops ticking
        /// and reruns the refresh chain, which switches the panel to the finish state.
        /// </summary>
        private void OnUpdate(float delta)
        {
            if (!bStartUpdate) return;
            StartTime += delta;
            if (StartTime >= FreqTime)
            {
                StartTime = 0f;
                long dis = (long)((curTimeStamp - ServerTimeManager.Instance.CurrentServerTime).TotalSeconds);
                if (Count != null && dis > 0)
                {
                    TimeSpan timeSpan = System.TimeSpan.FromSeconds(dis);
                    TimeCount.text = timeSpan.ToGameCountDown();
                }
                if (dis <= 0)
                {
                    bStartUpdate = false;
                    UpdateBtnGroups();
                    UpdateAnimAndAudio();
                    UpdateCounter();
                    UpdateExploreDesc();
                }
            }
        }

        /// <summary>
        /// Picks the animation and sound from the state and the remaining time. Idle state with a
        /// count within the cap plays the pre clip; state 1 with time left plays the process clip;
        /// state 1 with time up plays the complete clip; idle with a count above the cap plays
        /// nothing. Each branch stops the instance it replaces and also stops the other field.
        /// </summary>
        private void UpdateAnimAndAudio()
        {
            PlayFmodSoundParam pre;
            if (clubInfo.todayExploreCount <= iExploreMax && clubInfo.exploreState == 0)
            {
                if (PlayAnimation(clipPre))
                {
                }
                Owner.AssetReference.TryGetAudioEvent("PreAudio", out pre);
                if (preAudio.isValid())
                {
                    preAudio.DetachAndStopAudio();
                }
                preAudio = FmodPlayer.PlayEvent(Vector3.zero, pre);
                if (proAudio.isValid())
                    proAudio.DetachAndStopAudio();
            }
            long dis = (long)((curTimeStamp - ServerTimeManager.Instance.CurrentServerTime).TotalSeconds);
            PlayFmodSoundParam pro;    // 中阶探险 俱乐部探险状态和开始时间都有效 并且进度未完成
            if (clubInfo.exploreState == 1 && dis > 0)
            {
                if (PlayAnimation(clipProcess))
                {
                }
                Owner.AssetReference.TryGetAudioEvent("ProAudio", out pro);
                if (proAudio.isValid())
                {
                    proAudio.DetachAndStopAudio();
                }
                proAudio = FmodPlayer.PlayEvent(Vector3.zero, pro);

                if (preAudio.isValid())
                    preAudio.DetachAndStopAudio();
            }
            PlayFmodSoundParam finish;    // 俱乐部探险状态已开始，并且已完成进度 - 自动探险结束过渡动画态
            if (clubInfo.exploreState == 1 && dis <= 0)
            {
                if (PlayAnimation(clipFinish))
                {
                }
                // The result goes into preAudio, so the next pre branch or a hide stops it.
                Owner.AssetReference.TryGetAudioEvent("PreAudio", out finish); // 内容暂同pre
                if (preAudio.isValid())
                {
                    preAudio.DetachAndStopAudio();
                }
                preAudio = FmodPlayer.PlayEvent(Vector3.zero, finish);
                if (proAudio.isValid())
                    proAudio.DetachAndStopAudio();
            }

        }
        /// <summary>
        /// For idle state: count 0 shows free, 1 to cap minus 1 shows explore, and cap or more
        /// shows disable. In state 1, positive remaining time shows exploring, otherwise finish.
        /// Example with cap 3: count 2 idle shows explore, and count 3 idle shows disable.
        /// </summary>
        private void UpdateBtnGroups()
        {
            btnFree.gameObject.SetActive(clubInfo.todayExploreCount == 0 && clubInfo.exploreState == 0);
            btnExplore.gameObject.SetActive(clubInfo.todayExploreCount < iExploreMax
                                              && clubInfo.todayExploreCount > 0
                                              && clubInfo.exploreState == 0);
            long dis = (long)((curTimeStamp - ServerTimeManager.Instance.CurrentServerTime).TotalSeconds);
            bool active = clubInfo.exploreState == 1 && dis > 0;
            // The countdown runs only while the exploring button is visible.
            bStartUpdate = active;
            btnExploring.gameObject.SetActive(active);
            btnFinish.gameObject.SetActive(clubInfo.exploreState == 1 && dis <= 0);
            btnDisable.gameObject.SetActive(clubInfo.todayExploreCount >= iExploreMax
                                                            && clubInfo.exploreState == 0);
        }
        /// <summary>
        /// While exploring, picks a random description index from the row for today's count and
        /// saves it. Otherwise, or when that row has no keys, it shows the default text.
        /// </summary>
        private void UpdateExploreDesc(bool change = false)
        {
            long dis = (long)((curTimeStamp - ServerTimeManager.Instance.CurrentServerTime).TotalSeconds);
            if (clubInfo.exploreState == 1 && dis > 0)
            {
                ClubExplore clubExplore = ClubExploreManager.Instance.GetItem(clubInfo.todayExploreCount);
                int count = clubExplore.ExploreDescKey.Count;
                int index = 0;

                // Integer Random.Range excludes the upper bound, so the index is below count
                // whenever count is positive. With count 0 it returns 0, which the next check
                // routes to the default text.
                index = UnityEngine.Random.Range(0, count); // 包前不包后
                PlayerPrefs.SetInt(exploreKey, index);
                if (index >= count)
                    ExploreDesc.text = Util.GetI2Translation("guild_explore_desc");
                else
                    ExploreDesc.text = clubExplore.ExploreDesc(index);
            }
            else
            {
                ExploreDesc.text = Util.GetI2Translation("guild_explore_desc");
            }
        }
        /// <summary>
        /// A positive price shows the diamond root and the paid marker; zero or less shows the free
        /// marker.
        /// </summary>
        private void UpdateExploreFreeMode(Price priceItem) // ClubExplore.Price 钻石价格
        {
            bool active = priceItem.Num > 0;
            DiaRoot.SetActive(active);
            freeExp.SetActive(!active);
            noFreeExp.SetActive(active);
            if (priceItem.Num > 0)
            {
                DimondCount.text = Util.FormatClrExt(priceItem.Num, priceItem);
            }
        }
        /// <summary>
        /// With the cap reached, shows 0 remaining. Otherwise it looks up the price row keyed by
        /// today's count, which is the price of the next exploration, and shows cap minus count.
        /// Example: cap 3 and count 1 show 2 remaining and row 1's price.
        /// </summary>
        private void UpdateCounter()
        {
            if (clubInfo.todayExploreCount >= iExploreMax)
            {
                int remain = iExploreMax - clubInfo.todayExploreCount;
                Count.text = Util.GetI2TranslationExt("ClubExplore_RemainCount", remain < 0 ? 0 : remain, iExploreMax);
            }
            else
            {
                ClubExplore clubExplore = ClubExploreManager.Instance.GetItem(clubInfo.todayExploreCount);
                int priceID = clubExplore.ExplorePriceID;
                Price priceItem = PriceManager.Instance.GetItem(priceID);

                UpdateExploreFreeMode(priceItem);

                priceIcon.sprite = MethodExtension.GetIcon(priceItem);

                int rawRemain = iExploreMax - clubInfo.todayExploreCount;
                Count.text = Util.GetI2TranslationExt("ClubExplore_RemainCount", rawRemain < 0 ? 0 : rawRemain, iExploreMax);
            }

        }
        /// <summary>
        /// Fills level, progress bar, experience and today's experience from the cached club
        /// metadata, then raises iExploreMax to the level's cap. Returns true only when the cap
        /// rose; returns false when there is no club.
        /// </summary>
        private bool UpdateClubInfo()
        {
            if (!ClubManager.HasMyClubInfo()) return false;

            ClubData club = ClubManager.GetCacheClubInfo();
            int lv = (int)Util.GetMetaData(club.Meta, "level").VInt64;
            Level.text = lv.ToString();
            int exp = (int)Util.GetMetaData(club.Meta, "exp").VInt64;
            ClubLevelInfo item = ClubLevelInfoManager.Instance.GetItem(lv);
            // Progress fraction: 150 exp with 200 needed gives 0.75. The table's row count is
            // treated as the top level.
            float value = (float)exp / (float)item.LevelUpExp;
            expSlider.value = value;
            int max = ClubLevelInfoManager.Instance.GetAllItem().Count;

            if (max == item.ClubLevel && value >= 1) // 满级情况
            {
                Exp.gameObject.SetActive(false);
                ExpMax.gameObject.SetActive(true);
            }
            else
            {
                if (!Exp.gameObject.activeInHierarchy)
                    Exp.gameObject.SetActive(true);
                if (ExpMax.gameObject.activeInHierarchy)
                    ExpMax.gameObject.SetActive(false);
                Exp.text = $"{exp}/{item.LevelUpExp}";
            }


            LevelDesc.text = getLevelDesc();


            long todayExp = 0;
            long lastExploreTime = Util.GetMetaData(club.Meta, "lastExploreTime").VInt64;
            // Today's experience counts only when the last exploration falls on the same UTC
            // calendar day as now; otherwise it shows 0.
            DateTime currentDay = ServerTimeManager.Instance.CurrentServerTime.ToUniversalTime();

            DateTime targetDay = lastExploreTime.ServerUTCTimeMillsToLocalTime().ToUniversalTime();
            if (currentDay.Year == targetDay.Year
                && currentDay.Month == targetDay.Month
                && currentDay.Day == targetDay.Day)
            {
                todayExp = Util.GetMetaData(club.Meta, "signInExpDay").VInt64; // 当天有探险 就会得到signInExpDay
            }

            ILLog.Info($"Explore currentDay.Day = {currentDay.Day}");
            ILLog.Info($"Explore targetDay.Day = {targetDay.Day}");
            ILLog.Info($"Explore toDExp = {todayExp}");

            toDayExp.text = Util.GetI2TranslationExt("guild_todayexp", todayExp, item.SignInExpDayMax);
            // The cap only grows, so a level with a lower cap never shrinks it.
            if (iExploreMax < item.MemberSignInDayMax)
            {
                iExploreMax = item.MemberSignInDayMax;
                LevelDesc.text = getLevelDesc();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Binds clubInfo to the saved data's object and converts its next time before anything
        /// reads curTimeStamp. The refresh waits for the club-data request and runs only on
        /// success.
        /// </summary>
        protected override void OnWindowShow()
        {
            RedDotManager.MarkNodeClicked(HotfixManager.Path_Club_Explore);
            PlayerSaveData _saveData = GameManager.Instance.savedData;
            clubInfo = _saveData.clubInfo;

            curTimeStamp = clubInfo.nextExploreTime.ServerUTCTimeToLocalTime();

            ClubManager.UpdateMyClubData((flag) =>
            {
                if (flag)
                {
                    UpdateClubInfo();
                    UpdateBtnGroups();
                    UpdateAnimAndAudio();
                    UpdateCounter();
                    UpdateExploreDesc();
                }
            });
        }
        /// <summary>
        /// Writes clubInfo back to the saved data and stops both sounds so none outlive the panel.
        /// </summary>
        protected override void OnWindowHide()
        {
            PlayerSaveData _saveData = GameManager.Instance.savedData;
            _saveData.clubInfo = clubInfo;
            base.OnWindowHide();
            if (preAudio.isValid())
                preAudio.DetachAndStopAudio(); // 当关闭时  需要将正在播放的音效关闭
            if (proAudio.isValid())
                proAudio.DetachAndStopAudio();
        }

        /// <summary>
        /// Shared across instances: bHttpReq marks that a club-data request has completed since the
        /// last computation, and preRet caches the last answer.
        /// </summary>
        public static bool bHttpReq = false;
        public static int preRet = 0;

        /// <summary>
        /// Alternates between calls. Without a completed request, it starts one and returns the
        /// cached answer; once the callback sets the flag, the next call clears it and computes
        /// afresh. The answer is 1 when a free exploration is open or a finished one is waiting to
        /// be claimed, and 0 otherwise.
        /// </summary>
        public static int GetRedDotNum()
        {
            if (!bHttpReq)
            {
                ClubManager.UpdateMyClubData((flag) =>
                {
                    bHttpReq = true;
                });
                return preRet;
            }
            else
            {
                bHttpReq = false;
                bool hasClub = ClubManager.HasMyClubInfo();
                if (hasClub)
                {
                    var savedata = GameManager.Instance.savedData;
                    var tmpClubInfo = savedata.clubInfo;
                    // 判断是否能探险
                    // 1 免费探险点击
                    bool free = tmpClubInfo.todayExploreCount == 0 && tmpClubInfo.exploreState == 0;
                    if (free)
                    {
                        preRet = 1;
                        return preRet;
                    }
                    // 2 立即结束探险
                    long dis = (long)((tmpClubInfo.nextExploreTime.ServerUTCTimeToLocalTime() - ServerTimeManager.Instance.CurrentServerTime).TotalSeconds);
                    bool end = tmpClubInfo.exploreState == 1 && dis <= 0;
                    if (end)
                    {
                        preRet = 1;
                        return preRet;
                    }
                }
                preRet = 0;
                return preRet;
            }
        }

        public static IObservable<Unit> GetNotification()
        {
            // Emits a Unit once every 3 seconds.
            return Observable.Interval(TimeSpan.FromSeconds(3)).AsUnitObservable();
        }
    }
}
