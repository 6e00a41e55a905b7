/*
 * A weapon whose extra effects are supplied as delegates. Callers assign handlers for parry, block
 * and hit, and the overridden combat hooks forward to them when set and do nothing otherwise. The
 * hooks receive (log, rnd) but call the delegates with (rnd, log).
 */
using System;

namespace RpgParameters
{
    //武器の追加分。特殊武器など。
    public class WeaponParamSpecialized : WeaponParameter
    {
        public delegate void AttackDefenced(CharStatus cs_atk, CharStatus cs_def, Random rnd, RpgLogger log);
        public delegate void AttackHitted(CharStatus cs_atk, CharStatus cs_def, bool is_critical, Random rnd, RpgLogger log);

        //パリングに使用時の状態付加
        protected AttackDefenced parried_funk;
        //ブロックに使用時の状態付加
        protected AttackDefenced blocked_funk;
        //追加ダメージ処理
        protected AttackHitted hitted_funk;


        public WeaponParamSpecialized() : base() { }

        //! 攻撃受けの付加効果
        public AttackDefenced ParriedFunk
        {
            get { return parried_funk; }
            // The setter replaces any earlier handler outright; assigning null turns the effect
            // off.
            set { parried_funk = value; }
        }
        //! 攻撃受けの付加効果
        public AttackDefenced BlockedFunk
        {
            get { return blocked_funk; }
            set { blocked_funk = value; }
        }
        //! 攻撃ヒット時の追加ダメージ
        public AttackHitted HittedFunk
        {
            get { return hitted_funk; }
            set { hitted_funk = value; }
        }

        /// <summary>
        /// The level is fixed at 1 for every specialized weapon, whatever handlers are attached.
        /// </summary>
        public override int UnderLevel
        {
            get { return 1; }
        }
        //! 攻撃受け成功の付加処理
        public override void AttackParried(CharStatus cs_atk, CharStatus cs_def, RpgLogger log, Random rnd)
        {
            // The null check makes each handler optional, so an unset one leaves the parry without
            // an extra effect.
            if (parried_funk != null)
            {
                parried_funk(cs_atk, cs_def, rnd, log);
            }
        }

        //! 攻撃ブロック成功の付加処理
        public override void AttackBlocked(CharStatus cs_atk, CharStatus cs_def, RpgLogger log, Random rnd)
        {
            if (blocked_funk != null)
            {
                blocked_funk(cs_atk, cs_def, rnd, log);
            }
        }

        //! 攻撃ヒット成功の付加処理。ダメージ処理などに使う
        public override void AttackHitAnnex(CharStatus cs_atk, CharStatus cs_def, bool bCrit, RpgLogger log, Random rnd)
        {
            if (hitted_funk != null)
            {
                hitted_funk(cs_atk, cs_def, bCrit, rnd, log);
            }
        }

     }
}
