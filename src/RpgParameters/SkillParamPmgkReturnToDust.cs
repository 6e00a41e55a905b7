/*
 * Priest spell that turns one undead enemy to dust by setting its dead condition. UseMagic checks
 * usability and rolls spell success, then resolves the target through Judge and IsGhost from the
 * undead base class, logging each outcome. A use is consumed on a failed casting and on a
 * completed one, but not when IsUsable refuses. Cloning copies the level and use counts, and Read
 * checks the version and the level cap of 5.
 */
using System;
using System.IO;

namespace RpgParameters {
    /// <summary>
    /// 僧侶魔法(SkillParamPmgkReturnToDust)の実装
    /// リターントゥダスト
    /// </summary>
    public class SkillParamPmgkReturnToDust : SkillParamPmgkUndeadBase {
        public const int MaxLevel = 5;

        /// <summary>スキルのタイプ</summary>
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        /// <summary>スキルのカテゴリ</summary>
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        /// <summary>魔法系統</summary>
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
        /// <summary>スキルの種類</summary>
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_ReturnToDust;

        public static readonly string SName = "リターントゥダスト";
        public static readonly string SDetails = "魔法使用対象を土に還す僧侶魔法。\n" + 
                                                "ゴーストをのぞくアンデッドにしか効かない。\n" + 
                                                "スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel.ToString();

        public SkillParamPmgkReturnToDust() : base() { }
        public SkillParamPmgkReturnToDust(CharStatus cs) : base(cs) { }

        #region プロパティ

        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassPriest; } }
        public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.PriestMagic; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Pmgk_ReturnToDust; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }

        /// <summary>
        /// A single enemy member is the target, which is why UseMagic acts only on cs_target.
        /// </summary>
        public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.EnemyMember; } }
        public override SkillParamMagic.MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackCondition; } }
        public override int EffectiveRange { get { return 3; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }
        /// <summary>
        /// Rank 3 here, while the group version uses 4.
        /// </summary>
        public override int MagicRank { get { return 3; } }
        #endregion


        #region 魔法の準備
        /// <summary>
        /// 魔法を成功させ戦闘状態異常「死亡」を行う
        /// 対象が設定されていること。
        /// </summary>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log) {
            // 魔法が使用できない場合は処理を中断
            if (!IsUsable(cs_own, log)) return false;

            // 魔法の成否の判定
            if (!IsMagicSuccess(cs_own, rnd, log)) {
                // Reached after IsUsable passed, so a failed casting still spends one use and
                // returns false. When IsUsable fails, nothing is spent.
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                RemainsUses -= 1;
                return false;
            }

            // A dead target is only logged; no roll is made, and the use is still spent below.
            if (cs_target.IsConditionDead) {
                log.AddLine(cs_target.CharName + "は死んでいる");
            } else if (Judge(cs_own, cs_target, rnd, 0, log)) {
                // Judge runs before the ghost check, so a ghost still gets the resistance roll but
                // is never killed.
                if (IsGhost(cs_target)) {
                    log.AddLine(cs_target.CharName + "には効かなかった");
                } else {
                    // Apart from the use count, this is the only state change the spell makes.
                    cs_target.CharCondition.SetConditionDead(cs_target);
                    log.AddLine(cs_target.CharName + "は砂になった");
                }
            } else {
                log.AddLine(cs_target.CharName + "には効かなかった");
            }
            // One use is spent whether or not the target was affected, so true means the spell was
            // cast, not that it worked.
            RemainsUses -= 1;
            return true;
        }
        #endregion




        #region IO

        public override void Write(BinaryWriter w) {
            base.Write(w);

            // Written after the base data so Read sees it at the same place.
            int version = 1;
            w.Write(version);
        }

        public override void Read(BinaryReader r) {
            base.Read(r);

            int version = r.ReadInt32();
            // Only version 1 loads; after that, a level above 5 throws.
            if (version != 1) throw new Exception("バージョンの不一致 SkillParamPmgkReturnToDust");
            
            // データのエラーのチェック
            if (skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamPmgkReturnToDust");
        }
        /// <summary>
        /// 新しく作成して読み込む
        /// </summary>
        public static SkillParamPmgkReturnToDust ReadCreate(BinaryReader r) {
            // Uses the parameterless constructor, not the one taking a character, before reading.
            SkillParamPmgkReturnToDust sp = new SkillParamPmgkReturnToDust();
            sp.Read(r);
            return sp;
        }
        #endregion


        #region クローン
        public override object Clone() {
            // すべてのメンバーをコピーして作成する
            SkillParamPmgkReturnToDust sp = new SkillParamPmgkReturnToDust();
            // Both maximum and remaining uses are copied so the clone keeps the current charge
            // count.
            sp.skill_level = skill_level;
            sp.max_uses = max_uses;
            sp.remains_uses = remains_uses;
            return sp;
        }
        #endregion


        #region 静的メンバー
        public static bool IsLearnable(CharStatus cs) {
            // 未修得なら修得可能
            SkillParamPmgkReturnToDust sp = (SkillParamPmgkReturnToDust)(cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_ReturnToDust));
            // Not yet learned means learnable.
            if (sp == null) return true;

            // 修得済なら限界まで習熟度があげられる
            if (sp.SkillLevel >= 5) return false;
            // The limit of 5 equals MaxLevel; levels 0 to 4 can still rise.
            return true;
        }

        /// <summary>リターントゥダストを習得しているかどうか</summary>
        public static bool IsLearnedSkill(CharStatus cs) {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_ReturnToDust);
        }

        #endregion
    }
}
