/*
 * Fills the race loading screen from static game state, then waits for the player to continue.
 * Start picks one of three layouts. Normal award-rank races get a title, track text and an
 * opponent list. Award-rank races that are not normal hide most of the info. Regular levels show
 * either an exam badge panel or the reward table. Callers report progress through
 * RefreshProgress(int), then pass a continue handler to RefreshProgress(delegate). That overload
 * puts the handler on the container and either calls it at once or arms a three-second countdown,
 * which Update runs down before calling it.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public class LoadingView : AbstractView
{
    /// <summary>
    /// Prefix joined with the current car's class type name to form the class icon sprite name; a
    /// class named "A" gives "IconA".
    /// </summary>
    private static readonly String STR_ICON_RANK = "Icon";

    public UILabel labelTip;
    public UILabel labelLoading;

    public UILabel labelProgress;

    public AudioClip soundLoading;

    public GameObject container;

    public UIEventListener.VoidDelegate delClickToContinue;

    public UILabel labelTitle;

    public UILabel labelRule;

    public UILabel labelTrack;

    public UISprite imgCarClass;

    public UILabel labelCarNameHint;

    public UILabel labelCarName;

    public UISprite imgTrack;

    public GameObject panelRegular;

    public UILabel panelInfoLabelTitle;

    public UILabel panelInfoLabelRankHint;

    public UILabel panelInfoLabelStarHint;

    public UILabel panelInfoLabelCoinBenefitHint;

    public UILabel panelInfoLabelSkillPointBenefitHint;

    public GameObject panelStand1;

    public UILabel panelInfoLabelStand1;

    public UISprite panelInfoImgStand1;

    public UILabel panelInfoLabelStand1Coin;

    public UILabel panelInfoLabelStand1SkillPoint;

    public GameObject panelStand2;

    public UILabel panelInfoLabelStand2;

    public UISprite panelInfoImgStand2;

    public UILabel panelInfoLabelStand2Coin;

    public UILabel panelInfoLabelStand2SkillPoint;

    public GameObject panelStand3;

    public UILabel panelInfoLabelStand3;
    public UISprite panelInfoImgStand3;

    public UILabel panelInfoLabelStand3Coin;

    public UILabel panelInfoLabelStand3SkillPoint;

    public UILabel panelInfoLabelNewRecord;

    public UILabel panelInfoLabelNewRecordCoin;

    public UILabel panelInfoLabelNewRecordSkillPoint;

    public GameObject panelFirstPlay;

    public UILabel panelInfoLabelFirstPlay;

    public UILabel panelInfoLabelFirstPlayCoin;

    public UILabel panelInfoLabelFirstPlaySkillPoint;

    public GameObject panelFirstPlayObtained;

    public UILabel panelFirstPlayObtainedHint;

    public GameObject panelExam;

    public UILabel panelExamHint;

    public UISprite panelExamBargeBackground;

    public UISprite panelExamBargeForeground;

    /// <summary>
    /// One row per award-rank opponent slot. Start fills the rows in order and hides any row beyond
    /// the opponent count, so opponents past the last row are not shown.
    /// </summary>
    public GameObject[] panelAwardItems;

    public GameObject panelAward;

    public UILabel panelNick;

    public UILabel panelLevel;

    public UILabel panelCar;

    public GameObject panelWidgetInfo;

    /// <summary>
    /// Seconds left before the continue handler fires. RefreshProgress(delegate) sets it to 3, and
    /// Update lowers it only while waitForCountdown is set.
    /// </summary>
    private float countdown;

    /// <summary>
    /// Arms the countdown in Update. It stays false until RefreshProgress(delegate) takes the path
    /// that does not continue at once.
    /// </summary>
    private bool waitForCountdown = false;

    public TweenColor tween;

    public UISprite spriteNewRecord;

    public UISprite spriteFirstPlay;

    public UISprite spriteFirstPlayNew;

    void Awake()
    {
        // Sprite names come from localized strings and are set in Awake, so they are in place
        // before Start runs.
        spriteFirstPlay.spriteName = i18n.GetString(640);
        spriteFirstPlayNew.spriteName = i18n.GetString(640);
        spriteNewRecord.spriteName = i18n.GetString(641);
    }

    // Use this for initialization
    void Start()
    {
        // Static scene flag; MainController.ShowGarage clears it before it switches scene.
        if (SceneConstant.isAwardRank)
        {
            if (RaceManager.IsNormal)
            {
                labelTitle.text = AwardRankManager.CurrentEntity.name;

                labelRule.text = String.Format(i18n.GetString(107), i18n.GetString(385));

                // A track direction of 0 appends localized string 92 to the track text; any other
                // value appends string 91.
                if (AwardRankManager.CurrentEntity.trackDir.Value == 0)
                {

                    labelTrack.text = String.Format(i18n.GetString(108), AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value)
                        + " " + i18n.GetString(92);
                }
                else
                {
                    labelTrack.text = String.Format(i18n.GetString(108), AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value) 
                        + " " + i18n.GetString(91);

                }

                // The hint format receives the class type name first and the car name second; the
                // same pair is used in the level branch below.
                labelCarNameHint.text = String.Format(i18n.GetString(109), CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, CarInfoManager.GetCurrentCarInfo().CarName);

                imgCarClass.spriteName = STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;

                labelCarName.text = CarInfoManager.GetCurrentCarInfo().CarName;

                panelRegular.SetActive(false);

                panelExam.SetActive(false);

                panelAward.SetActive(true);

                panelNick.text = i18n.GetString(296);

                panelLevel.text = i18n.GetString(297);

                panelCar.text = i18n.GetString(303);

                // Rows are matched to aiList by index: with 5 rows and 3 opponents, rows 0 to 2
                // are filled and rows 3 and 4 are hidden.
                for (int i = 0; i < panelAwardItems.Length; i++)
                {
                    if (i >= AwardRankManager.CurrentAIInfo.aiList.Count)
                    {
                        panelAwardItems[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        panelAwardItems[i].gameObject.SetActive(true);

                        EntityAwardRankAIInfo ai = AwardRankManager.CurrentAIInfo.aiList[i];

                        // Labels and sprites are picked by their order in the row's hierarchy.
                        // Each row needs at least three UILabel children (name, archive rank, car)
                        // and one UISprite for the avatar, and reordering children changes which
                        // text lands where.
                        UILabel[] labels = panelAwardItems[i].GetComponentsInChildren<UILabel>();

                        labels[0].text = ai.aiName;

                        // The rank shown is the archive entry that matches the opponent's skill
                        // point value.
                        labels[1].text = ArchiveInfoManager.GetArchivementBySkillPoint(ai.skillPoint.Value).ArchiveName;

                        labels[2].text = CarInfoManager.GetCarInfoByGID(ai.carId.Value).CarName;

                        UISprite[] sprites = panelAwardItems[i].GetComponentsInChildren<UISprite>();

                        sprites[0].spriteName = "Avatar_" + ai.aiIcon;
                    }
                }

                LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
            }
            else
            {
                // Award-rank races that are not normal hide the title, track image, regular panel
                // and info widget. RefreshProgress(delegate) also continues at once for this case.
                labelTitle.gameObject.SetActive(false);
                imgTrack.gameObject.SetActive(false);
                panelRegular.SetActive(false);
                panelWidgetInfo.SetActive(false);
            }
        }
        else
        {
            labelTip.text = TipInfoModel.GetRandomTip();

            LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();

            // Chapter and level are shown one-based: ChapterId 0 shows as "1", and with
            // LEVELS_PER_CHAPTER of 10 an Id of 23 gives 23 % 10 + 1 = 4.
            String chapterId = (levelInfo.ChapterId + 1).ToString();
            String name = levelInfo.TrackInfo.TrackName;
            int level = (levelInfo.Id % LevelView.LEVELS_PER_CHAPTER) + 1;

            // Any chapter at or above CHAPTER_EXAM is handled as the exam chapter. The title then
            // shows "L", and the level is the position inside the exam chapter instead of the
            // modulo above.
            if (levelInfo.ChapterId >= LevelInfoData.CHAPTER_EXAM)
            {
                chapterId = "L";
                // One-based offset from the exam chapter's first level: if that level has Id 100
                // and this one has Id 102, level is 3. The same value indexes
                // ArchiveInfoData.datas here and for the badge below, so it must stay within that
                // array.
                level = levelInfo.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
                name = ArchiveInfoData.datas[level].ArchiveName;

                labelRule.text = String.Format(i18n.GetString(107), i18n.GetString(384));

                labelTitle.text = String.Format(i18n.GetString(79), chapterId, level, String.Format(i18n.GetString(170), name));
            }
            else
            {
                // Regular titles append the race mode name to the track name, and the rule line
                // uses the race type description instead of a fixed string.
                name = name + " " + levelInfo.RaceType.ModeName;
                labelRule.text = String.Format(i18n.GetString(107), levelInfo.RaceType.Desc);

                labelTitle.text = String.Format(i18n.GetString(79), chapterId, level, name);
            }

            labelCarNameHint.text = String.Format(i18n.GetString(109), CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, CarInfoManager.GetCurrentCarInfo().CarName);

            imgCarClass.spriteName = STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;

            labelCarName.text = CarInfoManager.GetCurrentCarInfo().CarName;

            if (!levelInfo.IsReverse)
            {
                labelTrack.text = String.Format(i18n.GetString(108), levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount) + " " + i18n.GetString(92);
            }
            else
            {
                labelTrack.text = String.Format(i18n.GetString(108), levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount) + " " + i18n.GetString(91);

            }

            // Same exam test as above; it decides which of the exam and regular panels is active.
            if (levelInfo.ChapterId >= LevelInfoData.CHAPTER_EXAM)
            {
                panelRegular.SetActive(false);

                panelExam.SetActive(true);

                panelExamBargeBackground.spriteName = ArchiveInfoData.datas[level].IconLarge;

                panelExamBargeForeground.spriteName = ArchiveInfoData.datas[level].IconForeground;

                // While the player's current archive Id is below this exam's level, the hint adds
                // the level's skill point reward; at or above it, string 113 is shown instead.
                if (ArchiveInfoManager.GetCurrentArchivement().Id < level)
                {
                    panelExamHint.text = String.Format(i18n.GetString(16), 1) + String.Format(i18n.GetString(114), ArchiveInfoData.datas[level].SkillPoint);
                }
                else
                {
                    panelExamHint.text = i18n.GetString(113);
                }
            }
            else
            {
                panelRegular.SetActive(true);

                panelExam.SetActive(false);

                panelInfoLabelTitle.text = i18n.GetString(8);

                panelInfoLabelRankHint.text = i18n.GetString(12);

                panelInfoLabelStarHint.text = i18n.GetString(13);

                panelInfoLabelCoinBenefitHint.text = i18n.GetString(14);

                panelInfoLabelSkillPointBenefitHint.text = i18n.GetString(15);

                panelInfoLabelNewRecord.text = i18n.GetString(17);

                // Reward values get a leading plus sign. The star reward arrays are read at
                // indices 0 to 2, so each needs at least three entries.
                panelInfoLabelNewRecordCoin.text = "+" + levelInfo.RecordRewardCoin.ToString();

                panelInfoLabelNewRecordSkillPoint.text = "+" + levelInfo.RecordRewardSkillPoint;

                panelInfoLabelFirstPlay.text = i18n.GetString(18);

                panelInfoLabelFirstPlayCoin.text = "+" + levelInfo.FirstPassRewardCoin.ToString();

                panelInfoLabelFirstPlaySkillPoint.text = "+" + levelInfo.FirstPassRewardSkilPoint;

                panelInfoLabelStand1Coin.text = "+" + levelInfo.StarRewardCoin[0].ToString();

                panelInfoLabelStand1SkillPoint.text = "+" + levelInfo.StarRewardSkillPoint[0];

                panelInfoLabelStand2Coin.text = "+" + levelInfo.StarRewardCoin[1].ToString();

                panelInfoLabelStand2SkillPoint.text = "+" + levelInfo.StarRewardSkillPoint[1];

                panelInfoLabelStand3Coin.text = "+" + levelInfo.StarRewardCoin[2].ToString();

                panelInfoLabelStand3SkillPoint.text = "+" + levelInfo.StarRewardSkillPoint[2];

                // Stand labels depend on the race type Id. Ids 0 and 2 show placing text for 1, 2
                // and 3, Id 1 shows time targets from TimeLimitPassStandard, and any other Id
                // leaves the labels as set in the scene.
                if (levelInfo.RaceType.Id == 0)
                {
                    panelInfoLabelStand1.text = String.Format(i18n.GetString(16), 1);

                    panelInfoLabelStand2.text = String.Format(i18n.GetString(16), 2);

                    panelInfoLabelStand3.text = String.Format(i18n.GetString(16), 3);
                }

                if (levelInfo.RaceType.Id == 1)
                {
                    panelInfoLabelStand1.text = Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[0]);

                    panelInfoLabelStand2.text = Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[1]);

                    panelInfoLabelStand3.text = Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[2]);
                }

                if(levelInfo.RaceType.Id == 2) {
                    panelInfoLabelStand1.text = String.Format(i18n.GetString(16), 1);

                    panelInfoLabelStand2.text = String.Format(i18n.GetString(16), 2);

                    panelInfoLabelStand3.text = String.Format(i18n.GetString(16), 3);

                    // Race type 2 also hides the third stand row, so only two reward tiers are
                    // visible.
                    panelStand3.gameObject.SetActive(false);
                }

                // Only one of the two first-play panels is active. When the skill point is already
                // obtained, the hint uses string 112 if it was obtained by play and string 152
                // otherwise.
                if (levelInfo.IsSkillPointObtained)
                {
                    panelFirstPlayObtained.SetActive(true);
                    panelFirstPlay.SetActive(false);

                    if (levelInfo.IsSkillPointObtainedByPlay)
                    {
                        panelFirstPlayObtainedHint.text = i18n.GetString(112);
                    }
                    else
                    {
                        panelFirstPlayObtainedHint.text = i18n.GetString(152);
                    }
                }
                else
                {
                    panelFirstPlayObtained.SetActive(false);
                    panelFirstPlay.SetActive(true);
                }
            }
        }
    }

    void Update()
    {

        // Runs only after RefreshProgress(delegate) arms it. Once countdown reaches zero, the
        // container's click handler is invoked with a null object; until then the label is held at
        // 100%.
        if (waitForCountdown)
        {
            countdown -= Time.deltaTime;

            if (countdown <= 0)
            {
                UIEventListener.Get(container).onClick(null);
            }
            else
            {
                labelProgress.text = "LOADING... 100%";
            }
        }
    }

    /// <summary>
    /// Shows the progress as given, with no clamping; 42 gives "LOADING... 42%".
    /// </summary>
    public void RefreshProgress(int progress)
    {
        labelProgress.text = "LOADING... " + progress + "%";
    }

    /// <summary>
    /// Switches the screen from loading to waiting. It resets the tween start color to white and
    /// installs the handler as the container's onClick, so a tap and the countdown both go through
    /// the same handler.
    /// </summary>
    public void RefreshProgress(UIEventListener.VoidDelegate delClickToContinue)
    {
        tween.from = new Color(1,1,1);
        UIEventListener.Get(container).onClick = delClickToContinue;
        // Award-rank races that are not normal skip the wait and continue at once. All others show
        // 100% and continue on a tap or when the three-second countdown ends.
        if (SceneConstant.isAwardRank && !RaceManager.IsNormal)
        {
            UIEventListener.Get(container).onClick(null);
        }
        else
        {
            labelProgress.text = "LOADING... 100%";
            countdown = 3f;
            waitForCountdown = true;
        }
    }
}
