/*
 * Defines a priest-class magic skill that clears petrification from every living member of the
 * caster's party in one cast. UseMagic ignores cs_target and enegrp and walks mygrp.Members,
 * resetting the Stone condition where it is active and logging one line per living member. After
 * IsUsable passes there is no success roll. The cast then always costs exactly one use and returns
 * true, even when the group is empty or nobody was petrified. Write and Read store the base state
 * plus a version int of 1, and Read rejects levels above MaxLevel.
 */
using System;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// PMGK リムーブストーンオール
    /// </summary>
    public class SkillParamPmgkRemoveStoneAll : SkillParamMagic
    {
        /// <summary>
        /// IsLearnable tests against the literal 5, so it must follow any change to this constant.
        /// </summary>
        public const int MaxLevel = 5;

        public static readonly string SName = "リムーブストーンオール";
        public static readonly string SDetails =
            "味方グループの石化を治す僧侶魔法。\n";

        /// <summary>
        /// The overrides below return the same values as literals, so a change here must be
        /// repeated there.
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories  SCategory = SkillCategories.ClassPriest;
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        public const SkillKinds SKind = SkillKinds.Pmgk_RemoveStoneAll;

        public SkillParamPmgkRemoveStoneAll() : base() { }
        public SkillParamPmgkRemoveStoneAll(CharStatus cs) : base(cs) { }

        public override SkillTypes SkillType
        {
            get { return SkillTypes.Magic; }
        }

        public override SkillCategories SkillCategory
        {
            get { return SkillCategories.ClassPriest; }
        }

        public override MagicClasses MagicClass 
        {
            get { return MagicClasses.PriestMagic; }
        }

        public override SkillKinds Skillkind 
        {
            get { return SkillKinds.Pmgk_RemoveStoneAll; }
        }

        public override string SkillName 
        { 
            get { return SName; } 
        }

        public override string SkillDetails
        {
            get { return SDetails; }
        }

        public override ApplyTargetModes ApplyTargetMode
        {
            get { return ApplyTargetModes.MyGroup; }
        }

        public override int MaxSkillLevel
        {
            get
            {
                return MaxLevel;
            }
        }

        public override bool IsUsableCamp
        {
            get { return true; }
        }

        public override int MagicRank
        {
            get
            {
                return 4;
            }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.CureCondition; }
        }

        /// <summary>
        /// スキルを使う
        /// </summary>
        /// <param name="cs_own">使用者のキャラクタ状態 &lt;CharStatus&gt;</param>
        /// <param name="cs_target">ターゲットのキャラクタ状態 &lt;CharStatus&gt;</param>
        /// <param name="mygrp">使用者のパーティ &lt;CharGroup&gt;</param>
        /// <param name="enegrp">ターゲットのパーティ &lt;CharGroup&gt;</param>
        /// <param name="log">ロガー &lt;RpgLogger&gt;</param>
        /// <returns>使えたら true</returns>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // Only IsUsable can refuse this cast; no target check or casting roll follows.
            if (!this.IsUsable(cs_own, log)) return false;

            // One use covers the whole group. With four living members, four conditions are
            // checked, but RemainsUses still drops by just one.
            foreach (CharStatus cs in mygrp.Members)
            {
                // Dead members are skipped without any log line.
                if (!cs.IsConditionDead)
                {
                    // Indexing ConditionParams by the Stone enum value cast to int relies on the
                    // collection following ConditionKinds order.
                    ConditionParameter cp = cs.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Stone];
                    // An inactive stone condition is left alone and a no-change line is logged
                    // instead.
                    if (cp.IsEnableCondition)
                    {
                        cp.ResetCondition(cs);
                        log.AddLine(cs.CharName + "に" + MagicName + "を使用して石化は治った");
                    }
                    else
                    {
                        log.AddLine(cs.CharName + "に" + MagicName + "を使用したが変化はなかった");
                    }
                }
            }

            // This line is reached even when Members is empty, so an empty group still consumes
            // one use.
            this.RemainsUses -= 1;
            return true;
        }


        /// <summary>
        /// パラメータ情報のストリームへの書き込み。
        /// </summary>
        /// <param name="w">&lt;BinaryWriter&gt;</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // The base state is written ahead of the version int, in the order Read consumes them.
            base.Write(w);
            int ver = 1;
            w.Write(ver);
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// このメソッドを呼ぶ前に型情報は読み込んでいる。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public override void Read(System.IO.BinaryReader r)
        {
            // Base fields are read first, then the version int, which must be 1.
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 SkillParamPmgkRemoveStoneAll");
            }

            // A stored level above MaxLevel throws instead of being clamped.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamPmgkRemoveStoneAll");
            }
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public static new SkillParamPmgkRemoveStoneAll ReadCreate(System.IO.BinaryReader r)
        {
            // The instance comes from the parameterless constructor and is filled by Read;
            // exceptions propagate and no object is returned.
            SkillParamPmgkRemoveStoneAll crr = new SkillParamPmgkRemoveStoneAll();
            crr.Read(r);
            return crr;
        }

        /// <summary>
        /// このオブジェクトを複製する。
        /// </summary>
        /// <returns>複製</returns>
        public override object Clone()
        {
            // Only level, maximum uses and remaining uses are copied; any other field keeps its
            // constructor value.
            SkillParamPmgkRemoveStoneAll crr = new SkillParamPmgkRemoveStoneAll();
            crr.skill_level = this.skill_level;
            crr.max_uses = this.max_uses;
            crr.remains_uses = this.remains_uses;
            return crr;
        }

        #region 静的メソッド
        public static bool IsLearnable(CharStatus cs)
        {
            // A null result means not learned, which counts as learnable. The cast expects this
            // class under this kind.
            SkillParamPmgkRemoveStoneAll crr
                = (SkillParamPmgkRemoveStoneAll)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_RemoveStoneAll);
            if (crr == null) return true;
            // Level 5 or more blocks further learning.
            if (crr.SkillLevel >= 5) return false;
            return true;
        }
        
        /// <summary>
        /// キャラクタがこのスキル能力を持つかどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_RemoveStoneAll);
        }
        #endregion
    }
}
