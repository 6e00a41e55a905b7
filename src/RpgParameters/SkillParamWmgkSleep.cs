/*
 * Implements a rank-2 wizard spell that tries to put every living member of the enemy group to
 * sleep. UseMagic checks usability and cast success, then computes the base difficulty once. Each
 * living enemy then gets its own roll against its resistance before SetSleep is attempted with a
 * duration taken from the caster. Each cast costs one use, whatever the number of enemies
 * affected. Serialization adds a version number after the base data, Clone copies the level and
 * use counters, and IsLearnable allows learning up to level 5.
 */
using System;
using System.IO;

namespace RpgParameters
{
    // ウィザードの魔法スリープ
    public class SkillParamWmgkSleep : SkillParamMagic
    {
        /// <summary>
        /// Level cap shared by the details text, Read's validation and IsLearnable.
        /// </summary>
        public const int MaxLevel = 5;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_Sleep;

        // コンストラクタ -------------------------
        // デフォルト
        public SkillParamWmgkSleep()
            : base()
        {
        }

        // 指定キャラクターの状態よりコンストラクタ
        public SkillParamWmgkSleep(CharStatus cs)
            : base(cs)
        {
        }



        // プロパティ ---------------------

        // SkillParameter
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParamWmgkSleep.SType; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParamWmgkSleep.SCategory; }
        }

        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamWmgkSleep.SMagicClass; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParamWmgkSleep.SKind; }
        }

        public static readonly string SName = "スリープ";


        public static readonly string SDetails = "敵グループを眠らせる魔法。\n" +
            "眠るというより催眠術のようなもの。眠ると行動不能になるが攻撃を受けると起きる。\n" +
            "スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel.ToString();

        public override string SkillName
        {
            get { return SkillParamWmgkSleep.SName; }
        }

        public override string SkillDetails
        {
            get { return SkillParamWmgkSleep.SDetails; }
        }

        // SkillParamMagic
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            // The spell acts on a group, which matches UseMagic looping over enegrp.Members
            // instead of acting on one target.
            get { return ApplyTargetModes.EnemyGroup; }
        }  // 対象は敵グループ

        public override int EffectiveRange
        {
            get { return 3; }
        }

        // SkillParamLearningLevel
        public override int MaxSkillLevel
        {
            get { return SkillParamWmgkSleep.MaxLevel; }
        }

        // 魔法ランク
        public override int MagicRank
        {
            get { return 2; }
        }

        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.CureCondition; }
        }

        /// <summary>
        /// 魔法を使用する
        /// </summary>
        /// <param name="cs_target"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp
            , Random rnd, RpgLogger log)
        {
            // When IsUsable refuses, the method returns false without consuming a use.
            if (IsUsable(cs_own, log) == false) return false;
            log.AddLine(this.MagicName + "を使用する");

            // 魔法成功判定(変身判定)
            if (IsMagicSuccess(cs_own, rnd, log) == false)
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // A failed cast costs one use and affects no one.
                this.RemainsUses -= 1;	// 魔法を失敗しても減る
                return false;
            }

            // 魔法の基本難易度
            int d_base = this.MagicDifficultyBase(cs_own);

            // The caster's base difficulty stays fixed for the whole loop, but every living enemy
            // gets a fresh 1 to 100 roll. With a base of 30, for example, one enemy may face 45
            // and another 120.
            foreach (CharStatus cs in enegrp.Members)
            {
                // 敵グループ
                if (cs.IsConditionDead == false)
                {
                    // 未死亡
                    int d = d_base + rnd.Next(100) + 1;
                    int m = cs.GetMagicResist();
                    // Positive resistance gets +50; for example, resistance 20 needs a total of 71
                    // or more.
                    if (m > 0) m += 50;
                    if (m < d)
                    {
                        // 眠る期間決定
                        int t = this.CalcShortTurn(cs_own);
                        // The duration is recomputed from the caster for each enemy, and SetSleep
                        // takes rnd, so it can still refuse even after the roll has succeeded.
                        if (ConditionParamSleep.SetSleep(cs, t, rnd) == true)
                        {
                            log.AddLine(cs.CharName + "は眠った");
                        }
                        else
                        {
                            log.AddLine(cs.CharName + "には効かなかった");
                        }
                    }
                    else
                    {
                        // The roll did not exceed the adjusted resistance.
                        log.AddLine(cs.CharName + "には効かなかった");
                    }
                }
            }
            // One use per cast, even when every enemy is dead and the loop logs nothing.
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
            // Only version 1 is accepted, and the level cap is checked afterwards.
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamWmgkSleep");
            }

            // スキルレベルのチェック
            if (this.skill_level > SkillParamWmgkSleep.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamWmgkSleep");
            }
        }

        public static SkillParamWmgkSleep ReadCreate(BinaryReader r)
        {
            SkillParamWmgkSleep skp = new SkillParamWmgkSleep();
            skp.Read(r);
            return skp;
        }

        public override object Clone()
        {
            SkillParamWmgkSleep skp = new SkillParamWmgkSleep();
            skp.skill_level = this.skill_level;
            // The clone keeps the level and both use counters.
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
            SkillParamWmgkSleep skp = (SkillParamWmgkSleep)cs.Skills.GetLearnedSkill(SKind);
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
            return cs.Skills.IsLearnedSkill(SkillParamWmgkSleep.SKind);
        }
    }
}
