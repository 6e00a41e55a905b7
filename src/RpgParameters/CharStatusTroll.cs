/*
 * Builds troll enemies and gives them troll-specific combat rules. Both static creators follow the
 * same sequence: base stats from level, condition and action setup, enemy rewards, skill list,
 * class at level 1, auto skills, level-driven skill growth, equipment, regeneration rate, then
 * condition limits, full recovery and magic setup. In combat, fire damage left after resistance is
 * doubled, and each turn ends with regeneration while the troll is alive. Tactics first react to
 * HP dropping below half, then follow the usual move, equip, magic and attack checks.
 */
using System;
using System.Collections.Generic;


using RpgParameters;

using static RpgParameters.SkillParameter;

namespace RpgParameters {
    /// <summary>
    /// トロール敵クラス。
    /// </summary>
    public class CharStatusTroll : CharStatusHumanoid {

        /// <summary>
        /// Set only by CreateGTrollFighter; it switches GetSense to the level-based formula.
        /// </summary>
        public bool GiantTroll;

        /// <summary>
        /// Healing applied through AffectPositiveEnergy after every turn the troll is alive. Both
        /// creators overwrite this default of 1 with a multiple of the level.
        /// </summary>
        public int RegenePoint = 1;

        public CharStatusTroll() { }

        /// <summary>
        /// トロールファイターの基本パラメータを生成します。
        /// </summary>
        /// <returns></returns>
        public static BaseParameter CreateBpTrollFighter(int lvl) {
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Troll;
            // At level 5: Strength 70, Agility 45, Vitality 60; the other stats are fixed.
            bp.Strength    = 60 + lvl * 2;
            bp.Agility     = 40 + lvl;
            bp.Dexterity   = 20;
            bp.Vitality    = 50 + lvl * 2;
            bp.Intelligence= 20;
            bp.Spiritual   = 20;
            bp.Charisma    = 20;
            bp.Luck        = 30;
            return bp;
        }

        /// <summary>
        /// トロールファイターを生成します。
        /// </summary>
        /// <returns></returns>
        public static CharStatus CreateTrollFighter(int lvl) {
            #region 作成

            CharStatusTroll cs = new CharStatusTroll();
            BaseParameter bp = CreateBpTrollFighter(lvl);   // 基本パラメータ生成
            cs.SetupCondition();                            // 状態異常の設定
            cs.SetupAction();                               // アクション初期化
            // Sets 40 exp, gold 15 scaled by level (75 at level 5) and item incidence 10 + lvl.
            cs.SetupEnemyParam(40, lvl, 15, (10 + lvl));    // 敵のための必要な値設定
            cs.Skills.Create();                             // スキルリスト生成
            cs.CurrentClass = RpgParameters.CharStatus.Classes.Fighter;    // 職業 戦士に設定
            // The class level starts at 1 so that SkillLevelUp(lvl) below raises it step by step
            // to lvl.
            cs.FighterLevel = 1;                            // ファイターのレベルは1に設定
            cs.BaseParam = bp;                              // パラメータ設定
            // CurrentClass and BaseParam are assigned before this call, which passes the character
            // to the race and class auto-learning.
            cs.SkillInitialSet();                           // 自動習得スキル(by 種族/クラス)セット
            cs.Skills.SetSkill(SkillKinds.WpClub, cs);      // こん棒修得

            #endregion

            cs.SkillLevelUp(lvl);      // Lvに応じて修得スキルを習得
            #region 戦士レベルアップ刻み
            int num = 0;
            // Only odd levels from 3 up add a fighter skill, cycling Evasion, Parry, Club. Level 8
            // visits 3, 5 and 7 and adds one of each; level 9 adds Evasion again.
            for(int i = 2; i <= lvl; i++) {
                if(i % 2 == 1) {
                    switch(num) {
                    case 0:
                        cs.Skills.AddOrLevelupSkill(SkillKinds.CF_Evasion, cs);   // 回避アップ
                        break;
                    case 1:
                        cs.Skills.AddOrLevelupSkill(SkillKinds.CF_Parry, cs);     // パリィアップ
                        break;
                    case 2:
                        cs.Skills.AddOrLevelupSkill(SkillKinds.WpClub, cs);   // 武器スキルアップ
                        break;
                    default:
                        break;
                    }
                    num++;
                    if(num > 2) { num = 0; }
                }
            }
            #endregion
            #region 装備

            WeaponParameter wp = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.Club, lvl, null);
            ArmorParameter ap = null;
            ShieldParameter sp = null;
            cs.WeaponParamMain = wp;
            cs.ArmorParame = ap;
            cs.ShieldParam = sp;
            cs.BaggageItems.Add(wp);
            // The bow is only carried, giving SelectBetterWeapon a second candidate besides the
            // equipped club when TacticsChgWeapon looks for a change.
            WeaponParameter wp2 = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.GreatBow, lvl, null);
            cs.BaggageItems.Add(wp2);

            #endregion

            // At level 5 this regenerates 10 per turn.
            cs.RegenePoint = lvl * 2;             // リジェネポイントを、Lv2倍に設定

