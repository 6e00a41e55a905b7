/*
 * Holds one side of a battle, a player party or an enemy group, and runs its members through a
 * fight. Init must run first: it creates the member list and the scratch list that UpdateOrder
 * swaps with it. InitAction then moves living members to the front, assigns front and rear
 * positions, and initialises each member's FightActions against the opposing group. Each turn, the
 * Update*Action methods choose an action for each member, and the All*Damage methods spread area
 * damage over living members. GetReward totals experience, gold and dropped items from enemy
 * members, and the skill queries fold member values into a group average, maximum or minimum.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
    /// <summary>
    /// 自分グループ
    /// </summary>
    public class CharGroup
    {
        /// <summary>
        /// Capacity limits for the player side and an enemy side; no method in this class checks
        /// them when members are added.
        /// </summary>
        public const int MaxMyGroupMember = 6;
        public const int MaxEnemyGroupMember = 20;

        /// <summary>
        /// Live member list in battle order. It is null until one of the Init overloads runs, and
        /// UpdateOrder replaces this reference with the reordered list.
        /// </summary>
        protected List<CharStatus> members;
        /// <summary>
        /// Scratch list that UpdateOrder fills and then swaps with members, so the two lists trade
        /// roles on every reorder instead of a new list being allocated.
        /// </summary>
        protected List<CharStatus> members_reserve;
        //フロントポジションになる人数
        protected int front_char_max = 3;

        //ゲットしたアイテムリスト
        protected List<ItemParameter> pickedup_items = new List<ItemParameter>();
        //ゲットしたゴールド
        protected int pickedup_gold;
        //クエストアイテム(宝箱アイテム)
        protected List<QuestItem> quest_items = new List<QuestItem>();

        /// <summary>
        /// Returns the live list itself, so callers that add, remove or reorder through it change
        /// the group directly.
        /// </summary>
        public List<CharStatus> Members { get { return members; } }
        public int FrontCharMax
        {
            get { return front_char_max; }
            set { front_char_max = value; }
        }
        /// <summary>
        /// Highest CharLevel among all members, dead ones included; 0 for an empty group.
        /// </summary>
        public int MaxCharLevel
        {
            get
            {
                int m = 0;
                foreach (CharStatus cs in Members)
                {
                    if (m < cs.CharLevel) m = cs.CharLevel;
                }
                return m;
            }
        }

        /// <summary>
        /// 生存者(死亡していないキャラクター)の数
        /// </summary>
        public int AliveMemberNum
        {
            // Counts members whose condition is not dead; a member that is alive but cannot act
            // still counts.
            get
            {
                int n = 0;
                foreach (CharStatus cs in Members)
                {
                    if (!cs.IsConditionDead) n++;
                }
                return n;
            }
        }
        /// <summary>
        /// Gold, items and quest items gathered by the group are kept here; each setter replaces
        /// the stored value or list outright rather than adding to it.
        /// </summary>
        public int PickedUpGold
        {
            get { return pickedup_gold; }
            set { pickedup_gold = value; }
        }

        /// <summary>
        /// 拾ったアイテムリスト;
        /// </summary>
        public List<ItemParameter> PickedUpItems
        {
            get { return pickedup_items; }
            set { pickedup_items = value; }
        }

        public List<QuestItem> QuestItems
        {
            get { return quest_items; }
            set { quest_items = value; }
        }

        /// <summary>
        /// Leaves both member lists null, so Init must be called before any member-related property
        /// or method is used.
        /// </summary>
        public CharGroup()
        {
        }

        /// <summary>
        /// 生成する
        /// </summary>
        /// <param name="n">初期人数</param>
        public void Init(int n)
        {
            // n only sets the initial capacity; the group starts with no members.
            members = new List<CharStatus>(n);
            members_reserve = new List<CharStatus>(n);
        }

        /// <summary>
        /// 生成する
        /// </summary>
        public void Init(List<CharStatus> lst)
        {
            // Copies the references from lst into a new list, so later adds or removes on lst do
            // not change the group, while the CharStatus objects themselves are shared.
            members = new List<CharStatus>(lst);
            members_reserve = new List<CharStatus>(lst.Count);
        }

        /// <summary>
        /// 全滅
        /// </summary>
        public bool IsAllDead()
        {
            // Returns true when no member is alive, which includes an empty group.
            foreach (CharStatus cs in members)
            {
                if (!cs.IsConditionDead) return false;
            }
            return true;
        }

        /// <summary>
        /// 戦闘行動可能
        /// </summary>
        public bool IsActionable()
        {
            // True as soon as one member has IsConditionEnable set; false for an empty group or
            // when no member is enabled.
            foreach (CharStatus cs in members)
            {
                if (cs.IsConditionEnable) return true;
            }
            return false;
        }

        /// <summary>
        /// メンバーの一覧の順番を変更する
        /// 行動して死んだメンバーの順番を入れ替える
        /// </summary>
        public void UpdateOrder()
        {
            //死んだ人を後にするリストに入れる
            members_reserve.Clear();
            // The first pass keeps living members in their current order.
            foreach (CharStatus cs in members)
            {
                if (!cs.IsConditionDead) members_reserve.Add(cs);
            }
            // The second pass appends the remaining dead members, again in order, so the split is
            // stable. Example: [A dead, B, C, D dead, E] becomes [B, C, E, A, D].
            foreach (CharStatus cs in members)
            {
                if (!members_reserve.Contains(cs)) members_reserve.Add(cs);
            }
            //入れ替えて
            members.Clear();

            // Swaps the filled scratch list into members and keeps the cleared old list as the
            // next scratch buffer.
            List<CharStatus> tmp_lst = members;
            members = members_reserve;
            members_reserve = tmp_lst;

            //フロント部分を決める
            for (int i = 0; i < Members.Count; i++)
            {
                CharStatus cs = Members[i];
                cs.SequenceNo = i;
                // The first FrontCharMax entries become front and the rest rear. With FrontCharMax
                // 3, the example order puts B, C and E in front and A and D at the rear, and
                // SequenceNo always matches the new index.
                if (i < FrontCharMax)
                {
                    cs.Position = CharStatus.FightPositions.Front;
                }
                else
                {
                    cs.Position = CharStatus.FightPositions.Rear;
                }
            }
        }

        /// <summary>
        /// キャラクターの行動を初期化する
        /// </summary>
        public void InitAction(CharGroup grp)
        {
            // Reordering first makes positions and SequenceNo current before each member's actions
            // are initialised, with this group as its own side and grp as the opponent.
            UpdateOrder();
            for (int i = 0; i < Members.Count; i++)
            {
                CharStatus cs = Members[i];
                cs.FightActions.FightInit(this, grp);
            }
        }

        /// <summary>
        /// キャラクターの行動を更新する
        /// </summary>
        public void UpdateAction(CharGroup grp)
        {
            // Advances every member's action state through FightUpdate, dead members included.
            for (int i = 0; i < Members.Count; i++)
            {
                CharStatus cs = Members[i];
                cs.FightActions.FightUpdate();
            }
        }

        /// <summary>
        /// キャラクターの行動を全て何もしないにセットする
        /// </summary>
        public void UpdateActionNothing()
        {
            // Sets every member, alive or dead, to the do-nothing action.
            for (int i = 0; i < Members.Count; i++)
            {
                CharStatus cs = Members[i];
                cs.FightActions.SetActionNothing();
            }
        }

        /// <summary>
        /// 全キャラクターの行動を更新する
        /// </summary>
        public void UpdateEnemyControlAction(Random rnd)
        {
            // Overrides actions only for members under enemy control; other living, enabled
            // members keep whatever action was already chosen. Dead or disabled members are reset
            // to nothing first.
            for (int i = 0; i < Members.Count; i++)
            {
                CharStatus cs = Members[i];
                if (cs.IsConditionDead)
                {
                    cs.FightActions.SetActionNothing();
                    continue;
                }

                if (!cs.IsConditionEnable)
                {
                    cs.FightActions.SetActionNothing();
                    continue;
                }

                // A member not under enemy control keeps its existing action untouched.
                if (!cs.CharCondition.IsEnemyControl())
                {
                    //同士討ち状態でなければ何もしない
                    continue;
                }

                //暴走中は何もしない
                if (CharStatusEnemy.TacticsActiveSkillBerserk(cs)) continue;

                //支配中でなければ
                if (!ConditionParamDominated.IsDominated(cs))
                {
                    //魔法攻撃できるなら魔法攻撃する
                    if (CharStatusEnemy.TacticsMagicAttack(cs, this, rnd)) continue;
                }

                // This group itself is passed to the target selector. When no target comes back,
                // the member is set to do nothing.
                CharStatus t_cs = CharStatusEnemy.TacticsAttackSelectForEnemyControl(cs, this, rnd);
                if (t_cs != null)
                {
                    cs.FightActions.SetActionAttackEnemyControl(t_cs);
                }
                else
                {
                    //対象がいないので何もしない
                    cs.FightActions.SetActionNothing();
                }
            }
        }

        /// <summary>
        /// 敵の行動を更新する
        /// </summary>
        public void UpdateEnemyAction(CharGroup grp, Random rnd)
        {
            for (int i = 0; i < Members.Count; i++)
            {
                // Every member must be a CharStatusEnemy, because each is cast without a check and
                // any other type throws InvalidCastException.
                CharStatusEnemy cs = (CharStatusEnemy)Members[i];
                // FightUpdate runs for every member before any skip, so dead and disabled enemies
                // still have their action state advanced.
                cs.FightActions.FightUpdate();
                if (cs.IsConditionDead)
                {
                    cs.FightActions.SetActionNothing();
                    continue;
                }

                if (!cs.IsConditionEnable)
                {
                    cs.FightActions.SetActionNothing();
                    continue;
                }

                //同士討ち条件時の行動
                if (cs.CharCondition.IsEnemyControl())
                {
                    //暴走中は何もしない
                    if (CharStatusEnemy.TacticsActiveSkillBerserk(cs)) continue;

                    //洗脳中は
                    if (ConditionParamDominated.IsBrainwashed(cs))
                    {
                        //魔法攻撃できるなら魔法攻撃する
                        if (CharStatusEnemy.TacticsMagicAttack(cs, this, rnd)) continue;
                    }

                    // Under enemy control, magic is tried only while brainwashed, whereas
                    // UpdateEnemyControlAction tries it whenever the member is not dominated. The
                    // continue below stops the enemy's normal Tactics from also running.
                    CharStatus t_cs = CharStatusEnemy.TacticsAttackSelectForEnemyControl(cs, this, rnd);
                    if (t_cs != null)
                    {
                        cs.FightActions.SetActionAttackEnemyControl(t_cs);
                    }
                    else
                    {
                        //対象がいないので何もしない
                        cs.FightActions.SetActionNothing();
                    }
                    continue;
                }

                //敵の戦略に沿った行動
                cs.Tactics(this, grp, rnd);
            }
        }

        /// <summary>
        /// Passes the same Random and optional logger to each member's turn update, in list order.
        /// </summary>
        public void UpdateTurn(Random rnd, RpgLogger log = null)
        {
            foreach (CharStatus cs in Members)
            {
                cs.UpdateTurn(rnd, log);
            }
        }

        public FightReward GetReward(int lvl, Random rnd)
        {
            // Only CharStatusEnemy members contribute. Gold is summed unscaled, while experience
            // is scaled by s = lvl - AgreementLevel.
            int sum_exp = 0;
            int sum_gold = 0;
            List<ItemParameter> item_list = new List<ItemParameter>(Members.Count);

            for (int i = 0; i < Members.Count; i++)
            {
                CharStatus cs = Members[i];
                if (cs is CharStatusEnemy)
                {
                    CharStatusEnemy cs_e = (CharStatusEnemy)cs;
                    sum_gold += cs_e.GivesGold;
                    int s = lvl - cs_e.AgreementLevel;

                    switch (s)
                    {
                        // Integer division happens before multiplication, so GivesExp 10 at s = -3
                        // gives 10 / 4 * 7 = 14, and GivesExp 100 gives 175.
                        case -3:
                            sum_exp += cs_e.GivesExp / 4 * 7;
                            break;
                        case -2:
                            sum_exp += cs_e.GivesExp / 4 * 6;
                            break;
                        case -1:
                            sum_exp += cs_e.GivesExp / 4 * 5;
                            break;
                        case 0:
                            sum_exp += cs_e.GivesExp;
                            break;
                        // At s = 1 the reward is halved and at s = 2 quartered, so GivesExp 100
                        // yields 50 and 25.
                        case 1:
                            sum_exp += cs_e.GivesExp / 2;
                            break;
                        case 2:
                            sum_exp += cs_e.GivesExp / 4;
                            break;
                        // An s of 3 or more gives no experience. An s of -4 or less, where lvl is
                        // below AgreementLevel, doubles it, so 100 becomes 200.
                        default:
                            if (lvl < cs_e.AgreementLevel)
                            {
                                sum_exp += cs_e.GivesExp * 2;
                            }
                            break;
                    }

                    if (cs_e.ItemIncidence > 0)
                    {
                        // rnd.Next(100) yields 0 to 99, so ItemIncidence acts as a percent chance:
                        // 30 draws an item 30 times in 100, and 100 or more always draws. A null
                        // item from GetRewardItem is skipped.
                        if (cs_e.ItemIncidence > rnd.Next(100))
                        {
                            ItemParameter item = cs_e.GetRewardItem(rnd);
                            if (item != null) item_list.Add(item);
                        }
                    }
                }
            }
            return new FightReward(sum_exp, sum_gold, item_list);
        }

		/// <summary>
		/// Has each member's condition reset its end-of-fight state, passing the member itself.
		/// </summary>
		public void ResetFightEnd()
        {
            foreach (CharStatus cs in Members)
            {
                cs.CharCondition.ResetFightEnd(cs);
            }
        }

        /// <summary>
        /// 範囲攻撃用の対象キャラクターを返す
        /// </summary>
        /// <param name="cs">中心になるキャラクター</param> 
        /// <param name="nChars">範囲の数</param> 
        /// <returns>対象キャラクター一覧</returns> 
        public List<CharStatus> GetNearChars(CharStatus cs, int nChars)
        {
            // A character that is not in this group yields an empty list.
            if (!Members.Contains(cs)) return new List<CharStatus>(0);

            // When the range covers the whole group, the live member list itself is returned, not
            // a copy.
            if (nChars >= Members.Count) return Members;
            // The window of nChars members is centred on cs and shifted so that it always fits.
            // Example with 6 members and nChars 3: cs at index 5 gives start 4, which would run
            // past the end, so start becomes 3 and indexes 3 to 5 are returned. cs at index 0
            // gives start -1, clamped to 0, so indexes 0 to 2 are returned.
            int headRange = nChars / 2;
            int index = Members.IndexOf(cs);
            index -= headRange;
            if (index < 0) index = 0;
            int curRange = index + (nChars - 1);
            if (curRange >= Members.Count) index = Members.Count - nChars;

            List<CharStatus> cs_list = new List<CharStatus>(nChars);
            for (int i = index; i < index + nChars; i++)
            {
                cs_list.Add(Members[i]);
            }
            return cs_list;
        }

        /// <summary>
        /// Hits every living member with base_dmg, plus 0 to rnd_dmg - 1 extra when rnd is given. A
        /// member for whom ExpendReflection returns true is logged and skipped instead of taking
        /// damage.
        /// </summary>
        public void AllPhysicalDamage(int base_dmg, int rnd_dmg = 0, Random rnd = null, RpgLogger log = null)
        {
            foreach (CharStatus cs in Members)
            {
                if (cs.IsConditionDead) continue;

                if (ConditionParamReflectionPhysical.ExpendReflection(cs))
                {
                    if (log != null) log.AddLine(cs.CharName + "は跳ね返した");
                    continue;
                }

                int dmg = base_dmg;
                if (rnd_dmg > 0 && rnd != null) dmg += rnd.Next(rnd_dmg);
                cs.PhysicalDamage(dmg, false, true, false, false, log);
            }
        }

        /// <summary>
        /// 全体物理攻撃ダメージ(防御判定付き)
        /// </summary>
        public void AllPhysicalDamageDef(int atk, int base_dmg, int rnd_dmg, Random rnd, RpgLogger log = null)
        {
            foreach (CharStatus cs in Members)
            {
                if (cs.IsConditionDead) continue;

                // Defence check: a member succeeds when defense + 50 exceeds dc = atk + 0..99, so
                // defense 30 against atk 40 succeeds on rolls 0 to 39. rnd.Next is called here
                // without a null check, so rnd must be given.
                int def = cs.GetDefense(false, null) + 50;
                int dc = atk + rnd.Next(100);

                //防御判定に成功した場合
                if (def > dc)
                {
                    //回避判定
                    int eva = cs.GetDefenseEvasion() + 50;
                    // After a successful defence, the same dc is reused for evasion and then
                    // parry, each against its own value + 50. Reflection is checked only after
                    // evasion fails, so an evaded hit never reaches it.
                    if (eva > dc)
                    {
                        if (log != null) log.AddLine(cs.CharName + "は回避した");
                        continue;
                    }

                    //魔法反射(物理)
                    if (ConditionParamReflectionPhysical.ExpendReflection(cs))
                    {
                        if (log != null) log.AddLine(cs.CharName + "は跳ね返した");
                        continue;
                    }

                    //受け流し
                    int par = cs.GetDefenseParry() + 50;
                    if (par > dc)
                    {
                        if (log != null) log.AddLine(cs.CharName + "は受け流した");
                        continue;
                    }

                    //受け止め
                    if (log != null) log.AddLine(cs.CharName + "は受け止めた");
                    int dmg = base_dmg;
                    if (rnd_dmg > 0)
                    {
                        if (rnd != null) dmg += rnd.Next(rnd_dmg);
                    }
                    // Blocked hit: full damage is applied, and this call differs from the
                    // failed-defence call below only in its fourth argument being true.
                    cs.PhysicalDamage(dmg, false, true, true, false, log);
                }
                //防御判定に失敗した場合
                else
                {
                    //魔法反射(物理)
                    if (ConditionParamReflectionPhysical.ExpendReflection(cs))
                    {
                        if (log != null) log.AddLine(cs.CharName + "は跳ね返した");
                        continue;
                    }

                    int dmg = base_dmg;
                    if (rnd_dmg > 0 && rnd != null) dmg += rnd.Next(rnd_dmg);
                    cs.PhysicalDamage(dmg, false, true, false, false, log);
                }
            }
        }

        /// <summary>
        /// Fire damage with no avoidance roll: every living member takes base_dmg plus an optional
        /// 0 to rnd_dmg - 1.
        /// </summary>
        public void AllFireDamage(int base_dmg, int rnd_dmg = 0, Random rnd = null, RpgLogger log = null)
        {
            foreach (CharStatus cs in Members)
            {
                if (cs.IsConditionDead) continue;
                int dmg = base_dmg;
                if (rnd_dmg > 0 && rnd != null) dmg += rnd.Next(rnd_dmg);
                cs.FireDamage(dmg, log);
            }
        }

        /// <summary>
        /// 範囲攻撃コード用の炎属性ダメージ
        /// </summary>
        /// <param name="base_dmg">基礎ダメージ</param>
        /// <param name="rnd_dmg">ランダムダメージ上限値</param>
        /// <param name="rnd">乱数生成オブジェクト</param>
        /// <param name="log">ロガーオブジェクト</param>
        public void AllFireDamageEva(int dc, int base_dmg, int rnd_dmg, Random rnd, RpgLogger log = null)
        {
            foreach (CharStatus cs in Members)
            {
                if (cs.IsConditionDead) continue;
                // A hit lands only when evasion + 50 is below dc + 0..99, and a tie counts as
                // evaded. Example: evasion 30 and dc 20 hit on rolls 61 to 99, 39 times in 100.
                // rnd is used without a null check, so it must be given.
                int def = cs.GetEvasion() + 50;
                int v = dc + rnd.Next(100);
                if (def < v)
                {
                    int dmg = base_dmg;
                    if (rnd_dmg > 0 && rnd != null) dmg += rnd.Next(rnd_dmg);
                    cs.FireDamage(dmg, log);
                }
                else
                {
                    if (log != null) log.AddLine(cs.CharName + "は回避した");
                    continue;
                }
            }
        }

        public void AllColdDamage(int base_dmg, int rnd_dmg = 0, Random rnd = null, RpgLogger log = null)
        {
            foreach (CharStatus cs in Members)
            {
                if (cs.IsConditionDead) continue;
                int dmg = base_dmg;
                if (rnd_dmg > 0 && rnd != null) dmg += rnd.Next(rnd_dmg);
                cs.ColdDamage(dmg, log);
            }
        }

        /// <summary>
        /// 範囲攻撃コード用の冷気属性ダメージ
        /// </summary>
        /// <param name="base_dmg">基礎ダメージ</param>
        /// <param name="rnd_dmg">ランダムダメージ上限値</param>
        /// <param name="rnd">乱数生成オブジェクト</param>
        /// <param name="log">ロガーオブジェクト</param>
        public void AllColdDamageEva(int dc, int base_dmg, int rnd_dmg, Random rnd, RpgLogger log = null)
        {
            // Uses the same roll and rules as AllFireDamageEva, with cold damage applied instead.
            foreach (CharStatus cs in Members)
            {
                if (cs.IsConditionDead) continue;
                int def = cs.GetEvasion() + 50;
                int v = dc + rnd.Next(100);
                if (def < v)
                {
                    int dmg = base_dmg;
                    if (rnd_dmg > 0 && rnd != null) dmg += rnd.Next(rnd_dmg);
                    cs.ColdDamage(dmg, log);
                }
                else
                {
                    if (log != null) log.AddLine(cs.CharName + "は回避した");
                    continue;
                }
            }
        }

        /// <summary>
        /// グループのスキル(逃げる)値を返す
        /// </summary>
        public int GetSkillEscape()
        {
            int esc = 0;
            // An empty group returns 0 before the division. Otherwise the integer average
            // truncates, so escapes of 10 and 15 give 12.
            if (Members.Count == 0) return 0;
            foreach (CharStatus cs in Members)
            {
                int s = cs.GetEscape();
                esc += s;
            }
            return (esc / Members.Count);
        }

        /// <summary>
        /// グループ内でのスキル(感知)の最大値を返す
        /// </summary>
        public int GetSense()
        {
            // Starts at 0, so an empty group, or one whose values are all negative, gives 0.
            int sense = 0;
            foreach (CharStatus cs in Members)
            {
                int s = cs.GetSense();
                if (sense < s) sense = s;
            }
            return sense;
        }

        /// <summary>
        /// グループ内でのスキル(潜伏)の最小値を返す
        /// </summary>
        public int GetHide()
        {
            // -1 marks that no value has been taken yet and is what an empty group returns;
            // otherwise the lowest member value is kept.
            int hs = -1;
            foreach (CharStatus cs in Members)
            {
                int s = cs.GetHide();
                if (hs < 0)
                {
                    hs = s;
                }
                else if (hs > s)
                {
                    hs = s;
                }
            }
            return hs;
        }

        /// <summary>
        /// グループ内でのスキル(解除)の最大値を返す
        /// </summary>
        public int GetTSkillRelease()
        {
            // Same maximum scan as GetSense, over each member's GetRelease value.
            int sense = 0;
            foreach (CharStatus cs in Members)
            {
                int s = cs.GetRelease();
                if (sense < s) sense = s;
            }
            return sense;
        }

        /// <summary>
        /// クエストアイテムが可能かどうか
        /// </summary>
        public bool IsEnableQuestItem(int id)
        {
            // Linear search; true when any held quest item has the given ItemID.
            foreach (QuestItem i in QuestItems)
            {
                if(i.ItemID == id) return true;
            }
            return false;
        }

    }
}
