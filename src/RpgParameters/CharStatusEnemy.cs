/*
 * Gives battle enemies their reward values, level-scaled skill setup and turn-by-turn tactics. A
 * creator fills the enemy values with SetupEnemyParam, then calls SkillInitialSet and
 * SkillLevelUp. During combat Tactics is called once per turn, and the CharStatusHumanoid override
 * chains the helper checks in a fixed order: move forward, change weapon and shield, class magic,
 * a chance of berserk, then a plain attack with defence as the fallback. Each TacticsMagic* helper
 * either records one spell through FightActions and returns true, or returns false so the next
 * check runs. Several helpers that scan their own group cast every member to CharStatusEnemy, so
 * those groups must hold only enemies.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using RpgParameters;

using static RpgParameters.SkillParameter;

namespace RpgParameters {
    /// <summary>
    /// Base enemy that holds what defeating it yields and its preferred fighting row. It supplies a
    /// default turn plus reusable tactic helpers that subclasses combine in their own Tactics
    /// overrides.
    /// </summary>
    public class CharStatusEnemy : CharStatus, IEnemyParameter {

        #region 列挙子

        /// <summary>
        /// 突撃判断列挙型です。
        /// </summary>
        public enum TacticsAttack {
            AttackFixedEnemy,           // 固定敵攻撃
            AttackRandomEnemy,          // ランダム敵攻撃 : 未指定の時、こっちにしてください
            AttackLastAttackEnemy,      // 最後に攻撃してきた敵攻撃
            AttackConcentratedAttack,   // 集中攻撃
            AttackPriortyPriest,        // 司祭優先攻撃
            AttackPriortyWizard,        // 魔術師優先攻撃
        } // TacticsAttack

        /// <summary>
        /// 防御判断列挙型です。
        /// </summary>
        public enum TacticsDefense {
            Nothing,                    // 何もしない
            LowHPEscape,                // HP低下時逃走
            FireEscape,                 // 炎攻撃受け時、逃走
            FlamingEscape,              // 炎攻撃のスライム類が出現時、逃走
            LowHPDefense,               // HP低下時防御
            LowHPDefenseWithPriest,     // HP低下時防御、但し司祭がいる時は防御しない
            DefenseEnemyStrongWithWiz   // 相手が強そうな時、魔法使い呼んで防御
        } // TacticsDefense

        /// <summary>
        /// 攻守に渡る魔法ですが、指示する魔法をある程度限定する列挙型です。
        /// </summary>
        public enum TacticsPMagic {
            /// <summary>
            /// 何もしない
            /// </summary>
            Nothing,
            /// <summary>
            /// 回復魔法のみ
            /// </summary>
            HealOnly,
            /// <summary>
            /// 能力強化魔法のみ
            /// </summary>
            EnhOnly,
            /// <summary>
            /// 特殊魔法出力
            /// </summary>
            ResistOnly,
            /// <summary>
            /// 攻撃魔法のみ
            /// </summary>
            AttackOnly,
            /// <summary>
            /// 攻撃魔法優先で指示
            /// </summary>
            AttackAndHeal,
            /// <summary>
            /// 全指示
            /// </summary>
            All,

        } // TacticsPMagic

        #endregion

        #region メンバー変数

        protected int enemy_exp;            // 相手を倒した時に得られる経験値
        protected int enemy_agreement_lvl;  // 説得で仲間になる人のレベル
        protected int enemy_gold;           // 相手がたんまり持っている金額
        protected int item_incidence;       // アイテムの出現度
        protected FightPositions best_pos;  // 一番いい位置。自由にさせたいときはBest

        #endregion

        #region プロパティ

        /// <summary>
        /// 相手を倒した時に得られる経験値です。
        /// </summary>
        public virtual int GivesExp {
            get {
                return enemy_exp;
            }
        }

        /// <summary>
        /// 説得で仲間になる人のレベルです。
        /// </summary>
        public virtual int AgreementLevel {
            get {
                return enemy_agreement_lvl;
            }
        }

        /// <summary>
        /// 相手がたんまり持っている金額です。
        /// </summary>
        public virtual int GivesGold {
            get {
                return enemy_gold;
            }
        }

        /// <summary>
        /// アイテムの出現度です。
        /// </summary>
        public virtual int ItemIncidence {
            get {
                return item_incidence;
            }
        }

        /// <summary>
        /// 一番いい位置です。
        /// </summary>
        public FightPositions BestPos {
            get {
                return best_pos;
            }
            set {
                best_pos = value;
            }
        }

        #endregion

        public CharStatusEnemy() { }

		#region メンバー変数初期化

        /// <summary>
        /// 敵のためのパラメータに値を設定します。
        /// </summary>
        /// <param name="ep">相手を倒したときに得られる経験値</param>
        /// <param name="lvl">説得で仲間になる人のレベル(0が既定。現在は未使用)</param>
        /// <param name="gold">相手がたんまり持っている金額(0が既定。現在は未使用)</param>
        /// <param name="itm">アイテム出現値(0だとアイテムは出現しない)</param>
        public void SetupEnemyParam(int ep, int lvl,int gold, int itm) {
            enemy_exp = ep;
            enemy_agreement_lvl = lvl;
            // Stored gold is scaled by the level argument. SetupEnemyParam(40, 5, 15, 15) stores
            // 75 gold, and a level of 0 gives 0 gold whatever the gold argument is.
            enemy_gold = gold * lvl;
            item_incidence = itm;
        }

        /// <summary>
        /// 自動習得スキルを習得するメソッドの総合パッケージ的メソッドです。
        /// </summary>
        public void SkillInitialSet() {

            // Race skills are set before class skills. A null list from either auto-learning call
            // means there is nothing to add, and that call's result is skipped.
            List<SkillKinds> skills_r = CharSkills.AutoNewLearningRaceSkill(this);
            if(skills_r != null) {
                Skills.SetSkills(skills_r, this);
            }
            List<SkillKinds> skills_c = CharSkills.AutoNewLearningClassSkill(this);
            if(skills_c != null) {
                Skills.SetSkills(skills_c, this);
            }
        }

        /// <summary>
        /// レベルによって習得することが出来たスキルを習得するメソッドの総合パッケージ的メソッドです。
        /// </summary>
        public void SkillLevelUp(int lvl) {

            // Runs once per level above 1, so lvl 5 gives four passes and lvl 1 or less gives
            // none. Each pass raises the current class level by one, so a character built at class
            // level 1 ends at level lvl. A class not listed leaves every class level unchanged,
            // but the skill checks still run.
            for(int i = 2; i <= lvl; i++) {
                switch(CurrentClass) {
                case Classes.Fighter:   FighterLevel++;   break;
                case Classes.Thief:     ThiefLevel++;     break;
                case Classes.Wizard:    WizardLevel++;    break;
                case Classes.Priest:    PriestLevel++;    break;
                case Classes.Unknown:   UnknownLevel++;   break;
                default: break;
                }

                // Within each pass the level-up lists go through AddOrLevelupSkills first and the
                // new-learning lists through SetSkills after, race before class in both steps.
                List<SkillKinds> skills_r = CharSkills.AutoLevelUpRaceSkill(this);
                if(skills_r != null) {
                    Skills.AddOrLevelupSkills(skills_r, this);
                }
                List<SkillKinds> skills_c = CharSkills.AutoLevelUpClassSkill(this);
                if(skills_c != null) {
                    Skills.AddOrLevelupSkills(skills_c, this);
                }

                List<SkillKinds> skills_n_r = CharSkills.AutoNewLearningRaceSkill(this);
                if(skills_n_r != null) {
                    Skills.SetSkills(skills_n_r, this);
                }
                List<SkillKinds> skills_n_c = CharSkills.AutoNewLearningClassSkill(this);
                if(skills_n_c != null) {
                    Skills.SetSkills(skills_n_c, this);
                }
            }
        }

        /// <summary>
        /// メンバーが倒した時に、その人がドロップするアイテムを返します。
        /// </summary>
        public virtual ItemParameter GetRewardItem(Random rnd) {
            // Base enemies drop nothing; callers of GetRewardItem must accept null unless a
            // subclass overrides it.
            return null;
        }
        #endregion

        #region 戦術

        /// <summary>
        /// 戦術の選定を行います。CharGroupのBattlePosition設定時、
        /// 並列状態が(0,1,0)だった場合は、Attackの代わりにAutoを呼ぶことが推奨されています。
        /// </summary>
        /// <param name="rnd">ランダム</param>
        public virtual void Tactics(CharGroup belong_grp, CharGroup other_grp, Random rnd) {
            
            // The parameterless SetActionAttack is tried first and the random-target overload only
            // if it returns false. A defence action is recorded when both return false.
            if(FightActions.SetActionAttack()) { }
            else if(FightActions.SetActionAttack(rnd)) { }
            else {
                FightActions.SetActionDefence();
            }
        }

        /// <summary>
        /// 前列交代するかどうか、判定を行います。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <returns></returns>
        public bool TacticsIsMoveFront(CharGroup belong_grp, bool is_help) {
            // Never moves when already in the front row, and only characters whose BestPos is
            // Front or Both go on. With is_help, a rear member moves up as soon as any front
            // member is disabled (IsConditionEnable false).
            if(Position == FightPositions.Front) { return false; }
            if(BestPos == FightPositions.Front || BestPos == FightPositions.Both) {
                if(is_help) {
                    foreach(var mem in belong_grp.Members) {
                        CharStatusEnemy ce = (CharStatusEnemy)mem;
                        if(ce.IsConditionEnable == false && ce.Position == FightPositions.Front && Position == FightPositions.Rear) {
                            return true;
                        }
                    }
                }
                // For BestPos Front only, the member moves up whenever someone stands in front
                // whose own BestPos is not Front. A rear member preferring Front therefore returns
                // true while a BestPos Both member holds the front.
                if(BestPos == FightPositions.Front) {
                    int front_cnt = 0;
                    foreach(var mem in belong_grp.Members) {
                        CharStatusEnemy ce = (CharStatusEnemy)mem;
                        if(ce.IsConditionEnable && ce.BestPos == FightPositions.Front) {
                            front_cnt++;
                        }
                    }
                    foreach(var mem in belong_grp.Members) {
                        CharStatusEnemy ce = (CharStatusEnemy)mem;
                        if(ce.Position == FightPositions.Front && ce.BestPos != FightPositions.Front) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 後列交代するかどうか、判定を行います。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <returns></returns>
        public bool TacticsIsMoveRear(CharGroup belong_grp) {
            int best_cnt = 0;
            int chr_enable_cnt = 0;
            foreach(var mem in belong_grp.Members) {
                CharStatusEnemy ce = (CharStatusEnemy)mem;
                if(ce.IsConditionEnable) {
                    chr_enable_cnt++;
                    if(ce.BestPos == FightPositions.Front) {
                        best_cnt++;
                    }
                }
            }
            if(belong_grp.FrontCharMax < best_cnt) // 前衛（できれば魔術師）がいない
            { }
            return false;
        }

        /// <summary>
        /// 装備武器をチェンジするかどうか、判定を行います。
        /// </summary>
        /// <returns></returns>
        public WeaponParameter TacticsChgWeapon() {
            // With nothing equipped no change is proposed. A close weapon in the front row, or a
            // non-close weapon in the rear row, also returns null. Otherwise the best weapon of
            // the other type is chosen, which is still null when the baggage holds none.
            if (WeaponParamMain == null) { return null; }

            WeaponParameter wpm;
            if(WeaponParamMain.WeaponType == WeaponParameter.WeaponTypes.Close) {
                if(Position == FightPositions.Front) {
                    return null;
                }
                wpm = SelectBetterWeapon(false);
                return wpm;
            }
            else {
                if(Position == FightPositions.Rear) {
                    return null;
                }
                WeaponParameter selected_wp = SelectBetterWeapon(true);
                return selected_wp;
            }
        }

        /// <summary>
        /// 装備盾をチェンジするかどうか、判定を行います。
        /// </summary>
        /// <returns></returns>
        public ShieldParameter TacticsChgShield() {
            // Picks an equipable shield from the baggage with the same rule SelectBetterWeapon
            // uses, scoring by Skills.GetShieldDefenceMod. Returns null when no shield can be
            // equipped.
            ShieldParameter ans = null;
            int max_rank = 0, val = 0;
            foreach(ItemParameter ip in BaggageItems) {
                if(ip is ShieldParameter) {
                    ShieldParameter sp = (ShieldParameter)ip;
                    if(IsEquipable(sp)) {
                        if(ans == null) {
                            ans = sp;
                            max_rank = sp.GetRank();
                            val = Skills.GetShieldDefenceMod(sp);
                        }
                        else {
                            if(val <= Skills.GetShieldDefenceMod(sp)) {
                                if(max_rank < sp.GetRank()) {
                                    ans = sp;
                                    max_rank = sp.GetRank();
                                    val = Skills.GetShieldDefenceMod(sp);
                                }
                            }
                        }
                    }
                }
            }
            return ans;
        }

        /// <summary>
        /// 装備可能な武器から、一番攻撃に秀でている武器武器を返します。
        /// </summary>
        /// <param name="is_close">接近戦武器のみ判定対象か？</param>
        /// <returns></returns>
        public WeaponParameter SelectBetterWeapon(bool is_close) {
            WeaponParameter ans = null;
            int max_rank = 0, val = 0;
            foreach(ItemParameter ip in BaggageItems) {
                if(ip is WeaponParameter) {
                    WeaponParameter wp = (WeaponParameter)ip;
                    // When is_close is true only Close weapons are kept; when false, every other
                    // weapon type is kept.
                    if((wp.WeaponType == WeaponParameter.WeaponTypes.Close && is_close == true) ||
                    (wp.WeaponType != WeaponParameter.WeaponTypes.Close && is_close == false)) {
                        if(IsEquipable(wp)) {
                            if(ans == null) {
                                ans = wp;
                                max_rank = wp.GetRank();
                                val = Skills.GetWeaponAttackMod(wp);
                            }
                            else {
                                // The first equipable match becomes the answer. A later one
                                // replaces it only if its attack modifier is at least the current
                                // one and its rank is strictly higher. Example: against rank 2
                                // with modifier 5, a rank 3 weapon with modifier 5 wins, but rank
                                // 3 with modifier 4, or rank 2 with modifier 9, does not.
                                if(val <= Skills.GetWeaponAttackMod(wp)) {
                                    if(max_rank < wp.GetRank()) {
                                        ans = wp;
                                        max_rank = wp.GetRank();
                                        val = Skills.GetWeaponAttackMod(wp);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ans;
        } // SelectBetterWeapon

        /// <summary>
        /// 攻撃対象を、相手グループのみから完全にランダムで選定します。
        /// </summary>
        public CharStatus TacticsAttackSelectRandom(CharGroup cg_enemy, Random rnd) {
            // Only targets passing IsAttackable are candidates, and each is equally likely. Null
            // comes back when none qualifies.
            List<CharStatus> ans_cs = new List<CharStatus>(cg_enemy.Members.Count);
            foreach(CharStatus tg_cs in cg_enemy.Members) {
                if(IsAttackable(tg_cs)) {
                    ans_cs.Add(tg_cs);
                }
            }
            if(ans_cs.Count == 0) { return null; }

            int num = rnd.Next(ans_cs.Count);
            return ans_cs[num];
        } //TacticsAttackSelectRandom

        /// <summary>
        /// 司祭レベルが最も高い相手を優先攻撃対象に選定します。
        /// </summary>
        public CharStatus TacticsAttackSelectPriest(CharGroup cg_enemy) {
            CharStatus ans_cs = null;
            // Starting at 0 with a strict comparison has three effects. Targets with PriestLevel 0
            // are never chosen, ties keep the earliest member, and null is returned when no
            // attackable target has a priest level.
            int max_lvl = 0;
            foreach(CharStatus tg_cs in cg_enemy.Members) {
                if(IsAttackable(tg_cs)) {
                    if(tg_cs.PriestLevel > max_lvl) {
                        ans_cs = tg_cs;
                        max_lvl = tg_cs.PriestLevel;
                    }
                }
            }
            return ans_cs;
        } // TacticsAttackSelectPriest

        /// <summary>
        /// 魔術師レベルが最も高い相手を優先攻撃対象に選定します。
        /// </summary>
        public CharStatus TacticsAttackSelectWizard(CharGroup cg_enemy) {
            CharStatus ans_cs = null;
            // Same selection rule as the priest version, applied to WizardLevel.
            int max_lvl = 0;
            foreach(CharStatus tg_cs in cg_enemy.Members) {
                if(IsAttackable(tg_cs)) {
                    if(tg_cs.WizardLevel > max_lvl) {
                        ans_cs = tg_cs;
                        max_lvl = tg_cs.WizardLevel;
                    }
                }
            }
            return ans_cs;
        } // TacticsAttackSelectWizard

        /// <summary>
        /// 回復魔法に関する行動の部分を扱います。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public bool TacticsMagicCure(CharGroup belong_grp, Random rnd) {
            // A group-wide heal is preferred. Only if none applies is a single-target heal tried,
            // with its target filled in through the ref argument.
            var cure_all = TacticsSelectMagicCureAll(belong_grp);
            if(cure_all != null) {
                FightActions.SetActionMagic(cure_all, null);
                return true;
            }
            CharStatus cs = null;
            var cure = TacticsSelectMagicCure(belong_grp, rnd, ref cs);
            if(cure != null) {
                FightActions.SetActionMagic(cure, cs);
                return true;
            }
            return false;
        } // TacticsMagicCure

        /// <summary>
        /// 味方グループ内に、回復が必要なキャラクターが
        /// 2人以上いた場合に、全体回復魔法を選択します。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <returns></returns>
        public SkillParamMagic TacticsSelectMagicCureAll(CharGroup belong_grp) {
            // Needs at least two members below half HP by IsNeedCure. Returns the first usable
            // CureHP spell that targets the own group, in CharMagics.SetMagics order. Every
            // SetMagics entry is looked up directly in Skills.SkillList, so each must be present
            // there and be a SkillParamMagic.
            List<CharStatus> lst_cs = new List<CharStatus>(20);
            foreach(CharStatus ocs in belong_grp.Members) {
                CharStatusEnemy ecs = (CharStatusEnemy)ocs;
                if(ecs.IsNeedCure()) {
                    lst_cs.Add(ecs);
                }
            }
            if(lst_cs.Count >= 2) {
                foreach(SkillKinds sk in CharMagics.SetMagics) {
                    SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[sk];
                    if(sm.MagicEffect == SkillParamMagic.MagicEffectKinds.CureHP) {
                        if(sm.ApplyTargetMode == SkillParamMagic.ApplyTargetModes.MyGroup) {
                            if(sm.IsUsable(this , null)) {
                                return sm;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 味方グループ内に、回復が必要なキャラクターが
        /// 1人以上いた場合に、回復魔法を選択します。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public SkillParamMagic TacticsSelectMagicCure(CharGroup belong_grp , Random rnd , ref CharStatus cs_target) {
            List<CharStatus> lst_cs = new List<CharStatus>(20);
            foreach(CharStatus ocs in belong_grp.Members) {
                CharStatusEnemy ecs = (CharStatusEnemy)ocs;
                if(ecs.IsNeedCure()) {
                    lst_cs.Add(ecs);
                }
            }
            // With at least one member needing healing, a single-member heal is preferred and its
            // target is picked at random among those members. Failing that, a group heal is
            // returned and cs_target is left as the caller passed it.
            if(lst_cs.Count >= 1) {
                foreach(SkillKinds sk in CharMagics.SetMagics) {
                    SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[sk];
                    if(sm.MagicEffect == SkillParamMagic.MagicEffectKinds.CureHP) {
                        if(sm.ApplyTargetMode == SkillParamMagic.ApplyTargetModes.MyMember) {
                            if(sm.IsUsable(this , null)) {
                                cs_target = lst_cs[rnd.Next(lst_cs.Count)];
                                return sm;
                            }
                        }
                    }
                }
                foreach(SkillKinds sk in CharMagics.SetMagics) {
                    SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[sk];
                    if(sm.MagicEffect == SkillParamMagic.MagicEffectKinds.CureHP) {
                        if(sm.ApplyTargetMode == SkillParamMagic.ApplyTargetModes.MyGroup) {
                            if(sm.IsUsable(this , null)) {
                                return sm;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 回復が必要かどうか判定を行います。
        /// アンデッドとかは除外します。
        /// </summary>
        public bool IsNeedCure() {
            if(IsConditionDead == true) { return false; }
            if(CharCondition.IsUndead) { return false; }

            // Uses integer halving: with MaxHitPoint 15 the limit is 7, so 6 HP needs healing and
            // 7 does not. Dead and undead characters are never counted.
            if(HitPoint < MaxHitPoint / 2) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 状態回復に関する行動の部分を扱います。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public bool TacticsMagicCureCondition(CharGroup belong_grp , Random rnd) {
            var cure = TacticsSelectMagicCureCondition(belong_grp);
            if(cure != null) {
                FightActions.SetActionMagic(cure, null);
                return true;
            }
            return false;
        } // TacticsMagicCureCondition

        /// <summary>
        /// 味方グループ内に、全体魔法で状態回復必要なキャラがいた場合に選択します。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <returns></returns>
        public SkillParamMagic TacticsSelectMagicCureCondition(CharGroup belong_grp) {
            // Only a group-wide CureCondition spell is considered here, which is why
            // TacticsMagicCureCondition records it with no target.
            List<CharStatus> lst_cs = new List<CharStatus>(20);
            foreach(CharStatus ocs in belong_grp.Members) {
                CharStatusEnemy ecs = (CharStatusEnemy)ocs;
                if(ecs.IsNeedCureCondition()) {
                    lst_cs.Add(ecs);
                }
            }
            if(lst_cs.Count >= 1) {
                foreach(SkillKinds sk in CharMagics.SetMagics) {
                    SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[sk];
                    if(sm.MagicEffect == SkillParamMagic.MagicEffectKinds.CureCondition) {
                        if(sm.ApplyTargetMode == SkillParamMagic.ApplyTargetModes.MyGroup) {
                            if(sm.IsUsable(this , null)) {
                                return sm;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 状態回復が必要かどうか判定を行います。
        /// アンデッドとかは除外します。
        /// </summary>
        public bool IsNeedCureCondition() {
            if(this.IsConditionDead == true) { return false; }
            if(this.CharCondition.IsUndead) { return false; }
            // A living but disabled character counts as needing condition recovery, as does any
            // abnormal condition.
            if(this.IsConditionEnable == false) { return true; } // 重傷あたりかなぁ・・・ 
            if(this.CharCondition.IsAbnormal()) { return true; }
            return false;
        }

        /// <summary>
        /// 防御魔法に関する行動の部分を扱います。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public bool TacticsMagicDef(CharGroup belong_grp , Random rnd) {
            // A group-wide Defense or Enhance spell is preferred. Otherwise one spell is drawn
            // from every usable Defense or Enhance spell, and its target is the last living member
            // in the group's order. With no living member, nothing is recorded.
            var def_all = TacticsSelectMagicDefAll(rnd);
            if(def_all != null) {
                FightActions.SetActionMagic(def_all , null);
                return true;
            }

            var def = TacticsSelectMagicDef(rnd);
            if(def != null) {
                CharStatus target = null;
                foreach(CharStatus cs_alive in belong_grp.Members) {
                    if(cs_alive.IsConditionDead == false) {
                        target = cs_alive;
                    }
                }
                if(target != null) {
                    FightActions.SetActionMagic(def , target);
                    return true;
                }
            }
            return false;
        } // TacticsMagicDef

        /// <summary>
        /// 味方グループに、何かしらの防御魔法を全体にかけることが出来る場合は、
        /// 防御魔法を、ランダムで1つ選択します。
        /// </summary>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public SkillParamMagic TacticsSelectMagicDefAll(Random rnd) {
            // Collects usable Defense and Enhance spells aimed at the own group and picks one
            // uniformly at random. The continue in the switch skips every other effect.
            List<SkillParamMagic> lst_cs = new List<SkillParamMagic>();
            foreach(SkillKinds sk in CharMagics.SetMagics) {
                SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[sk];
                if(sm.IsUsable(this, null)) {
                    switch(sm.MagicEffect) {
                    case SkillParamMagic.MagicEffectKinds.Defense:
                    case SkillParamMagic.MagicEffectKinds.Enhance:
                        break;
                    default:
                        continue;
                    }
                    if(sm.ApplyTargetMode == SkillParamMagic.ApplyTargetModes.MyGroup) {
                        lst_cs.Add(sm);
                    }
                }
            }
            if(lst_cs.Count == 0) { return null; }

            return lst_cs[rnd.Next(lst_cs.Count)];
        }

        /// <summary>
        /// 防御魔法を、ランダムで1つ選択します。
        /// </summary>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public SkillParamMagic TacticsSelectMagicDef(Random rnd) {
            // Same filter as TacticsSelectMagicDefAll but without the target-mode check, so group
            // spells can be drawn here too.
            List<SkillParamMagic> lst_cs = new List<SkillParamMagic>();
            foreach(SkillKinds sk in CharMagics.SetMagics) {
                SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[sk];
                if(sm.IsUsable(this, null)) {
                    switch(sm.MagicEffect) {
                    case SkillParamMagic.MagicEffectKinds.Defense:
                    case SkillParamMagic.MagicEffectKinds.Enhance:
                        break;
                    default:
                        continue;
                    }
                    lst_cs.Add(sm);
                }
            }
            if(lst_cs.Count == 0) { return null; }

            return lst_cs[rnd.Next(lst_cs.Count)];
        }

        /// <summary>
        /// 戦闘開始前や、魔法に関する行動を決める前処理でしか使わないメソッド。
        /// </summary>
        /// <param name="belong_grp"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public bool TacticsMagicDefFirst(CharGroup belong_grp, Random rnd) {
            // Three checks run in order, and the first that fires records a spell cast on this
            // character. They are: MagicGoggleAll when blinded; on a 1-in-2 roll,
            // ResistNegativeEnergyAll when that resistance is not active; then ResistMagicAll when
            // magic resistance is not active. Each spell must be set in CharMagics, present in
            // SkillList and have uses left.
            if(  ConditionParamBlindness.IsBlindness(this) &&             
                 CharMagics.SetMagics.Contains(SkillKinds.Wmgk_MagicGoggleAll) &&
                 Skills.SkillList.ContainsKey(SkillKinds.Wmgk_MagicGoggleAll)
            ) {
                SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[SkillKinds.Wmgk_MagicGoggleAll];
                if(sm.RemainsUses > 0) {
                    FightActions.SetActionMagic(sm, this);
                    return true;
                }
            }
            if(rnd.Next(2) == 0 &&
                 CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistNegativeEnergy).IsEnableCondition == false &&
                 CharMagics.SetMagics.Contains(SkillKinds.COMmgk_ResistNegativeEnergyAll) &&
                 Skills.SkillList.ContainsKey(SkillKinds.COMmgk_ResistNegativeEnergyAll)
            ) {
                SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[SkillKinds.COMmgk_ResistNegativeEnergyAll];
                if(sm.RemainsUses > 0) {
                    FightActions.SetActionMagic(sm, this);
                    return true;
                }
            }
            if(CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistMagic).IsEnableCondition == false &&
                 CharMagics.SetMagics.Contains(SkillKinds.COMmgk_ResistMagicAll) &&
                 Skills.SkillList.ContainsKey(SkillKinds.COMmgk_ResistMagicAll)
            ) {
                SkillParamMagic sm = (SkillParamMagic)Skills.SkillList[SkillKinds.COMmgk_ResistMagicAll];
                if(sm.RemainsUses > 0) {
                    FightActions.SetActionMagic(sm, this);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 適切な攻撃魔法を、選択して思考します。
        /// </summary>
        /// <param name="cs"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public static bool TacticsMagicAttack(CharStatus cs, CharGroup other_grp, Random rnd) {

            SkillParamMagic sm = TacticsSelectMagic(cs, rnd);
            if(sm == null) { return false; }

            // A single-enemy spell needs a target in reach. Distance is 1, plus 1 if the caster
            // stands in the rear, plus 1 if the target does. A rear caster aiming at a rear target
            // gives 3, so EffectiveRange must be at least 3; front against front gives 1. Other
            // target modes are recorded without a target.
            if(sm.ApplyTargetMode == SkillParamMagic.ApplyTargetModes.EnemyMember) {
                int dt_pos = 1;
                if(cs.Position == CharStatus.FightPositions.Rear) { dt_pos++; }

                List<CharStatus> lstCs = new List<CharStatus>(20);
                foreach(CharStatus tgCs in other_grp.Members) {
                    if(tgCs.IsConditionDead == true) { continue; }
                    int tg_pos = 0;
                    if(tgCs.Position == CharStatus.FightPositions.Rear) { tg_pos++; }
                    tg_pos += dt_pos;

                    if(tg_pos <= sm.EffectiveRange) {
                        lstCs.Add(tgCs);
                    }
                }
                if(lstCs.Count > 0) {
                    CharStatus tgCs = lstCs[rnd.Next(lstCs.Count)];
                    cs.FightActions.SetActionMagic(sm , tgCs);
                    return true;
                }
                // With no living enemy in reach the spell is dropped, and false lets the caller
                // fall through to its next option.
                return false;
            }
            else {
                cs.FightActions.SetActionMagic(sm , null);
                return true;
            }
        }

        /// <summary>
        /// 使えるだけで状況を見ない。状況で使うかどうかは魔法選択の時点で決めておくこと推奨。
        /// 戦闘や蘇生魔法の時は使わない。
        /// </summary>
        public static SkillParamMagic TacticsSelectMagic(CharStatus cs , Random rnd) {
            List<SkillParamMagic> lst_cs = new List<SkillParamMagic>();
            // Front-row casters keep spells with EffectiveRange 1 or more and other casters need 2
            // or more, matching the smallest distance TacticsMagicAttack computes for them. Only
            // AttackDamage, AttackStatus and AttackCondition effects remain, and one of them is
            // picked uniformly at random.
            int chk_range = 2;
            if(cs.Position == CharStatus.FightPositions.Front) {
                chk_range = 1;
            }
            foreach(SkillKinds sk in cs.CharMagics.SetMagics) {
                // Unlike the instance helpers, this one skips SetMagics entries missing from
                // SkillList rather than looking them up directly.
                if(cs.Skills.SkillList.ContainsKey(sk) == false) { continue; }
                SkillParamMagic sm = (SkillParamMagic)cs.Skills.SkillList[sk];
                if(sm.IsUsable(cs, null)) {
                    if(sm.EffectiveRange < chk_range) { continue; }
                    switch(sm.MagicEffect) {
                    case SkillParamMagic.MagicEffectKinds.AttackDamage:
                    case SkillParamMagic.MagicEffectKinds.AttackStatus:
                    case SkillParamMagic.MagicEffectKinds.AttackCondition:
                        break;
                    default:
                        continue;
                    }
                    
                    lst_cs.Add(sm);
                }
            }
            if(lst_cs.Count == 0) { return null; }

            return lst_cs[rnd.Next(lst_cs.Count)];
        }

        /// <summary>
        /// ランダムで攻撃対象を決めます。
        /// </summary>
        /// <param name="cs"></param>
        /// <param name="grp"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public static CharStatus TacticsAttackSelectForEnemyControl(CharStatus cs , CharGroup grp , Random rnd) {
            // Returns any living member of grp other than cs itself, uniformly at random, or null
            // when none remains. IsAttackable is not consulted here.
            List<CharStatus> lst_cs = new List<CharStatus>(grp.Members.Count);
            foreach(CharStatus tg in grp.Members) {
                if(tg.IsConditionDead == false && tg != cs) {
                    lst_cs.Add(tg);
                }
            }
            if(lst_cs.Count == 0) { return null; }

            int num = rnd.Next(lst_cs.Count);
            return lst_cs[num];
        }

        /// <summary>
        /// 行動しやすいバーサーク(狂戦士化)を行います。
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool TacticsActiveSkillBerserk(CharStatus cs) {
            // Records CB_Berserk cast on cs itself when the skill is held with uses left. The
            // lookup relies on that skill being stored as a SkillParamMagic.
            if(cs.Skills.SkillList.ContainsKey(SkillKinds.CB_Berserk)) {
                SkillParamMagic sm = (SkillParamMagic)cs.Skills.SkillList[SkillKinds.CB_Berserk];
                if(sm.RemainsUses > 0) {
                    cs.FightActions.SetActionMagic(sm , cs);
                    return true;
                }
            }
            return false;
        }

        #endregion
    
    } // CharStatusEnemy

    /// <summary>
    /// ヒューマノイド基本敵キャラ。
    /// </summary>
    public class CharStatusHumanoid : CharStatusEnemy {

        public CharStatusHumanoid() { }

        #region 戦術

        /// <summary>
        /// 戦術の選定を行います。CharGroupのBattlePosition設定時、
        /// 並列状態が(0,1,0)だった場合は、Attackの代わりにAutoを呼ぶことが推奨されています。
        /// </summary>
        /// <param name="rnd">ランダム</param>
        public override void Tactics(CharGroup belong_grp, CharGroup other_grp, Random rnd) {

            // Each step returns once it records an action, so the order is also the priority: move
            // up, change weapon, class magic, an occasional berserk, then the base
            // attack-or-defend choice.
            if(TacticsIsMoveFront(belong_grp, true)) {
                FightActions.SetActionMoveForward();
                return;
            }
            WeaponParameter wp = TacticsChgWeapon();
            if(wp != null) {
                // 盾は最適なものに変更
                ShieldParameter sp = null;
                // 武器が両手持ち武器の時、盾は装備できない・・・
                if(wp.IsTwoHanded == false) {
                    sp = TacticsChgShield();
                }
                // Weapon and shield are recorded together. sp stays null for a two-handed weapon
                // or when no equipable shield is carried.
                FightActions.SetActionEquip(wp, sp);
                return;
            }

            // Priests try pre-battle protection first, then healing, then condition recovery.
            // Defence magic is then tried with a 1-in-4 chance from the front row and 1-in-2 from
            // the rear.
            if(CurrentClass == Classes.Priest) {
                if(TacticsMagicDefFirst(belong_grp, rnd)) { return; }

                if(TacticsMagicCure(belong_grp , rnd)) { return; }
                if(TacticsMagicCureCondition(belong_grp , rnd)) { return; }

                if(Position == FightPositions.Front) {
                    if(rnd.Next(4) == 0) {
                        if(TacticsMagicDef(belong_grp , rnd)) { return; }
                    }
                }
                else {
                    if(rnd.Next(2) == 0) {
                        if(TacticsMagicDef(belong_grp , rnd)) { return; }
                    }
                }
            }
            else if(CurrentClass == Classes.Wizard) {
                // Wizards try protection, then an attack spell, then defence magic, with no random
                // gate on any of them.
                if(TacticsMagicDefFirst(belong_grp , rnd)) { return; }

                if(TacticsMagicAttack(this , other_grp , rnd)) { return; }

                if(TacticsMagicDef(belong_grp , rnd)) { return; }
            }
            
            // Every class that reaches this point gets a 1-in-3 roll to go berserk before the
            // default attack, including priests and wizards whose magic checks all failed.
            if(rnd.Next(3) == 0) {
                if(TacticsActiveSkillBerserk(this)) { return; }
            }

            if(FightActions.SetActionAttack()) { }
            else if(FightActions.SetActionAttack(rnd)) { }
            else {
                FightActions.SetActionDefence();
            }
        }
        #endregion

    } // CharStatusHumanoid




} // RpgParameters