            // Condition limits and full recovery run only after stats, skills and equipment are
            // all set.
            cs.UpdateConditionAvailable(); // 状態による条件行動制限設定
            cs.Recovery();                 // 全回復

            cs.SetupMagics();
            return cs;
        }

        /// <summary>
        /// ギガ トロールファイターの基本パラメータを生成します。
        /// </summary>
        /// <returns></returns>
        public static BaseParameter CreateBpGTrollFighter(int lvl) {
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Troll;
            // At level 5: Strength 85, Vitality 80; the other stats are fixed.
            bp.Strength    = 70 + lvl * 3;
            bp.Agility     = 40;
            bp.Dexterity   = 40;
            bp.Vitality    = 70 + lvl * 2;
            bp.Intelligence= 30;
            bp.Spiritual   = 30;
            bp.Charisma    = 20;
            bp.Luck        = 40;
            return bp;
        }

        /// <summary>
        /// ギガトロールファイターを生成します。
        /// </summary>
        /// <returns></returns>
        public static CharStatus CreateGTrollFighter(int lvl , Random rnd) {
            #region 作成

            CharStatusTroll cs = new CharStatusTroll();
            BaseParameter bp = CreateBpGTrollFighter(lvl);   // 基本パラメータ生成
            cs.SetupCondition();                            // 状態異常の設定
            cs.SetupAction();                               // アクション初期化
            cs.SetupEnemyParam(40 , lvl , 15 , (10 + lvl));    // 敵のための必要な値設定
            cs.Skills.Create();                             // スキルリスト生成
            cs.GiantTroll = true;
            cs.CurrentClass = RpgParameters.CharStatus.Classes.Fighter;    // 職業 戦士に設定
            cs.FighterLevel = 1;  // ファイターのレベル1に設定
            cs.BaseParam = bp;    // パラメータ設定
            cs.SkillInitialSet(); // 自動習得スキル(by 種族/クラス)セット
            cs.Skills.SetSkill(SkillKinds.CF_AttackSwapStr , cs); // 攻撃スキル強化修得
            cs.Skills.SetSkill(SkillKinds.CC_MagicResist , cs);   // 魔法防御修得
            
            #endregion

            cs.SkillLevelUp(lvl);      // Lvに応じて修得スキルを習得
            #region 戦士レベルアップ刻み
            int num = 0;
            // Same odd-level cycle as the plain troll, but adding Strength, MagicResist and Club.
            for(int i = 2; i <= lvl; i++) {
                if(i % 2 == 1) {
                    switch(num) {
                    case 0:
                        cs.Skills.AddOrLevelupSkill(SkillKinds.CF_Strength , cs);  // 攻撃アップ
                        break;
                    case 1:
                        cs.Skills.AddOrLevelupSkill(SkillKinds.CC_MagicResist , cs);  // 魔法防御アップ
                        break;
                    case 2:
                        cs.Skills.AddOrLevelupSkill(SkillKinds.WpClub , cs);   // 武器スキルアップ
                        break;
                    default:
                        break;
                    }
                    num++;
                    if(num > 2) { num = 0; }
                }
            }
            #endregion

            #region 装備

            // The weapon is created from the Close weapon type rather than a fixed kind.
            WeaponParameter wp = WeaponParameter.CreateWeapon(WeaponParameter.WeaponTypes.Close, lvl, null);
            ArmorParameter ap = null;
            ShieldParameter sp = null;
            // All five resistance annexes gathered here go to CreateAnnexShield below. That shield
            // is the one equipped and added to the baggage, where TacticsChgShield can find it.
            List<ShieldParameter.ShieldAnnexTypes> lst = new List<ShieldParameter.ShieldAnnexTypes>(5);
            lst.Add(ShieldParameter.ShieldAnnexTypes.ResistBlindness);
            lst.Add(ShieldParameter.ShieldAnnexTypes.ResistParalysis);
            lst.Add(ShieldParameter.ShieldAnnexTypes.ResistFire3);
            lst.Add(ShieldParameter.ShieldAnnexTypes.ResistNegativeEnergy);
            lst.Add(ShieldParameter.ShieldAnnexTypes.ResistMagic3);
            switch(rnd.Next(3)) {
            case 0: sp = ShieldParamCustom.CreateResistParalysisBlind(lvl, rnd); break;
            case 1: sp = ShieldParamCustom.CreateAnnexShield(lvl, rnd, ShieldParameter.ShieldAnnexTypes.ResistBlindness, ShieldParameter.ShieldAnnexTypes.ResistFire3); break;
            default: sp = ShieldParamCustom.CreateAnnexShield(lvl, rnd, ShieldParameter.ShieldAnnexTypes.ResistParalysis, ShieldParameter.ShieldAnnexTypes.ResistFire3); break;
            }
            sp = ShieldParamCustom.CreateAnnexShield(lvl, rnd, lst);
            cs.WeaponParamMain = wp;
            cs.ArmorParame = ap;
            cs.ShieldParam = sp;
            cs.BaggageItems.Add(wp);
            cs.BaggageItems.Add(sp);

            #endregion

            // At level 5 this regenerates 100 per turn, ten times the plain troll's rate.
            cs.RegenePoint = lvl * 20;             // リジェネポイントを、Lv20倍に設定
            cs.UpdateConditionAvailable(); // 状態による条件行動制限設定
            cs.Recovery();                 // 全回復

            cs.SetupMagics();
            return cs;
        }





        #region その他

        public override bool FireDamage(int dmg , RpgLogger log = null) {
            if(IsConditionDead) { return false; } // 既に事切れている

            Awaken();

            // Resistance is subtracted before doubling. 10 damage against resistance 4 leaves 6,
            // doubled to 12, or 24 for an undead troll. Damage at or below the resistance does
            // nothing and returns true.
            int fr = GetFireResist(log);
            if(log != null) { log.AddDetails("(炎ダメージ = " + dmg.ToString() + ")"); log.AddLineDetails("(炎ダメージ軽減 = " + fr.ToString() + ")"); }
            dmg = dmg - fr; // 耐性の数値分防ぐが出来る
            if(dmg <= 0) {
                if(log != null) { log.AddLine(CharName + "は炎ダメージを受けなかった"); }
                return true;
            }
            dmg = dmg * 2; // 倍掛け

            if(CharCondition.IsUndead) { dmg = dmg * 2; }  // アンデッドは倍で、トロールゆえ計4倍にする
            if(log != null) { log.AddLine(CharName + "は炎ダメージ" + dmg.ToString() + "を受けた"); }

            HitPoint -= dmg; // ダメージを負う

            // HP is clamped at 0. The method returns false when the hit kills and true while the
            // troll survives.
            if(HitPoint <= 0) {
                HitPoint = 0;
                SetConditionDead();
                if(log != null) { log.AddLine(CharName + "は死んだ"); }
                return false;
            }

            return true;
        } // FireDamage

        /// <summary>
        /// 生命力減衰(とか書いて、正直回復です)
        /// </summary>
        /// <returns></returns>
        public override void UpdateTurn(Random rnd , RpgLogger log = null) {
            // Regeneration comes after the base turn update and is skipped if that update left the
            // troll dead.
            base.UpdateTurn(rnd, log);

            if(IsConditionDead == false) {
                AffectPositiveEnergy(RegenePoint , log);
            }
        }

        #endregion

        /// <summary>
        /// 倒した時に得られるアイテムを返す。
        /// </summary>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public override ItemParameter GetRewardItem(Random rnd) {
            // With a shield carried there is a 1-in-4 chance to drop it; otherwise the main weapon
            // is returned.
            if(ShieldParam != null && rnd.Next(4) == 0) { return ShieldParam; }
            return WeaponParamMain;
        }

        #region 戦術

        /// <summary>
        /// 戦術の選定を行います。CharGroupのBattlePosition設定時、
        /// 並列状態が(0,1,0)だった場合は、Attackの代わりにAutoを呼ぶことが推奨されています。
        /// </summary>
        /// <param name="rnd">ランダム</param>
        public override void Tactics(CharGroup belong_grp, CharGroup other_grp, Random rnd) {

            // Below half HP, using integer halving, a front-row troll steps back only if the
            // enabled members outnumber FrontCharMax. That way the front row stays filled without
            // it. Otherwise a defence action is recorded.
            if(HitPoint < MaxHitPoint / 2) { // HPが半分以下になると
                if(Position == FightPositions.Front) {
                    int alive_cnt = 0;
                    foreach(CharStatus tgCs in belong_grp.Members) {
                        if(tgCs.IsConditionEnable) {
                            alive_cnt++;
                        }
                    }
                    if(alive_cnt > belong_grp.FrontCharMax) { // 自分が前衛から消えても、最低前衛人数を満たしている時は
                        FightActions.SetActionMoveBack();     // 後ろに下がる
                        return;
                    }
                }
                FightActions.SetActionDefence();
            }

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
                FightActions.SetActionEquip(wp, sp);
                return;
            }

            // Unlike CharStatusHumanoid, trolls skip pre-battle protection, condition recovery,
            // the random gates and berserk.
            if(CurrentClass == Classes.Priest) {
                if(TacticsMagicCure(belong_grp, rnd)) { return; }
                if(TacticsMagicDef(belong_grp, rnd)) { return; }
            }
            else if(CurrentClass == Classes.Wizard) {
                if(TacticsMagicAttack(this, other_grp, rnd)) { return; }
                if(TacticsMagicDef(belong_grp, rnd)) { return; }
            }

            if(FightActions.SetActionAttack()) { }
            else if(FightActions.SetActionAttack(rnd)) { }
            else {
                FightActions.SetActionDefence();
            }
        }
        #endregion

        /// <summary>
        /// 索敵力を返す。
        /// </summary>
        /// <returns></returns>
        public override int GetSense() {
            // A giant troll's sense is 20 per character level plus 100, so level 5 gives 200.
            if(GiantTroll == true) { return CharLevel * 20 + 100; }
            return base.GetSense();
        }
        
    } // CharStatusTroll
} // RpgParameters
