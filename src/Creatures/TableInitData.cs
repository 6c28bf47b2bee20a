/*
 * Loads a tab-separated text table through ResourceLoader and keeps each data row as a
 * TableInitDataData, keyed by that row's no column. The loading happens in the constructor, so the
 * rows are present as soon as the instance the static methods use exists. Every static getter
 * reaches that shared instance and either returns the whole sheet, one whole row, or one column of
 * one row. The column getters share one shape: check that the row number is a key, call
 * CommonUtil.Assert with a message when it is not, then index the dictionary and return the stored
 * field unchanged. The ByOrder variants go one step further and index into a list held by the row,
 * using a zero-based position.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Creatures
{
    /// <summary>
    /// Holds the parsed rows. The static members reach them through instance, which comes from the
    /// GSingleton base, since no member of that name is declared in this class.
    /// </summary>
    internal class TableInitData : GSingleton<TableInitData>
    {
        Language _localize;   //다국어
        /// <summary>
        /// Maps a row number to its parsed row. Only the constructor fills it, and it keys each row
        /// by that row's own no field, so after loading every key equals its row's no.
        /// </summary>
        Dictionary<int, TableInitDataData> _sheet = new Dictionary<int, TableInitDataData>();

        public Language localize
        {
            get
            {
                return _localize;
            }
        }

        /// <summary>
        /// Counts only the rows the constructor kept, which leaves out the first line and lines
        /// with no tab. A file with one first line, three data lines and a trailing newline gives
        /// 3.
        /// </summary>
        public static int GetTableCount()
        {
            return instance._sheet.Count;
        }

        /// <summary>
        /// The file is read once per constructed instance. Any failure while reading or parsing it
        /// propagates out of the constructor, and the instance is then never produced.
        /// </summary>
        public TableInitData()
        {
            // The as-cast yields null when the loaded object is missing or is not a TextAsset. The
            // .text access on the next line would then throw NullReferenceException.
            TextAsset textAssetInitData = ResourceLoader.LoadResource("TableData/102_InitData", typeof(TextAsset)) as TextAsset;

            // Splitting on '\n' alone leaves a trailing '\r' on every line of a CRLF file. The
            // per-line split in the loop removes it.
            string[] lines = textAssetInitData.text.Split('\n');

            // Starting at 1 skips the file's first line, so that line is never handed to
            // TableInitDataData as a data row.
            for (int i = 1; i < lines.Length; i++)
            {
                // Element 0 of the '\r' split is the text before any carriage return. For example,
                // "7\t30\r" becomes "7\t30", and a line without '\r' is kept whole.
                string[] line = lines[i].Split('\r');
                string[] values = line[0].Split('\t');
                // A line with no tab produces a single value and is skipped. This also drops the
                // empty string after a final newline, because "".Split('\t') returns one empty
                // element, so Length is 1.
                if (values.Length <= 1)
                {
                    continue;
                }

                // The whole values array goes to TableInitDataData's constructor, which does the
                // parsing of the columns into typed fields. Column order in the file therefore has
                // to match what that constructor reads.
                TableInitDataData initData = new TableInitDataData(values);
                // Dictionary.Add throws ArgumentException if a second row carries a no already
                // present. A duplicate row number ends loading instead of overwriting the earlier
                // row.
                _sheet.Add(initData.no, initData);
            }
        }

        /// <summary>
        /// Unlike the per-column getters, this has no Assert step. A missing tableNo goes straight
        /// to the indexer, which throws KeyNotFoundException.
        /// </summary>
        public static TableInitDataData GetData(int tableNo)
        {
            return instance._sheet[tableNo];
        }

        /// <summary>
        /// Returns the _sheet field itself, the same Dictionary object. Adding or removing entries
        /// through the result changes what GetTableCount, GetData and every column getter see
        /// afterwards.
        /// </summary>
        public static Dictionary<int, TableInitDataData> GetSheet()
        {
            return instance._sheet;
        }

        /// <summary>
        /// No
        /// </summary>
        public static int GetNo(int tableNo)
        {
            // Every column getter opens with this check. CommonUtil.Assert receives false and a
            // message built from tableNo. If Assert returns instead of halting, the indexer on the
            // return line still throws KeyNotFoundException for the missing key.
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The constructor keys each row by its own no, so whenever the row exists this returns
            // tableNo itself. For example, GetNo(3) yields 3.
            return instance._sheet[tableNo].no;
        }


        /// <summary>
        /// ap충전시간
        /// </summary>
        public static int GetApChargeTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The stored int is returned as parsed. No unit conversion or range check is applied
            // here, so the scale used in the table reaches the caller unchanged.
            return instance._sheet[tableNo].apChargeTime;
        }


        /// <summary>
        /// bp충전시간
        /// </summary>
        public static int GetBpChargeTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is read from the same row as apChargeTime but from its own column. The two
            // values are independent, and nothing here relates one to the other.
            return instance._sheet[tableNo].bpChargeTime;
        }


        /// <summary>
        /// 골드
        /// </summary>
        public static int GetGold(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The gold column is returned as stored. It is not compared with the row's
            // userGoldMaxLimit; that value is only read separately by GetUserGoldMaxLimit.
            return instance._sheet[tableNo].gold;
        }


        /// <summary>
        /// cp
        /// </summary>
        public static int GetCp(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of the cp column. A zero or negative value in the file
            // passes through exactly as parsed.
            return instance._sheet[tableNo].cp;
        }


        /// <summary>
        /// gem
        /// </summary>
        public static int GetGem(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of the gem column. Like the other currency columns, it gets
            // no clamping or defaulting in this class.
            return instance._sheet[tableNo].gem;
        }


        /// <summary>
        /// 지역
        /// </summary>
        public static int GetStartRegion(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // Only the stored number is returned. Nothing in this class checks that it names an
            // entry in any other table.
            return instance._sheet[tableNo].startRegion;
        }


        /// <summary>
        /// 던전
        /// </summary>
        public static int GetStartDungeon(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The startDungeon column is read independently of startRegion. Any pairing between
            // the two is left to the table data and to callers.
            return instance._sheet[tableNo].startDungeon;
        }


        /// <summary>
        /// 유적
        /// </summary>
        public static int GetStartRuins(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startRuins. GetStartRuinsWorldNo further down reads a
            // different column of the same row.
            return instance._sheet[tableNo].startRuins;
        }


        /// <summary>
        /// 크리쳐인벤토리 
        /// </summary>
        public static int GetInventorySize(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored size only. GetInventoryIncreaseSize and
            // GetCreatureInventoryExpansion read other columns, and this getter does no arithmetic
            // with them.
            return instance._sheet[tableNo].inventorySize;
        }


        /// <summary>
        /// 덱
        /// </summary>
        public static int GetDeckSize(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of deckSize. The value is not bounded against any other
            // column here.
            return instance._sheet[tableNo].deckSize;
        }


        /// <summary>
        /// 필드스킬리스트
        /// </summary>
        public static int GetFieldSkillListCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is an int column, not a list. No collection is built from it in this class.
            return instance._sheet[tableNo].fieldSkillListCount;
        }


        /// <summary>
        /// 시작 경험치
        /// </summary>
        public static int GetStartGetExp(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startGetExp, returned exactly as the row parsed it.
            return instance._sheet[tableNo].startGetExp;
        }


        /// <summary>
        /// 튜토리얼기본지역넘버
        /// </summary>
        public static int GetTutorialDefaultRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a separate column from startTutorialRegionNo, which GetStartTutorialRegionNo
            // reads. Each getter returns only its own field, so the two can differ.
            return instance._sheet[tableNo].tutorialDefaultRegionNo;
        }


        /// <summary>
        /// 시작리그정보( N:리그타입 )
        /// </summary>
        public static int GetStartLeagueInfo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // Only the stored int is returned. How callers map that number onto a league is
            // outside this class.
            return instance._sheet[tableNo].startLeagueInfo;
        }


        /// <summary>
        /// 시작MMR
        /// </summary>
        public static int GetStartMMR(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startMMR. It is not related here to startLadderPoint or
            // to the PvP reset scores.
            return instance._sheet[tableNo].startMMR;
        }


        /// <summary>
        /// 시작래더점수(N:랭크)
        /// </summary>
        public static int GetStartLadderPoint(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored ladder value as is. The reset bounds from
            // GetPvPResetMinLadderScore and GetPvPResetMaxLadderScore are not applied here.
            return instance._sheet[tableNo].startLadderPoint;
        }


        /// <summary>
        /// 배틀준비시간
        /// </summary>
        public static int GetBattleReadyTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of battleReadyTime. No unit conversion happens here.
            return instance._sheet[tableNo].battleReadyTime;
        }


        /// <summary>
        /// 턴제한시간
        /// </summary>
        public static int GetTurnLimitTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of turnLimitTime, which is a separate column from
            // challengeArenaLimitTime and challengeArenaLimitTurn.
            return instance._sheet[tableNo].turnLimitTime;
        }


        /// <summary>
        /// 전투최대리스트개수
        /// </summary>
        public static int GetBattleMaxListCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored count. Callers that size or trim a list with it must treat
            // zero or negative values themselves.
            return instance._sheet[tableNo].battleMaxListCount;
        }


        /// <summary>
        /// 매치레인지기본%
        /// </summary>
        public static float GetMatchRangeDefaultRatio(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a float column returned as parsed. Any percent-to-fraction scaling happens
            // in callers, not here.
            return instance._sheet[tableNo].matchRangeDefaultRatio;
        }


        /// <summary>
        /// 매치레인지증가%
        /// </summary>
        public static float GetMatchRangeAddRatio(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The default, add and maximum ratios are three separate fields of the row. This
            // getter neither applies the add step nor caps the result at the maximum.
            return instance._sheet[tableNo].matchRangeAddRatio;
        }


        /// <summary>
        /// 매치레인지최대%
        /// </summary>
        public static float GetMatchRangeMaximumRatio(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // Nothing here checks that this value is at least matchRangeDefaultRatio. Ordering
            // between the three ratio columns is left to the table data.
            return instance._sheet[tableNo].matchRangeMaximumRatio;
        }


        /// <summary>
        /// 매치대기시간
        /// </summary>
        public static int GetMatchWaitingTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of matchWaitingTime, independent of matchBotStandbyTime.
            return instance._sheet[tableNo].matchWaitingTime;
        }


        /// <summary>
        /// 매치봇대기시간
        /// </summary>
        public static int GetMatchBotStandbyTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of matchBotStandbyTime. It is not compared with
            // matchWaitingTime in this class.
            return instance._sheet[tableNo].matchBotStandbyTime;
        }


        /// <summary>
        /// pVP기본지역넘버
        /// </summary>
        public static int GetPvpDefaultRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored number only. It is a different column from
            // raidDefaultRegionNo and tutorialDefaultRegionNo.
            return instance._sheet[tableNo].pvpDefaultRegionNo;
        }


        /// <summary>
        /// 상위리그정보( N:리그타입 )
        /// </summary>
        public static int GetHighLeagueInfo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of highLeagueInfo, read independently of startLeagueInfo.
            return instance._sheet[tableNo].highLeagueInfo;
        }


        /// <summary>
        /// 프리시즌배틀필드넘버
        /// </summary>
        public static int GetPreseasonBattleFieldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of preseasonBattleFieldNo, returned without lookup in any
            // other table.
            return instance._sheet[tableNo].preseasonBattleFieldNo;
        }


        /// <summary>
        /// PVPEnergy충전배수
        /// </summary>
        public static int GetPVPEnergyChargeMulti(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The multiplier is an int column, so it can only hold whole multiples as parsed. It
            // is returned without use here.
            return instance._sheet[tableNo].pVPEnergyChargeMulti;
        }


        /// <summary>
        /// 길드생성가능랭크조건
        /// </summary>
        public static int GetGuildGenerableRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildGenerableRank. It is a different column from
            // openGiuldRank, which GetOpenGiuldRank returns.
            return instance._sheet[tableNo].guildGenerableRank;
        }


        /// <summary>
        /// 길드소속가능최대멤버수
        /// </summary>
        public static int GetGuildMaxMember(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildMaxMember. The limit is not applied anywhere in
            // this class.
            return instance._sheet[tableNo].guildMaxMember;
        }


        /// <summary>
        /// 길드공지최대갯수
        /// </summary>
        public static int GetGuildMaxNoticeCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored count of the guildMaxNoticeCount column unchanged.
            return instance._sheet[tableNo].guildMaxNoticeCount;
        }


        /// <summary>
        /// 길드마크생성에 쓰이는 프리팹명
        /// </summary>
        public static int GetGuildMarkPrefabName(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored int for the guildMarkPrefabName column. Any conversion of it
            // happens in callers.
            return instance._sheet[tableNo].guildMarkPrefabName;
        }


        /// <summary>
        /// 길드가입신청자목록의최대갯수
        /// </summary>
        public static int GetGuildMaxListCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildMaxListCount, separate from guildMaxRequestCount
            // and guildMaxLogListCount.
            return instance._sheet[tableNo].guildMaxListCount;
        }


        /// <summary>
        /// 길드추천받을수있는최대갯수
        /// </summary>
        public static int GetGuildMaxRequestCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildMaxRequestCount.
            return instance._sheet[tableNo].guildMaxRequestCount;
        }


        /// <summary>
        /// 길드공헌도최대갯수
        /// </summary>
        public static int GetGuildContributionMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored cap. The guildContribution* costs read by later getters are
            // not checked against it here.
            return instance._sheet[tableNo].guildContributionMaxCount;
        }


        /// <summary>
        /// 길드Log보여주는목록최대갯수
        /// </summary>
        public static int GetGuildMaxLogListCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildMaxLogListCount.
            return instance._sheet[tableNo].guildMaxLogListCount;
        }


        /// <summary>
        /// 길드 레이드 주간기록최대보관갯수
        /// </summary>
        public static int GetGuildRaidHistoryMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildRaidHistoryMaxCount.
            return instance._sheet[tableNo].guildRaidHistoryMaxCount;
        }


        /// <summary>
        /// 길드 레이드키 벌칙 쿨타임: 레이드 키 내놓고 다시 요청할 수 있는 쿨타임
        /// </summary>
        public static int GetGuildRaidGiveKeyCooldown(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored cooldown int. No timer logic lives in this class.
            return instance._sheet[tableNo].guildRaidGiveKeyCooldown;
        }


        /// <summary>
        /// 길드정보 채팅 도배방지 쿨타임
        /// </summary>
        public static int GetGuildShareCooldown(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildShareCooldown.
            return instance._sheet[tableNo].guildShareCooldown;
        }


        /// <summary>
        /// 길드에서 지원할 수 있는 최대갯수
        /// </summary>
        public static int GetGuildEnforceSupportMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildEnforceSupportMaxCount.
            return instance._sheet[tableNo].guildEnforceSupportMaxCount;
        }


        /// <summary>
        /// 길드마스터가 강화부탁을 요청할수있는 최소횟수
        /// </summary>
        public static int GetGuildEnforceRequestMinCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The minimum and maximum request counts are read independently. Nothing here checks
            // that this value does not exceed the one returned by GetGuildEnforceRequestMaxCount.
            return instance._sheet[tableNo].guildEnforceRequestMinCount;
        }


        /// <summary>
        /// 길드마스터가 강화부탁을 요청할수있는 최대횟수
        /// </summary>
        public static int GetGuildEnforceRequestMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is the upper partner of guildEnforceRequestMinCount, and it comes from the same
            // row.
            return instance._sheet[tableNo].guildEnforceRequestMaxCount;
        }


        /// <summary>
        /// 길드마스터가 강화부탁을 요청한후 얼마 쿨타임후 지나면 다시 강화부탁을 요청할수있는
        /// </summary>
        public static int GetGuildEnforceRequestCooldown(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildEnforceRequestCooldown, separate from
            // guildRaidGiveKeyCooldown.
            return instance._sheet[tableNo].guildEnforceRequestCooldown;
        }


        /// <summary>
        /// 레이드기본지역넘버
        /// </summary>
        public static int GetRaidDefaultRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of raidDefaultRegionNo.
            return instance._sheet[tableNo].raidDefaultRegionNo;
        }


        /// <summary>
        /// 길드레이드소환시에 필요한 길드공헌도
        /// </summary>
        public static int GetGuildContributionSummonRaid(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored contribution amount. No balance is checked or deducted here.
            return instance._sheet[tableNo].guildContributionSummonRaid;
        }


        /// <summary>
        /// 길드강화요청시에 필요한 길드공헌도
        /// </summary>
        public static int GetGuildContributionEnforceRequest(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildContributionEnforceRequest.
            return instance._sheet[tableNo].guildContributionEnforceRequest;
        }


        /// <summary>
        /// 길드레이드 딜링에 따른 길드공헌도
        /// </summary>
        public static int GetGuildContributionRaidDealing(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of guildContributionRaidDealing. It is separate from the
            // dealingForGradeList column.
            return instance._sheet[tableNo].guildContributionRaidDealing;
        }


        /// <summary>
        /// CP가챠기본N
        /// </summary>
        public static int GetCpGachaDefaultNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of cpGachaDefaultNo.
            return instance._sheet[tableNo].cpGachaDefaultNo;
        }


        /// <summary>
        /// Gem가챠기본N
        /// </summary>
        public static int GetGemGachaDefaultNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of gemGachaDefaultNo, a different column from
            // gachaDefaultNo and gemItemGachaDefaultNo.
            return instance._sheet[tableNo].gemGachaDefaultNo;
        }


        /// <summary>
        /// 가챠보너스N
        /// </summary>
        public static int GetGachaBonusNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is the first of two bonus numbers. GetSecondGachaBonusNo reads the other from
            // the same row.
            return instance._sheet[tableNo].gachaBonusNo;
        }

        /// <summary>
        /// 두번째 가챠보너스N
        /// </summary>
        public static int GetSecondGachaBonusNo(int tableNo)
        {
            // This guard is written with different spacing but behaves exactly like the others:
            // Assert on a missing key, then the indexer.
            if( !instance._sheet.ContainsKey(tableNo) )
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다." );
            }

            // This is a plain int read of secondGachaBonusNo.
            return instance._sheet[tableNo].secondGachaBonusNo;
        }


        /// <summary>
        /// 가챠보너스카운트
        /// </summary>
        public static int GetGachaBonusCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of gachaBonusCount. No counting is performed in this class.
            return instance._sheet[tableNo].gachaBonusCount;
        }


        /// <summary>
        /// 가챠보너스카운트리셋등급
        /// </summary>
        public static int GetBonusCountResetRarity(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored rarity threshold. Comparing a result against it is left to
            // callers.
            return instance._sheet[tableNo].bonusCountResetRarity;
        }


        /// <summary>
        /// 가챠기본N
        /// </summary>
        public static int GetGachaDefaultNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of gachaDefaultNo.
            return instance._sheet[tableNo].gachaDefaultNo;
        }

        //딜링 밸런싱
        public static List<int> GetDealingForGradeList(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the list the row holds for this column. An empty list comes back as
            // empty, not as an error.
            return instance._sheet[tableNo].dealingForGradeList;
        }

        /// <summary>
        /// order is a zero-based index. With a three-element list, orders 0 to 2 work, while 3 or a
        /// negative value makes List's indexer throw ArgumentOutOfRangeException, which the tableNo
        /// Assert does not cover.
        /// </summary>
        public static int GetDealingForGradeByOrder(int tableNo, int order)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            return instance._sheet[tableNo].dealingForGradeList[order];
        }

        /// <summary>
        /// 레이드가 계속 나오지 않게하기 위해 고정 레이드를 포함한 리스트 번호
        /// </summary>
        public static int GetFixedRaidListNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of fixedRaidListNo, returned without resolving the list it
            // numbers.
            return instance._sheet[tableNo].fixedRaidListNo;
        }


        /// <summary>
        /// 동행 요청 쿨타임
        /// </summary>
        public static int GetFriendAccompanyCooldown(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of friendAccompanyCooldown.
            return instance._sheet[tableNo].friendAccompanyCooldown;
        }


        /// <summary>
        /// 하루에 본인이 보내는 동행요청 가능한 횟수
        /// </summary>
        public static int GetFriendAccompanyLimitCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of friendAccompanyLimitCount. No per-day counting happens
            // here.
            return instance._sheet[tableNo].friendAccompanyLimitCount;
        }


        /// <summary>
        /// 동행시 지급되는 보상 EXP :    N/1 =최종지급량
        /// </summary>
        public static int GetFriendReward(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the raw stored reward value. Any division that turns it into a final
            // amount happens in callers.
            return instance._sheet[tableNo].friendReward;
        }

        /// <summary>
        /// 강화보상 가져오는 테이블넘버
        /// </summary>
        public static int GetEnforceRateTableNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of enforceRateTableNo, separate from
            // requestEnforceRateTableNo.
            return instance._sheet[tableNo].enforceRateTableNo;
        }


        /// <summary>
        /// 크리쳐 도감 즐겨찾기 최대 등록 가능 횟수
        /// </summary>
        public static int GetCollectionMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of collectionMaxCount.
            return instance._sheet[tableNo].collectionMaxCount;
        }


        /// <summary>
        /// 특정 여러 개의 원소 중 하나로 강화 가능하도록 하는 개체 상한
        /// </summary>
        public static int GetUpgradeCreatureMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of upgradeCreatureMaxCount, independent of
            // upgradeItemMaxCount.
            return instance._sheet[tableNo].upgradeCreatureMaxCount;
        }


        /// <summary>
        /// 기본 에너지구매시 충전량
        /// </summary>
        public static int GetDefaultEnergyChargeAmount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of defaultEnergyChargeAmount.
            return instance._sheet[tableNo].defaultEnergyChargeAmount;
        }


        /// <summary>
        /// 요청 강화 보상 테이블 넘버
        /// </summary>
        public static int GetRequestEnforceRateTableNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of requestEnforceRateTableNo.
            return instance._sheet[tableNo].requestEnforceRateTableNo;
        }

        /// <summary>
        /// 동일원소 값 
        /// </summary>
        public static float GetSameElementalBonusExpMulti(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a float multiplier returned as parsed. A value of 1.5 comes back as 1.5,
            // with no rounding.
            return instance._sheet[tableNo].sameElementalBonusExpMulti;
        }


        /// <summary>
        /// 재료가 요구 강화일 경우 보너스 경험치 배율
        /// </summary>
        public static float GetRequestUpgradeBonusExpMulti(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a float column like sameElementalBonusExpMulti. The two are separate fields
            // and are not combined here.
            return instance._sheet[tableNo].requestUpgradeBonusExpMulti;
        }


        /// <summary>
        /// vip 
        /// </summary>
        public static int GetStartVipGrade(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startVipGrade.
            return instance._sheet[tableNo].startVipGrade;
        }


        /// <summary>
        /// 기본 확률(500 = 5%)
        /// </summary>
        public static float GetDefaultCriticalRate(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a float column returned as stored. Any scaling of the stored number into a
            // probability happens in callers, not in this getter.
            return instance._sheet[tableNo].defaultCriticalRate;
        }


        /// <summary>
        /// 전체채팅 기본 메시지 갯수
        /// </summary>
        public static int GetWholeChattingDefaultCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of wholeChattingDefaultCount.
            return instance._sheet[tableNo].wholeChattingDefaultCount;
        }


        /// <summary>
        /// 인벤 늘릴시 증가량
        /// </summary>
        public static int GetInventoryIncreaseSize(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the stored step only. No running total is kept here.
            return instance._sheet[tableNo].inventoryIncreaseSize;
        }


        /// <summary>
        /// 월간보상
        /// </summary>
        public static int GetMonthlyRewardNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of monthlyRewardNo.
            return instance._sheet[tableNo].monthlyRewardNo;
        }


        /// <summary>
        /// 일일출석보상
        /// </summary>
        public static int GetDailyAttendanceRewardNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of dailyAttendanceRewardNo, separate from
            // dailyRetentionReward.
            return instance._sheet[tableNo].dailyAttendanceRewardNo;
        }


        /// <summary>
        /// 복귀보상
        /// </summary>
        public static int GetComeBackRewardNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of comeBackRewardNo.
            return instance._sheet[tableNo].comeBackRewardNo;
        }


        /// <summary>
        /// 게임팁갱신시간
        /// </summary>
        public static int GetGameTipRenewalTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of gameTipRenewalTime.
            return instance._sheet[tableNo].gameTipRenewalTime;
        }


        /// <summary>
        /// 믹스할수있는 최대등급
        /// </summary>
        public static int GetMaxMixableRarity(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is the upper rarity for mixing. minMixableRarity, read by GetMinMixableRarity,
            // is the other bound, and the two are not cross-checked.
            return instance._sheet[tableNo].maxMixableRarity;
        }


        /// <summary>
        /// SNS연동 (N:1기본뷰,2세팅뷰1,3세팅뷰2)
        /// </summary>
        public static List<int> GetConnectSNSPopupActivateList(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the list held for this column. How each element's value is interpreted
            // is left to callers.
            return instance._sheet[tableNo].connectSNSPopupActivateList;
        }

        /// <summary>
        /// order is zero-based. An out-of-range order throws ArgumentOutOfRangeException from the
        /// list indexer even when tableNo exists.
        /// </summary>
        public static int GetConnectSNSPopupActivateByOrder(int tableNo, int order)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            return instance._sheet[tableNo].connectSNSPopupActivateList[order];
        }


        /// <summary>
        /// 유지시간
        /// </summary>
        public static int GetInstantPopupDurationTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of instantPopupDurationTime.
            return instance._sheet[tableNo].instantPopupDurationTime;
        }


        /// <summary>
        /// 크리쳐튜토리얼믹스넘버
        /// </summary>
        public static int GetTutorialMixNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of tutorialMixNo.
            return instance._sheet[tableNo].tutorialMixNo;
        }


        /// <summary>
        /// 유저보상
        /// </summary>
        public static int GetStartUserRewardNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startUserRewardNo.
            return instance._sheet[tableNo].startUserRewardNo;
        }


        /// <summary>
        /// 사용자버프최대치
        /// </summary>
        public static int GetMaxBuffCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of maxBuffCount.
            return instance._sheet[tableNo].maxBuffCount;
        }


        /// <summary>
        /// 챌린지아레나기본지역넘버
        /// </summary>
        public static int GetStartChallengeArenaRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startChallengeArenaRegionNo.
            return instance._sheet[tableNo].startChallengeArenaRegionNo;
        }


        /// <summary>
        /// 챌린지아레나제한시간
        /// </summary>
        public static int GetChallengeArenaLimitTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a time column for the arena, separate from challengeArenaLimitTurn, which
            // GetChallengeArenaLimitTurn returns.
            return instance._sheet[tableNo].challengeArenaLimitTime;
        }


        /// <summary>
        /// 챌린지타워기본지역넘버
        /// </summary>
        public static int GetStartChallengeTowerRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startChallengeTowerRegionNo.
            return instance._sheet[tableNo].startChallengeTowerRegionNo;
        }


        /// <summary>
        /// 챌린지타워기본던젼넘버
        /// </summary>
        public static int GetStartChallengeTowerdungeonNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startChallengeTowerdungeonNo, paired in the row with the
            // tower region number.
            return instance._sheet[tableNo].startChallengeTowerdungeonNo;
        }


        /// <summary>
        /// ChTw시도횟수
        /// </summary>
        public static int GetChTwTryCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of chTwTryCount.
            return instance._sheet[tableNo].chTwTryCount;
        }


        /// <summary>
        /// ChTw골드스윕
        /// </summary>
        public static int GetChTwGoldSweep(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of chTwGoldSweep.
            return instance._sheet[tableNo].chTwGoldSweep;
        }


        /// <summary>
        /// 챌린지아레나최대웨이브횟수
        /// </summary>
        public static int GetChallengeArenaMaxWaveCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of challengeArenaMaxWaveCount.
            return instance._sheet[tableNo].challengeArenaMaxWaveCount;
        }


        /// <summary>
        /// 챌린지아레나최대필드카운트
        /// </summary>
        public static int GetChallengeArenaMaxFieldCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of challengeArenaMaxFieldCount.
            return instance._sheet[tableNo].challengeArenaMaxFieldCount;
        }


        /// <summary>
        /// 데일리룰렛기본보상N
        /// </summary>
        public static int GetDailyRouletteRewardNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of dailyRouletteRewardNo.
            return instance._sheet[tableNo].dailyRouletteRewardNo;
        }


        /// <summary>
        /// 데일리룰렛보너스보상N
        /// </summary>
        public static int GetBonusRouletteRewardNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of bonusRouletteRewardNo, separate from
            // gemRouletteRewardNo.
            return instance._sheet[tableNo].bonusRouletteRewardNo;
        }


        /// <summary>
        /// 보너스룰렛 Gem 사용시 횟수
        /// </summary>
        public static int GetBonusRouletteCountByConsumeGem(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of bonusRouletteCountByConsumeGem.
            return instance._sheet[tableNo].bonusRouletteCountByConsumeGem;
        }


        /// <summary>
        /// 보너스루렛기본횟수
        /// </summary>
        public static int GetBonusRouletteDefaultCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of bonusRouletteDefaultCount.
            return instance._sheet[tableNo].bonusRouletteDefaultCount;
        }


        /// <summary>
        /// 데일리룰렛초기화시간리스트
        /// </summary>
        public static List<int> GetDailyRouletteinitializationTimeList(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the list held for this column. Any ordering of its times is whatever
            // the row parsed.
            return instance._sheet[tableNo].dailyRouletteinitializationTimeList;
        }

        /// <summary>
        /// order is zero-based into dailyRouletteinitializationTimeList. A list of two entries
        /// accepts 0 and 1, and any other order throws ArgumentOutOfRangeException.
        /// </summary>
        public static int GetDailyRouletteinitializationTimeByOrder(int tableNo, int order)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            return instance._sheet[tableNo].dailyRouletteinitializationTimeList[order];
        }


        /// <summary>
        /// 데일리룰렛사용시간
        /// </summary>
        public static int GetDailyRouletteUseableTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of dailyRouletteUseableTime.
            return instance._sheet[tableNo].dailyRouletteUseableTime;
        }


        /// <summary>
        /// GEM룰렛보상N
        /// </summary>
        public static int GetGemRouletteRewardNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of gemRouletteRewardNo.
            return instance._sheet[tableNo].gemRouletteRewardNo;
        }


        /// <summary>
        /// 친구 일일 선물 AP
        /// </summary>
        public static int GetFriendDailyPresentAp(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of friendDailyPresentAp.
            return instance._sheet[tableNo].friendDailyPresentAp;
        }

        /// <summary>
        /// 친구요청최대갯수
        /// </summary>
        public static int GetRequestMakeAFriendCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of requestMakeAFriendCount.
            return instance._sheet[tableNo].requestMakeAFriendCount;
        }

        /// <summary>
        /// 친구요청수락최대갯수
        /// </summary>
        public static int GetRequestTakeAFriendCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of requestTakeAFriendCount.
            return instance._sheet[tableNo].requestTakeAFriendCount;
        }

        /// <summary>
        /// 친구일일삭제최대갯수
        /// </summary>
        public static int GetDailyDeleteFriendCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of dailyDeleteFriendCount.
            return instance._sheet[tableNo].dailyDeleteFriendCount;
        }

        /// <summary>
        /// 친구검색조건(N:랭크이상)
        /// </summary>
        public static int GetSerchFriendStandardRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of serchFriendStandardRank.
            return instance._sheet[tableNo].serchFriendStandardRank;
        }


        /// <summary>
        /// 추천친구최소랭크
        /// </summary>
        public static int GetRecommendFriendMinRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of recommendFriendMinRank, separate from
            // openRecommandUserRank.
            return instance._sheet[tableNo].recommendFriendMinRank;
        }

        /// <summary>
        /// This has the same guard-then-index shape as the documented getters and returns the
        /// friendPresentResetTime column.
        /// </summary>
        public static int GetFriendPresentResetTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            return instance._sheet[tableNo].friendPresentResetTime;
        }

        /// <summary>
        /// 소탕권 최대 보유수
        /// </summary>
        public static int GetSweepTicketMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of sweepTicketMaxCount.
            return instance._sheet[tableNo].sweepTicketMaxCount;
        }


        /// <summary>
        /// 추천 친구 리프레쉬 시간
        /// </summary>
        public static int GetRecommendFriendRefreshTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of recommendFriendRefreshTime.
            return instance._sheet[tableNo].recommendFriendRefreshTime;
        }

        /// <summary>
        /// 추천 친구 최대 노출 수
        /// </summary>
        public static int GetRecommendFriendShowUpMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of recommendFriendShowUpMaxCount.
            return instance._sheet[tableNo].recommendFriendShowUpMaxCount;
        }


        /// <summary>
        /// 하드모드 기본 지역 넘버
        /// </summary>
        public static int GetStartHardModeRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startHardModeRegionNo.
            return instance._sheet[tableNo].startHardModeRegionNo;
        }

        /// <summary>
        /// 하드모드 기본 던전 넘버
        /// </summary>
        public static int GetStartHardModeDungeonNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startHardModeDungeonNo. Its pairing with the region and
            // world numbers comes only from the table.
            return instance._sheet[tableNo].startHardModeDungeonNo;
        }

        /// <summary>
        /// PvP 대전 채팅 딜레이 시간
        /// </summary>
        public static int GetPvPChattingDelayTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of pvPChattingDelayTime.
            return instance._sheet[tableNo].pvPChattingDelayTime;
        }

        /// <summary>
        /// 이벤트 개체 픽업 가챠 샵 번호
        /// </summary>
        public static int GetEventGachaShopNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of eventGachaShopNo.
            return instance._sheet[tableNo].eventGachaShopNo;
        }

        /// <summary>
        /// 기본 월드 넘버
        /// </summary>
        public static int GetStartWorldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startWorldNo.
            return instance._sheet[tableNo].startWorldNo;
        }


        /// <summary>
        /// 기본 하드모드 월드 넘버
        /// </summary>
        public static int GetStartHardModeWorldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startHardModeWorldNo.
            return instance._sheet[tableNo].startHardModeWorldNo;
        }


        /// <summary>
        /// 초대 친구 최대 수
        /// </summary>
        public static int GetInviteFriendMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of inviteFriendMaxCount, separate from
            // facebookMaxInviteCount.
            return instance._sheet[tableNo].inviteFriendMaxCount;
        }


        /// <summary>
        /// 추천보상 시작 넘버
        /// </summary>
        public static int GetRecommendRewardStartNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of recommendRewardStartNo.
            return instance._sheet[tableNo].recommendRewardStartNo;
        }


        /// <summary>
        /// 기본 유적 월드 넘버
        /// </summary>
        public static int GetStartRuinsWorldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startRuinsWorldNo.
            return instance._sheet[tableNo].startRuinsWorldNo;
        }


        /// <summary>
        /// 기본 강림 월드 넘버
        /// </summary>
        public static int GetStartAdventWorldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startAdventWorldNo.
            return instance._sheet[tableNo].startAdventWorldNo;
        }

        /// <summary>
        /// 기본 튜토리얼 월드 넘버
        /// </summary>
        public static int GetStartTutorialWorldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startTutorialWorldNo.
            return instance._sheet[tableNo].startTutorialWorldNo;
        }


        /// <summary>
        /// 기본 튜토리얼 지역 넘버
        /// </summary>
        public static int GetStartTutorialRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startTutorialRegionNo.
            return instance._sheet[tableNo].startTutorialRegionNo;
        }


        /// <summary>
        /// 게임 완료 조건 던전 넘버(0이면 게임 완료 상관없음)
        /// </summary>
        public static int GetEndDungeonNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // A stored 0 comes back as 0. This getter gives no special handling to any value, so
            // callers must interpret the 0 case themselves.
            return instance._sheet[tableNo].endDungeonNo;
        }


        /// <summary>
        /// 길드 시스템 오픈 조건 랭크
        /// </summary>
        public static int GetOpenGiuldRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of openGiuldRank.
            return instance._sheet[tableNo].openGiuldRank;
        }


        /// <summary>
        /// PVP 시스템 오픈 조건 랭크
        /// </summary>
        public static int GetOpenPvpRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of openPvpRank.
            return instance._sheet[tableNo].openPvpRank;
        }


        /// <summary>
        /// 유적 시스템 오픈 조건 랭크
        /// </summary>
        public static int GetOpenRuinsRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of openRuinsRank.
            return instance._sheet[tableNo].openRuinsRank;
        }


        /// <summary>
        /// 강림 시스템 오픈 조건 랭크
        /// </summary>
        public static int GetOpenAdventRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of openAdventRank.
            return instance._sheet[tableNo].openAdventRank;
        }


        /// <summary>
        /// 챌린지 아레나 시스템 오픈 조건 랭크
        /// </summary>
        public static int GetOpenChallengeArenaRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of openChallengeArenaRank.
            return instance._sheet[tableNo].openChallengeArenaRank;
        }


        /// <summary>
        /// 챌린지 타워 오픈 랭크
        /// </summary>
        public static int GetOpenChallengeTowerRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of openChallengeTowerRank.
            return instance._sheet[tableNo].openChallengeTowerRank;
        }


        /// <summary>
        /// Pvp 시즌 텀 시간(초 단위)
        /// </summary>
        public static int GetPvpSeasonTermSec(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of pvpSeasonTermSec. An int of seconds holds up to about 68
            // years.
            return instance._sheet[tableNo].pvpSeasonTermSec;
        }


        /// <summary>
        /// 복귀보상상자 노출 시간(초 단위)
        /// </summary>
        public static int GetReturnRetentionBoxTime(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of returnRetentionBoxTime.
            return instance._sheet[tableNo].returnRetentionBoxTime;
        }


        /// <summary>
        /// 연출 패스 시간 (초 단위)
        /// </summary>
        public static int GetDialogPassTimeSec(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of dialogPassTimeSec.
            return instance._sheet[tableNo].dialogPassTimeSec;
        }


        /// <summary>
        /// 추천 유저 오픈 조건 랭크
        /// </summary>
        public static int GetOpenRecommandUserRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of openRecommandUserRank.
            return instance._sheet[tableNo].openRecommandUserRank;
        }


        /// <summary>
        /// 페이스북 최대 초청 가능 수
        /// </summary>
        public static int GetFacebookMaxInviteCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of facebookMaxInviteCount.
            return instance._sheet[tableNo].facebookMaxInviteCount;
        }


        /// <summary>
        /// 기본 강제 봇 매칭 리그 포인트
        /// </summary>
        public static int GetPvpForceBotMatchingLeaguePoint(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of pvpForceBotMatchingLeaguePoint.
            return instance._sheet[tableNo].pvpForceBotMatchingLeaguePoint;
        }


        /// <summary>
        /// 무료 가챠 시간 (초 단위)
        /// </summary>
        public static int GetFreeGemGachaCoolTimeSec(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is separate from freeCpGachaCoolTimeSec and freeGemItemGachaCoolTimeSec even
            // though all three have the same shape.
            return instance._sheet[tableNo].freeGemGachaCoolTimeSec;
        }


        /// <summary>
        /// 무료 가챠 시간 (초 단위)
        /// </summary>
        public static int GetFreeCpGachaCoolTimeSec(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of freeCpGachaCoolTimeSec.
            return instance._sheet[tableNo].freeCpGachaCoolTimeSec;
        }


        /// <summary>
        /// 보너스 럭키셔플 기본 목록
        /// </summary>
        public static int GetSpecialRouletteDefaultTable(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is an int column that returns the stored number. No table lookup is done with
            // it here.
            return instance._sheet[tableNo].specialRouletteDefaultTable;
        }


        /// <summary>
        /// 유저 골드 보유 가능 최대치
        /// </summary>
        public static int GetUserGoldMaxLimit(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of userGoldMaxLimit. The gold getters in this class do not
            // enforce it.
            return instance._sheet[tableNo].userGoldMaxLimit;
        }


        /// <summary>
        /// 크리쳐 도감 슬롯이 최대로 늘어날 수 있는 갯수
        /// </summary>
        public static int GetCreatureBookMaxSlotCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of creatureBookMaxSlotCount.
            return instance._sheet[tableNo].creatureBookMaxSlotCount;
        }


        /// <summary>
        /// 아이템 도감 슬롯이 최대로 늘어날 수 있는 갯수
        /// </summary>
        public static int GetItemBookMaxSlotCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of itemBookMaxSlotCount.
            return instance._sheet[tableNo].itemBookMaxSlotCount;
        }


        /// <summary>
        /// 메인 BG 프리팹 명
        /// </summary>
        public static string GetMainBGPrefabName(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a string column returned as parsed. No prefab is loaded here, and an empty
            // name comes back as it is.
            return instance._sheet[tableNo].mainBGPrefabName;
        }


        /// <summary>
        /// 메인 이펙트 프리팹 명
        /// </summary>
        public static string GetMainEffectPrefabName(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is the name half of a pair. mainEffectPrefabCount, returned by
            // GetMainEffectPrefabCount, is the other column.
            return instance._sheet[tableNo].mainEffectPrefabName;
        }


        /// <summary>
        /// 메인 이펙트 프리팹 갯수
        /// </summary>
        public static int GetMainEffectPrefabCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of mainEffectPrefabCount.
            return instance._sheet[tableNo].mainEffectPrefabCount;
        }


        /// <summary>
        /// 강화 효율 상승 수치
        /// </summary>
        public static int GetHighUpgradeSetValue(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of highUpgradeSetValue, separate from
            // highItemUpgradeSetValue.
            return instance._sheet[tableNo].highUpgradeSetValue;
        }


        /// <summary>
        /// 크리쳐 도감 등급 별 전체 보기 갯수
        /// </summary>
        public static int GetCreatureBookFilterRarityMax(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of creatureBookFilterRarityMax.
            return instance._sheet[tableNo].creatureBookFilterRarityMax;
        }


        /// <summary>
        /// 무료 성장패키지 시작 넘버
        /// </summary>
        public static int GetGrownUpPackageStartIndex(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of grownUpPackageStartIndex.
            return instance._sheet[tableNo].grownUpPackageStartIndex;
        }


        /// <summary>
        /// 모험 패키지 시작 넘버
        /// </summary>
        public static int GetAdventurePackageStartIndex(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of adventurePackageStartIndex.
            return instance._sheet[tableNo].adventurePackageStartIndex;
        }


        /// <summary>
        /// 루비 보물상자 최소 배수
        /// </summary>
        public static int GetAcquiredRubyTreasureMinMultiple(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The minimum and maximum multiples are independent columns. Nothing here ensures the
            // minimum does not exceed the maximum.
            return instance._sheet[tableNo].acquiredRubyTreasureMinMultiple;
        }


        /// <summary>
        /// 루비 보물상자 최대 배수
        /// </summary>
        public static int GetAcquiredRubyTreasureMaxMultiple(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of acquiredRubyTreasureMaxMultiple.
            return instance._sheet[tableNo].acquiredRubyTreasureMaxMultiple;
        }


        /// <summary>
        /// 최대 초월 가능 수
        /// </summary>
        public static int GetMaxTranscendCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of maxTranscendCount, which is not compared with
            // runeUnlockTranscendenceCount here.
            return instance._sheet[tableNo].maxTranscendCount;
        }


        /// <summary>
        /// 악몽 기본 월드 넘버
        /// </summary>
        public static int GetStartHellModeWorldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startHellModeWorldNo.
            return instance._sheet[tableNo].startHellModeWorldNo;
        }


        /// <summary>
        /// 악몽 기본 지역 넘버
        /// </summary>
        public static int GetStartHellModeRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startHellModeRegionNo.
            return instance._sheet[tableNo].startHellModeRegionNo;
        }


        /// <summary>
        /// 악몽 기본 던전 넘버
        /// </summary>
        public static int GetStartHellModeDungeonNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of startHellModeDungeonNo. It is separate from
            // lastHellDungeonNo.
            return instance._sheet[tableNo].startHellModeDungeonNo;
        }


        /// <summary>
        /// 하드던전 끝 던전 넘버
        /// </summary>
        public static int GetEndHardDungeonNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of endHardDungeonNo, independent of endDungeonNo.
            return instance._sheet[tableNo].endHardDungeonNo;
        }


        /// <summary>
        /// 크리쳐 보관함 확장 수치
        /// </summary>
        public static int GetCreatureInventoryExpansion(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is one of six expansion columns. Each expansion getter reads only its own
            // field.
            return instance._sheet[tableNo].creatureInventoryExpansion;
        }


        /// <summary>
        /// 무기아이템 보관함 확장 수치
        /// </summary>
        public static int GetWeaponItemInventoryExpansion(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of weaponItemInventoryExpansion.
            return instance._sheet[tableNo].weaponItemInventoryExpansion;
        }


        /// <summary>
        /// 방어구아이템 보관함 확장 수치
        /// </summary>
        public static int GetProtectInventoryExpansion(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of protectInventoryExpansion.
            return instance._sheet[tableNo].protectInventoryExpansion;
        }


        /// <summary>
        /// 장신구아이템 보관함 확장 수치
        /// </summary>
        public static int GetAccesorryInventoryExpansion(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of accesorryInventoryExpansion.
            return instance._sheet[tableNo].accesorryInventoryExpansion;
        }


        /// <summary>
        /// 룬 보관함 확장 수치
        /// </summary>
        public static int GetRuneInventoryExpansion(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of runeInventoryExpansion.
            return instance._sheet[tableNo].runeInventoryExpansion;
        }


        /// <summary>
        /// 각성 보관함 확장 수치
        /// </summary>
        public static int GetDedicatedInventoryExpansion(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of dedicatedInventoryExpansion.
            return instance._sheet[tableNo].dedicatedInventoryExpansion;
        }


        /// <summary>
        /// 레이드 열쇠 청동
        /// </summary>
        public static int GetRaidKeyBronze(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // The bronze, silver and gold key values are three separate columns, each returned as
            // stored.
            return instance._sheet[tableNo].raidKeyBronze;
        }


        /// <summary>
        /// 레이드 열쇠 은
        /// </summary>
        public static int GetRaidKeySilver(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of raidKeySilver.
            return instance._sheet[tableNo].raidKeySilver;
        }


        /// <summary>
        /// 레이드 열쇠 황금
        /// </summary>
        public static int GetRaidKeyGold(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of raidKeyGold.
            return instance._sheet[tableNo].raidKeyGold;
        }


        /// <summary>
        /// 아이템 강화 재료 최대 개수
        /// </summary>
        public static int GetUpgradeItemMaxCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of upgradeItemMaxCount.
            return instance._sheet[tableNo].upgradeItemMaxCount;
        }


        /// <summary>
        /// pvp초기화후필요게임수
        /// </summary>
        public static int GetAfterResetPvpAndRequiredGame(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of afterResetPvpAndRequiredGame.
            return instance._sheet[tableNo].afterResetPvpAndRequiredGame;
        }


        /// <summary>
        /// 믹스필요최소등급
        /// </summary>
        public static int GetMinMixableRarity(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of minMixableRarity, the lower partner of maxMixableRarity.
            return instance._sheet[tableNo].minMixableRarity;
        }


        /// <summary>
        /// Gem아이템가챠기본N
        /// </summary>
        public static int GetGemItemGachaDefaultNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of gemItemGachaDefaultNo.
            return instance._sheet[tableNo].gemItemGachaDefaultNo;
        }


        /// <summary>
        /// Gem아이템가챠보너스N
        /// </summary>
        public static int GetGemItemGachaBonusNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is the first item bonus number. secondGemItemGachaBonusNo, which comes next, is
            // its own column.
            return instance._sheet[tableNo].gemItemGachaBonusNo;
        }

        /// <summary>
        /// 두번째 Gem아이템가챠보너스N
        /// </summary>
        public static int GetSecondGemItemGachaBonusNo(int tableNo)
        {
            if( !instance._sheet.ContainsKey(tableNo) )
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다." );
            }

            // This is a plain int read of secondGemItemGachaBonusNo.
            return instance._sheet[tableNo].secondGemItemGachaBonusNo;
        }

        /// <summary>
        /// 아이템 가챠 무료 가챠 시간 (초 단위)
        /// </summary>
        public static int GetFreeGemItemGachaCoolTimeSec(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of freeGemItemGachaCoolTimeSec.
            return instance._sheet[tableNo].freeGemItemGachaCoolTimeSec;
        }


        /// <summary>
        /// 이벤트 전체 가챠 샵
        /// </summary>
        public static int GetEventAllItemGachaShopNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of eventAllItemGachaShopNo.
            return instance._sheet[tableNo].eventAllItemGachaShopNo;
        }


        /// <summary>
        /// 이벤트 무기만 가챠 샵
        /// </summary>
        public static int GetEventWeaponItemGachaShopNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of eventWeaponItemGachaShopNo.
            return instance._sheet[tableNo].eventWeaponItemGachaShopNo;
        }


        /// <summary>
        /// 이벤트 보호 만 가챠 샵
        /// </summary>
        public static int GetEventProtectionItemGachaShopNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of eventProtectionItemGachaShopNo.
            return instance._sheet[tableNo].eventProtectionItemGachaShopNo;
        }


        /// <summary>
        /// 이벤트 악세 만 가챠 샵
        /// </summary>
        public static int GetEventAccessoryItemGachaShopNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of eventAccessoryItemGachaShopNo.
            return instance._sheet[tableNo].eventAccessoryItemGachaShopNo;
        }


        /// <summary>
        /// 이벤트 룬 가챠 샵
        /// </summary>
        public static int GetEventRuneItemGachaShopNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of eventRuneItemGachaShopNo.
            return instance._sheet[tableNo].eventRuneItemGachaShopNo;
        }


        /// <summary>
        /// 이벤트 WPA 가챠 샵
        /// </summary>
        public static int GetEventWPAItemGachaShopNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of eventWPAItemGachaShopNo.
            return instance._sheet[tableNo].eventWPAItemGachaShopNo;
        }


        /// <summary>
        /// 클라이언트에서 표시하기위해 무료 CP가챠 인덱스
        /// </summary>
        public static int GetFreeCpGachaIndex(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of freeCpGachaIndex, separate from freeCpGachaCoolTimeSec.
            return instance._sheet[tableNo].freeCpGachaIndex;
        }


        /// <summary>
        /// 클라이언트에서 표시하기위해 무료 Gem크리쳐 가챠 인덱스
        /// </summary>
        public static int GetFreeGemCreatureGachaIndex(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of freeGemCreatureGachaIndex.
            return instance._sheet[tableNo].freeGemCreatureGachaIndex;
        }


        /// <summary>
        /// 클라이언트에서 표시하기 위해 무료 Gem아이템 가챠 인덱스
        /// </summary>
        public static int GetFreeGemItemGachaIndex(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of freeGemItemGachaIndex.
            return instance._sheet[tableNo].freeGemItemGachaIndex;
        }


        /// <summary>
        /// 룬을 사용하기 위해 초월해야 하는 횟수
        /// </summary>
        public static int GetRuneUnlockTranscendenceCount(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of runeUnlockTranscendenceCount.
            return instance._sheet[tableNo].runeUnlockTranscendenceCount;
        }


        /// <summary>
        /// 환영 보상 시작 넘버
        /// </summary>
        public static int GetWelcomeRewardStartNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of welcomeRewardStartNo.
            return instance._sheet[tableNo].welcomeRewardStartNo;
        }


        /// <summary>
        /// 유저 최대 랭크
        /// </summary>
        public static int GetMaxUserRank(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of maxUserRank.
            return instance._sheet[tableNo].maxUserRank;
        }


        /// <summary>
        /// Pvp 데이터 리셋 결과시 리셋 최소 래더점수(이하인 경우 이하 점수로 리셋)
        /// </summary>
        public static int GetPvPResetMinLadderScore(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This returns the lower reset bound only. No clamping of any ladder score happens in
            // this class.
            return instance._sheet[tableNo].pvPResetMinLadderScore;
        }


        /// <summary>
        /// Pvp 데이터 리셋 결과시 리셋 최대 래더점수(이상인 경우 이상 점수로 리셋)
        /// </summary>
        public static int GetPvPResetMaxLadderScore(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is the upper partner of pvPResetMinLadderScore, and the two are not checked
            // against each other.
            return instance._sheet[tableNo].pvPResetMaxLadderScore;
        }


        /// <summary>
        /// 아이템 강화 효율 상승 수치
        /// </summary>
        public static int GetHighItemUpgradeSetValue(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of highItemUpgradeSetValue.
            return instance._sheet[tableNo].highItemUpgradeSetValue;
        }


        /// <summary>
        /// 매일 체류 보상 일별 누적 보상 번호
        /// </summary>
        public static int GetDailyRetentionReward(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of dailyRetentionReward.
            return instance._sheet[tableNo].dailyRetentionReward;
        }


        /// <summary>
        /// 타입 1의 가챠 결과 해당 개체 수 이상 키우고 있을 경우 출력되는 값
        /// </summary>
        public static int GetGachaPushGemValue1(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // gachaPushGemValue1 and gachaPushGemValue2 are separate columns. Choosing between
            // them is left to callers.
            return instance._sheet[tableNo].gachaPushGemValue1;
        }


        /// <summary>
        /// 타입 1의 가챠 결과 해당 개체 가 없을 경우 출력되는 값
        /// </summary>
        public static int GetGachaPushGemValue2(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of gachaPushGemValue2.
            return instance._sheet[tableNo].gachaPushGemValue2;
        }


        /// <summary>
        /// 1회 구매 상품 리셋 날짜
        /// </summary>
        public static int GetFirstPurchaseResetDate(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of firstPurchaseResetDate, returned as a number with no
            // date conversion.
            return instance._sheet[tableNo].firstPurchaseResetDate;
        }


        /// <summary>
        /// 챌린지 아레나 전투 최대 턴 제한
        /// </summary>
        public static int GetChallengeArenaLimitTurn(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of challengeArenaLimitTurn.
            return instance._sheet[tableNo].challengeArenaLimitTurn;
        }


        /// <summary>
        /// 지옥 모드 탐색 월드 넘버
        /// </summary>
        public static int GetLastHellWorldNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of lastHellWorldNo.
            return instance._sheet[tableNo].lastHellWorldNo;
        }


        /// <summary>
        /// 지옥 모드 탐색 지역 넘버
        /// </summary>
        public static int GetLastHellRegionNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of lastHellRegionNo.
            return instance._sheet[tableNo].lastHellRegionNo;
        }


        /// <summary>
        /// 지옥 모드 탐색 던전 넘버
        /// </summary>
        public static int GetLastHellDungeonNo(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of lastHellDungeonNo.
            return instance._sheet[tableNo].lastHellDungeonNo;
        }


        /// <summary>
        /// PvP돌연사연출 시작턴
        /// </summary>
        public static int GetSuddenDeathStartTurn(int tableNo)
        {
            if (!instance._sheet.ContainsKey(tableNo))
            {
                CommonUtil.Assert(false, "테이블에 tableNo(" + tableNo + "이 존재하지 않습니다.");
            }

            // This is a plain int read of suddenDeathStartTurn. It is not compared with
            // turnLimitTime or any other turn column here.
            return instance._sheet[tableNo].suddenDeathStartTurn;
        }
    }
}
