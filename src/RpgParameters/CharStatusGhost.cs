/*
 * Builds ghost enemies and defines how they take and deal damage. CreateGhost assembles a full
 * status from CreateBpGhost's base values, a claw weapon shared by both hands and a level-driven
 * skill loop. The four variant factories call CreateGhost, then attach one of the Hit* methods to
 * that weapon as its hit callback. Physical damage only lands when it is flagged as magic. Hit
 * points and the sense, hide and escape rolls grow linearly with CharLevel, and each Hit* method
 * rolls its effect strength from the supplied Random using CharLevel.
 */
using System;

namespace RpgParameters
{
    /// <summary>
    /// ゴースト
    /// ：不死生物
    /// 怪物専用
    /// </summary>
    public class CharStatusGhost : CharStatusUndead
    {
        /// <summary>
        /// Runs the base setup, then clears AttackParams; the factories below fill the weapon
        /// slots.
        /// </summary>
        public CharStatusGhost()
            : base()
        {
            AttackParams = null;
        }

        /// <summary>
        /// Only Agility and Dexterity grow with level; at lvl 5 they are 80 and 65. Every other
        /// stat stays fixed and Race is Undead.
        /// </summary>
        public static BaseParameter CreateBpGhost(int lvl)
        {
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Undead;
            bp.Strength = 20;
            bp.Agility = 70 + lvl * 2;
            bp.Dexterity = 50 + lvl * 3;
            bp.Vitality = 20;
            bp.Intelligence = 20;
            bp.Spiritual = 20;
            bp.Charisma = 20;
            bp.Luck = 50;
            return bp;
        }

        public static CharStatusGhost CreateGhost(int lvl)
        {
            // The setup runs in a fixed order: conditions, actions and enemy parameters first,
            // then skills on top of BaseParam, then equipment, UpdateConditionAvailable and
            // Recovery. HitPoint is filled last.
            CharStatusGhost cs = new CharStatusGhost();
            BaseParameter bp =CreateBpGhost(lvl);
            cs.SetupCondition();
            cs.SetupAction();
            // The variant factories call SetupEnemyParam again after this, with 30, 35, 40 or 50
            // as the first argument.
            cs.SetupEnemyParam(25, lvl, 0, 0);

            cs.Skills.Create();
            cs.CurrentClass = CharStatus.Classes.Unknown;
            cs.UnknownLevel = 1;
            cs.BaseParam = bp;
            cs.SkillInitialSet();
            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpClaw, cs);
            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpFang, cs);

