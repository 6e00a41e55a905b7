/*
 * Implements a rank-4 wizard spell aimed at one target that tries to dominate an enemy, or frees a
 * member of the caster's own group who is already dominated. UseMagic checks usability and cast
 * success. Then, for a living target, it needs a difficulty roll that beats the target's
 * resistance, and the target must not be undead. When the dominated condition is applied, the
 * target's current fight action is also marked as impeded if that action can be impeded. A failed
 * cast and every completed cast each cost one use. Serialization, Clone and IsLearnable follow the
 * same scheme as the other spells.
 */
using System;
using System.IO;

namespace RpgParameters
{
    // ウィザードの魔法サイコドミネート
    public class SkillParamWmgkPsychoDominate : SkillParamMagic
    {
        /// <summary>
        /// Level cap used by the details text, Read's validation and IsLearnable.
        /// </summary>
        public const int MaxLevel = 5;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_PsychoDominate;

        // コンストラクタ -------------------------
        // デフォルト
        public SkillParamWmgkPsychoDominate()
            : base()
        {
        }

        // 指定キャラクターの状態よりコンストラクタ
        public SkillParamWmgkPsychoDominate(CharStatus cs)
            : base(cs)
        {
        }



        // プロパティ ---------------------

        // SkillParameter
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParamWmgkPsychoDominate.SType; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParamWmgkPsychoDominate.SCategory; }
        }

        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamWmgkPsychoDominate.SMagicClass; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParamWmgkPsychoDominate.SKind; }
        }

        public static readonly string SName = "サイコドミネート";


        public static readonly string SDetails = "魔法使用対象を精神支配する魔法。\n" +
            "精神支配を受けた者は仲間を攻撃するようになる。アンデッドには効かない。洗脳よりも効果は低い。\n" +
            "スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel.ToString();

        public override string SkillName
        {
            get { return SkillParamWmgkPsychoDominate.SName; }
        }

        public override string SkillDetails
        {
            get { return SkillParamWmgkPsychoDominate.SDetails; }
        }

        // SkillParamMagic
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            get { return SkillParamMagic.ApplyTargetModes.EnemyMember; }
        }  // 対象は敵メンバー

        public override int EffectiveRange
        {
            get { return 3; }
        }

        // SkillParamLearningLevel
        public override int MaxSkillLevel
        {
            get { return SkillParamWmgkPsychoDominate.MaxLevel; }
        }

        // 魔法ランク
        public override int MagicRank
        {
            get { return 4; }
        }

        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackDamage; }
        }

        /// <summary>
        /// 魔法を使用する
        /// </summary>
        /// <param name="cs_target">対象</param>
        /// <param name="mygrp"></param>
        /// <param name="enegrp"></param>
        /// <param name="rnd"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp
            , Random rnd, RpgLogger log)
        {
            // A null target returns false before IsUsable is called, so no use is consumed.
            if (cs_target == null) return false;	// エラー処理
            if (IsUsable(cs_own, log) == false) return false;

            // This line is logged before the success roll, so a failed cast's message follows it.
            log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用する");

            // 魔法成功判定(変身判定)
            if (IsMagicSuccess(cs_own, rnd, log) == false)
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // A failed cast still costs one use and returns false.
                this.RemainsUses -= 1;	// 魔法を失敗しても減る
                return false;
            }

            // 対象が死亡していなければ精神支配
            if (cs_target.IsConditionDead == false)
            {
                // 魔法の難易度計算
                int d_base = this.MagicDifficultyBase(cs_own);
                // d_base is kept apart from the rolled d, because SetDominatedSave receives the
                // base without the random part. With d_base 40, d ranges from 41 to 140.
                int d = d_base + rnd.Next(100) + 1;

                // 対象の魔法抵抗
                int m = cs_target.GetMagicResist();
                // Positive resistance is raised by 50, while zero or negative is used as is; d
                // must be strictly greater than the result.
                if (m > 0) m += 50;

                // An undead target fails even when the roll beats its resistance, and it gets the
                // same message as a failed roll.
                if ((m < d) && (cs_target.CharCondition.IsUndead == false))
                {
                    // 対象の魔法抵抗を上回り&対象がアンデットでない
                    if (mygrp.Members.Contains(cs_target))
                    {
                        // 使用対象が使用者のメンバーかな
                        if (ConditionParamDominated.IsDominated(cs_target))
                        {
                            // 支配状態を解除される
                            ConditionParamDominated.ResetDominated(cs_target);
                            // Inside the caster's own group, the spell can only lift an existing
                            // domination; it never dominates an ally.
                            log.AddLine(cs_target.CharName + "は敵の支配から開放された");
                        }
                        else
                        {
                            // The ally was not dominated, so nothing changes, but the use is still
                            // consumed below.
                            log.AddLine(cs_target.CharName + "には効かなかった");
                        }
                    }
                    else
                    {
                        // 支配状態にする
                        if (ConditionParamDominated.SetDominatedSave(cs_target, d_base, false))
                        {
                            // SetDominatedSave applied the condition, and it was given d_base and
                            // false as its arguments.
                            log.AddLine(cs_target.CharName + "は精神支配された");
                            // Only a current action of type FightActionImpedable gets the flag;
                            // other action types are left unchanged.
                            FightAction fa = cs_target.FightActions.CurrentAction;
                            if (fa is FightActionImpedable)
                            {
                                // 行動阻害を行って未行動ならば、行動阻害状態とする
                                FightActionImpedable fai = (FightActionImpedable)fa;
                                fai.IsImpeded = true;
                            }
                        }
                        else
                        {
                            // The roll beat the target's resistance, but SetDominatedSave still
                            // refused to apply domination.
                            log.AddLine(cs_target.CharName + "には効かなかった");
                        }
                    }
                }
                else
                {
                    log.AddLine(cs_target.CharName + "には効かなかった");
                }
            }

            // A dead target skips the whole block without any log line, yet it still costs a use
            // and the method returns true.
            this.RemainsUses -= 1;	// 使用可能残り回数を減らす
            return true;
        }

        // パラメータI/O ------------------------------------
        #region パラメータI/O

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamWmgkPsychoDominate");
            }

            // スキルレベルのチェック
            if (this.skill_level > SkillParamWmgkPsychoDominate.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamWmgkPsychoDominate");
            }
        }

        public static SkillParamWmgkPsychoDominate ReadCreate(BinaryReader r)
        {
            SkillParamWmgkPsychoDominate skp = new SkillParamWmgkPsychoDominate();
            skp.Read(r);
            return skp;
        }

        public override object Clone()
        {
            SkillParamWmgkPsychoDominate skp = new SkillParamWmgkPsychoDominate();
            skp.skill_level = this.skill_level;
            // The level and both use counters are copied.
            skp.max_uses = this.max_uses;
            skp.remains_uses = this.remains_uses;

            return skp;
        }

        #endregion

        /// <summary>
        /// 習得可能判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // Learnable while the skill is absent, or while its level is below 5.
            SkillParamWmgkPsychoDominate skp = (SkillParamWmgkPsychoDominate)cs.Skills.GetLearnedSkill(SKind);
            if (skp == null)
            {
                return true;
            }

            // 既に取得済みならLevelチェック
            if (skp.SkillLevel >= MaxLevel)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 習得済み判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParamWmgkPsychoDominate.SKind);
        }
    }
}
