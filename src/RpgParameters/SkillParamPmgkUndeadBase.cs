/*
 * Shared base for the dust spells, providing the undead-only resistance roll and the ghost test
 * that both use. Judge compares the caster's difficulty plus a 1-to-100 roll against the target's
 * magic resistance, and positive resistance gets a 50-point bonus first.
 */
using System;

namespace RpgParameters {
    /// <summary>
    /// 僧侶系アンデッドスキルパラメータ(SkillParamPmgkUndead)の親クラス
    /// 実装するスキルは リターントゥダスト と リターントゥダストオール である。
    /// このクラスには名前など実際にスキルとして使われる情報は含まない。
    /// </summary>
    public abstract class SkillParamPmgkUndeadBase : SkillParamMagic {

        public SkillParamPmgkUndeadBase() : base() { }
        public SkillParamPmgkUndeadBase(CharStatus cs) : base(cs) { }

        #region プロパティ

        public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackCondition; } }

        #endregion

        #region ユーティリティ

        /// <summary>
        /// 対象が 消し去る の効果を受けるかの抵抗判定を行う
        /// </summary>
        public bool Judge(CharStatus cs_usr, CharStatus cs_target, Random rnd, int mod_lvl = 0, RpgLogger log = null) {
            // 対象がアンデッドでないなら何もおこらない
            if (!cs_target.CharCondition.IsUndead) return false;

            // 難易度判定
            int need = MagicDifficultyBase(cs_usr, mod_lvl, log);
            // rnd.Next(100) + 1 adds 1 to 100: with need 30 and rnd.Next returning 49, dice is 80.
            int dice = need + rnd.Next(100) + 1;

            // 対象の魔法抵抗力の判定
            int magic_resist = cs_target.GetMagicResist(null);
            // Resistance 20 becomes 70, below 80, so the spell works; resistance 40 becomes 90, so
            // it fails. A resistance of 0 gets no bonus.
            if (magic_resist > 0) magic_resist += 50;
            if (magic_resist < dice) return true;
            return false;
        }

        /// <summary>
        /// 抵抗判定に必要な難易度を返す
        /// </summary>
        public int GetSaveDifficulty(CharStatus cs_usr, int mod_lvl = 0, RpgLogger log = null) {
            // The same difficulty that Judge starts from, without the random part.
            return MagicDifficultyBase(cs_usr, mod_lvl, log);
        }

        /// <summary>
        /// cs はゴーストか？ ゴーストなら true
        /// </summary>
        public bool IsGhost(CharStatus cs) {
            // Decided by the runtime type of the character object.
            if (cs is CharStatusGhost) return true;
            return false;
        }

        #endregion

    }
}
