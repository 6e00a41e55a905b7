/*
 * Abstract base for priest spells that only affect demons. It fixes the magic effect as
 * AttackCondition and provides Judge, which first rejects non-demon targets and then rolls the
 * caster's difficulty against the target's magic resistance.
 */
using System;

namespace RpgParameters
{
    // 僧侶魔法でデーモンに効く魔法のための基本クラス
    public abstract class SkillParamPmgkDemonBase : SkillParamMagic
    {
        // コンストラクタ -------------------------
        // デフォルト
        public SkillParamPmgkDemonBase()
            : base()
        {
        }

        // 指定キャラクターの状態よりコンストラクタ
        public SkillParamPmgkDemonBase(CharStatus cs)
            : base(cs)
        {
        }


        // プロパティ ---------------------

        // SkillParameter
        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackCondition; }
        }


        /// <summary>
        /// ターゲットキャラクターがデーモンで神聖魔法が効くならtrue
        /// </summary>
        /// <param name="cs_usr"></param>
        /// <param name="cs_target"></param>
        /// <param name="rnd"></param>
        /// <param name="mod_lvl">スキルレベルの仮の上昇値、デフォルトは0</param>
        /// <param name="log">魔法の難易度設定を表示するならロガー</param>
        /// <returns></returns>
        public bool Judge(CharStatus cs_usr, CharStatus cs_target , Random rnd,int mod_lvl=0,RpgLogger log=null)
        {
            if (cs_target.BaseParam.Race != BaseParameter.Races.Demon)
            {
                return false;
            }

            // rnd.Next(100) yields 0 to 99, so the roll adds 1 to 100; a base of 40 gives d
            // between 41 and 140.
            int d = this.MagicDifficultyBase(cs_usr,mod_lvl,log) + rnd.Next(100) + 1;

            int m = cs_target.GetMagicResist();
            // Any positive resistance gets a flat +50, while zero or negative resistance stays as
            // is. For example, resistance 30 becomes 80, and the spell then needs d of 81 or more,
            // because the comparison is strict.
            if (m > 0) m += 50;
            if (m < d)
            {
                return true;
            }

            return false;
        }
    }
}