            cs.SkillLevelUp(lvl);
            // 大雑把にレベルレベルだけ追加
            for (int i = 2; i <= lvl; ++i)
            {
                // Starting at 2, even steps raise claw and fang and odd steps go to the feat
                // branch; for lvl 5 that is steps 2 and 4 for claw and fang and steps 3 and 5 for
                // the feat. With lvl 1 or below the loop does not run.
                if ((i % 2) == 0)
                {
                    cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpClaw, cs);
                    cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpFang, cs);
                }
                else
                {
                    // Evasion is tried only when the CF_TwoWeaponFighting call returns false; the
                    // empty block keeps the two-weapon call for its effect alone.
                    if (cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting, cs)) { }
                    else { cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, cs); }
                }
            }

            // 武器防具を付ける
            WeaponParamSpecialized wp = new WeaponParamSpecialized();
            // The claw rolls 2 to 12 damage with base critical probability 5; CreateCurseGhost
            // later raises that probability on this same object.
            wp.ItemName = "爪";
            wp.WeaponKind = WeaponParameter.WeaponKinds.Claw;
            wp.AttackHit = 10;
            wp.MinDamage = 2;
            wp.MaxDamage = 12;
            wp.CriticalProbability = 5;
            wp.CriticalRate = 2;
            wp.WeightRank = 1;
            ArmorParameter ap = null;
            ShieldParameter shp = null;

            // Both hands point at one weapon object, so a HittedFunk or CriticalProbability set
            // through WeaponParamMain by the variant factories also shows on the left hand.
            cs.WeaponParamMain = wp;
            cs.WeaponParamLeft = wp;
            cs.ArmorParame = ap;
            cs.ShieldParam = shp;
            cs.UpdateConditionAvailable();
            cs.Recovery();

            cs.SetupMagics();
            // Set after Recovery and all other setup, so the ghost starts at the CharLevel * 10
            // that MaxHitPoint reports.
            cs.HitPoint = cs.MaxHitPoint;
            return cs;
        }

        public static CharStatusGhost CreateFearGhost(int lvl)
        {
            CharStatusGhost cs = CreateGhost(lvl);

            // The cast holds because CreateGhost stores a WeaponParamSpecialized in
            // WeaponParamMain. The delegate is bound to this ghost, so HitFear reads this ghost's
            // CharLevel.
            WeaponParamSpecialized wp = (WeaponParamSpecialized)cs.WeaponParamMain;
            wp.HittedFunk = new WeaponParamSpecialized.AttackHitted(cs.HitFear);
            cs.SetupEnemyParam(30, lvl, 0, 0);
            return cs;
        }

        public static CharStatusGhost CreateTirednessGhost(int lvl)
        {
            CharStatusGhost cs = CreateGhost(lvl);
            WeaponParamSpecialized wp = (WeaponParamSpecialized)cs.WeaponParamMain;
            wp.HittedFunk = new WeaponParamSpecialized.AttackHitted(cs.HitTiredness);
            cs.SetupEnemyParam(35, lvl, 0, 0);
            return cs;

        }

        public static CharStatusGhost CreateCurseGhost(int lvl)
        {
            CharStatusGhost cs = CreateGhost(lvl);
            WeaponParamSpecialized wp = (WeaponParamSpecialized)cs.WeaponParamMain;
            wp.HittedFunk = new WeaponParamSpecialized.AttackHitted(cs.HitCurse);
            // At lvl 5 this gives 15 instead of the base 5, so the critical-only effect in
            // HitCurse triggers more often.
            wp.CriticalProbability = 5 + lvl * 2;
            cs.SetupEnemyParam(40, lvl, 0, 0);
            return cs;
        }

        public static CharStatusGhost CreateParalyzeGhost(int lvl)
        {
            CharStatusGhost cs = CreateGhost(lvl);
            WeaponParamSpecialized wp = (WeaponParamSpecialized)cs.WeaponParamMain;
            wp.HittedFunk = new WeaponParamSpecialized.AttackHitted(cs.HitParalyze);
            cs.SetupEnemyParam(50, lvl, 0, 0);
            return cs;
        }

        /// <summary>
        /// 最大ヒットポイント
        /// </summary>
        public override int MaxHitPoint
        {
            get
            {
                // A ghost at CharLevel 3 has 30 hit points; no stat enters the formula.
                return CharLevel * 10;
            }
        }

        /// <summary>
        /// 物理ダメージ
        /// 実際の計算は内部（倍数などは振舞いによって計算できないため）
        /// 魔法でないものはダメージなしとする
        /// 戻り値は「生きているか」。falseの場合は気絶か死亡
        /// </summary>
        public override bool PhysicalDamage(int dmg, bool is_magic, bool is_enable_dr, bool is_defense, bool is_crit, RpgLogger log = null)
        {
            // A ghost that is already dead takes nothing and returns false, with the log wording
            // depending on IsUndead.
            if (IsConditionDead)
            {
                if (log != null)
                {
                    if (base.CharCondition.IsUndead)
                    {
                        log.AddLine(CharName + "は破壊されている");
                    }
                    else
                    {
                        log.AddLine(CharName + "は死んでいる");
                    }
                }
                return false;
            }
            else if (!is_magic) 
            {
                // Any hit not flagged as magic is absorbed with only a log line, and the ghost
                // stays alive, so the result is true.
                if (log != null)
                {
                    log.AddLine(CharName + "に攻撃は当たらない");
                }
                return true;
            }
            if (log != null)
            {
                log.AddLine(CharName + "は" + dmg.ToString() + "のダメージ");
            }
            // Magic damage is subtracted in full. With 30 HP and dmg 35 the result is clamped to
            // 0, the ghost is marked dead and false is returned.
            HitPoint -= dmg;
            if (HitPoint <= 0)
            {
                HitPoint = 0;
                SetConditionDead();
                if (log != null)
                {
                    if (base.CharCondition.IsUndead)
                    {
                        log.AddLine(CharName + "は破壊された");
                    }
                    else
                    {
                        log.AddLine(CharName + "は死んだ");
                    }
                }
                return false;
            }
            return true;
        }

        public override int GetDefenseRecover(bool is_defence, RpgLogger log = null)
        {
            // Ignores both arguments and returns the same fixed value on every call.
            return 999999;
        }

        /// <summary>
        /// 索敵ダイスロールを取得する
        /// </summary>
        public override int GetSense()
        {
            // At CharLevel 3 the three rolls are sense 80, hide 95 and escape 50, so hiding
            // outgrows sensing by 5 per level.
            return CharLevel * 10 + 50;
        }
        /// <summary>
        /// 潜伏ダイスロールを取得する
        /// </summary>
        public override int GetHide()
        {
            return CharLevel * 15 + 50;
        }
        /// <summary>
        /// 回避ダイスロールを取得する
        /// </summary>
        public override int GetEscape()
        {
            return CharLevel * 10 + 20;
        }

        public void HitFear(
            CharStatus cs_atk, CharStatus cs_def, bool is_critical
            , Random rnd, RpgLogger log)
        {
            // Turns and difficulty are drawn separately from 1 to CharLevel * 5, e.g. 1 to 20 at
            // level 4. The log lines appear only when SetFear reports success.
            int tn = rnd.Next(CharLevel * 5) + 1;
            int di = rnd.Next(CharLevel * 5) + 1;
            if (ConditionParamFear.SetFear(cs_def, tn, di) && log != null)
            {
                log.AddLine(cs_def.CharName + "は恐怖した");
                log.AddLineDetails("(ターン = " +tn.ToString() + "難易度 = " + di.ToString() + ")");
            }
        }
        public void HitTiredness(
            CharStatus cs_atk, CharStatus cs_def, bool is_critical
            , Random rnd, RpgLogger log)
        {
            // rnd.Next(9) yields 0 to 8. Values 0 through 7 each drain one of the eight stats by
            // CharLevel * 2, and only 8 reaches the tiredness branch, so each outcome has a 1 in 9
            // chance.
            int ch = rnd.Next(9);
            switch (ch)
            {
                case 0:
                    ConditionParamStatusDamage.SetDamageStr(cs_def, CharLevel * 2, log);
                    break;
                case 1:
                    ConditionParamStatusDamage.SetDamageAgi(cs_def, CharLevel * 2, log);
                    break;
                case 2:
                    ConditionParamStatusDamage.SetDamageDex(cs_def, CharLevel * 2, log);
                    break;
                case 3:
                    ConditionParamStatusDamage.SetDamageVit(cs_def, CharLevel * 2, log);
                    break;
                case 4:
                    ConditionParamStatusDamage.SetDamageInt(cs_def, CharLevel * 2, log);
                    break;
                case 5:
                    ConditionParamStatusDamage.SetDamageSpr(cs_def, CharLevel * 2, log);
                    break;
                case 6:
                    ConditionParamStatusDamage.SetDamageChr(cs_def, CharLevel * 2, log);
                    break;
                case 7:
                    ConditionParamStatusDamage.SetDamageLuck(cs_def, CharLevel * 2, log);
                    break;
                default:
                    // Tiredness lasts from 1 to CharLevel * 5 turns, e.g. 1 to 15 at level 3.
                    int tn = rnd.Next(CharLevel * 5) + 1;
                    if (ConditionParamTiredness.SetTiredness(cs_def, tn) && log != null)
                    {
                        log.AddLine(cs_def.CharName + "は疲労状態になった");
                        log.AddLineDetails("(ターン = " + tn.ToString() + ")");
                    }
                    break;
            }
        }
        public void HitCurse(
            CharStatus cs_atk, CharStatus cs_def, bool is_critical
            , Random rnd, RpgLogger log)
        {
            // The curse is only attempted on a critical hit; because of the && order, SetCurse is
            // not called otherwise.
            if (is_critical && ConditionParamCurse.SetCurse(cs_def) && log != null)
            {
                log.AddLine(cs_def.CharName + "は呪いにかかった");
            }
        }
        public void HitParalyze(
            CharStatus cs_atk, CharStatus cs_def, bool is_critical
            , Random rnd, RpgLogger log)
        {
            // Difficulty runs from 1 to CharLevel * 10, twice the range HitFear uses.
            int di = rnd.Next(CharLevel * 10) + 1;
            if (ConditionParamParalysis.SetParalysis(cs_def, di) && log != null)
            {
                log.AddLine(cs_def.CharName + "は麻痺した");
                log.AddLineDetails("(難易度 = " + di.ToString() + ")");
            }
        }
    }
}
