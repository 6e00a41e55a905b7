/*
 * Gathers three groups of character numbers: a magic-resistance condition read from the
 * character's condition set, the prepared-spell list with its size cap, and the hit, damage and
 * critical figures of one swing. The AttackParameter.Create* factories call the static Get*
 * helpers in a fixed order: hit, damage pair, critical chance, then critical rate. Each helper
 * appends detail lines to the logger when one is passed. CharMagics needs SetMagicNum before
 * SetupMagic, because the cap that call stores limits how many learned spells are kept; Read runs
 * SetMagicNum itself. Write and Read share one layout: version int 1, entry count, then each spell
 * kind as an int.
 */
namespace RpgParameters
{
    using System;
    using System.IO;

    /// <summary>
    /// 魔法抵抗条件
    /// </summary>
    public class ConditionParamResistMagic : ConditionParamResistBase
    {
        /// <summary>
        /// 魔法抵抗条件
        /// </summary>
        public ConditionParamResistMagic()
        { }

        /// <summary>
        /// 条件種類を返します。
        /// </summary>
        public override ConditionParameter.ConditionKinds ConditionKind
        { get { return ConditionParameter.ConditionKinds.ResistMagic; } }

        /// <summary>
        /// 条件タイトル名を返します。
        /// </summary>
        public override string ConditionName
        { get { return "耐魔法"; } }

        /// <summary>
        /// インスタンスの複製を返します。
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public override object Clone()
        {
            // The three inherited state fields are copied one by one. A field added to the base
            // class is not carried into the copy unless it is also listed here.
            ConditionParamResistMagic ret = new ConditionParamResistMagic();
            ret.is_available = this.is_available;
            ret.past_turn = this.past_turn;
            ret.resist_value = this.resist_value;
            return ret;
        }

        /// <summary>
        /// 魔法抵抗を設定する。
        /// </summary>
        /// <param name="cs">対象キャラ情報</param>
        /// <param name="nTurn">効果持続ターン数</param>
        /// <param name="nResist">増加魔法抵抗値</param>
        /// <param name="log">ロガー(nullの場合、ログ追加処理をスルー)</param>
        /// <returns>効果の有無</returns>
        public static bool SetResistMagic(CharStatus cs, int nTurn, int nResist, RpgLogger log = null)
        {
            // The cast assumes the condition stored under ResistMagic is a
            // ConditionParamResistMagic; any other type throws InvalidCastException. The turn
            // count and resist amount go to the inherited SetCondition, and its result is returned
            // unchanged as whether the effect took hold.
            ConditionParamResistMagic cond = (ConditionParamResistMagic)(cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistMagic));
            return cond.SetCondition(cs, nTurn, nResist, log);
        }

        /// <summary>
        /// 現在の魔法抵抗値を取得する。
        /// </summary>
        /// <param name="cs">キャラクタ情報</param>
        /// <returns>魔法抵抗値(0=なし)</returns>
        public static int GetResistMagic(CharStatus cs)
        {
            // Uses the same cast as SetResistMagic, so the ResistMagic slot must hold this type
            // here as well.
            ConditionParamResistMagic cond = (ConditionParamResistMagic)(cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistMagic));
            // The value counts only when both IsAvailable and IsEnableCondition are true. If
            // either is false the result is 0, so callers can add it to a resistance total without
            // checking the flags themselves.
            if (!cond.IsAvailable)
            {
                return 0;
            }
            if (!cond.IsEnableCondition)
            {
                return 0;
            }
            return cond.ResistValue;
        }

        /// <summary>
        /// コンディション詳細
        /// </summary>
        public static readonly string CDetails = "魔法抵抗を上げ一部の魔法に掛かりにくくする。\n数ターンで終了。";
    }

    /// <summary>
    /// 唱える魔法クラス
    /// </summary>
    public class CharMagics : System.ICloneable
    {
        /// <summary>
        /// 設定出来る最大魔法個数
        /// </summary>
        protected int max_magic_num = 0;

        /// <summary>
        /// 設定した魔法リスト
        /// </summary>
        protected System.Collections.Generic.List<SkillParameter.SkillKinds> set_magics = null;

        /// <summary>
        /// 参照先のスキル情報
        /// </summary>
        protected CharSkills ref_skills = null;

        /// <summary>
        /// 唱える魔法クラス
        /// </summary>
        public CharMagics()
        {
            // A new instance starts with an empty list and a cap of 0. If SetupMagic runs before
            // SetMagicNum, its cap check stops after the first learned spell.
            set_magics = new System.Collections.Generic.List<SkillParameter.SkillKinds>();
        }

        /// <summary>
        /// 設定出来る最大魔法個数
        /// </summary>
        public int MaxMagicNum{
            get { return max_magic_num; }
            set { max_magic_num = value; }
        }

        /// <summary>
        /// 設定した魔法リスト
        /// </summary>
        public System.Collections.Generic.List<SkillParameter.SkillKinds> SetMagics{
            get { return set_magics; }
            // The setter accepts any list, including null. Read rebuilds a null list, but Write
            // and Clone iterate it directly, so it must be non-null before either is called.
            set { set_magics = value; }
        }

        /// <summary>
        /// 参照先のスキル情報
        /// </summary>
        public CharSkills RefSkills{
            get { return ref_skills; }
            // This holds a shared reference, not a copy, and Clone passes the same object on.
            set { ref_skills = value; }
        }

        /// <summary>
        /// 設定可能な魔法の最大個数を設定
        /// </summary>
        /// <param name="cs">キャラ情報</param>
        /// <returns>設定した個数</returns>
        public int SetMagicNum(CharStatus cs)
        {
            // Only the better of the wizard and priest magic modifiers counts toward the cap.
            int m_wiz = cs.GetWizardMagicMod(true);
            int m_pst = cs.GetPriestMagicMod(true);
            int m_max = m_wiz;
            if (m_max < m_pst)
            {
                m_max = m_pst;
            }
            // Subtracting 50, flooring at 0 and dividing by 30 turns the modifier into bonus
            // slots. A modifier of 110 gives (110-50)/30 = 2, and any modifier up to 79 gives 0.
            m_max -= 50;
            if (m_max < 0)
            {
                m_max = 0;
            }
            m_max /= 30;
            // Each class adds one slot per full 4 levels, counted separately. Wizard 9 and priest
            // 3 give 2 + 0, not 12/4 = 3.
            int w_lvl = cs.WizardLevel;
            int p_lvl = cs.PriestLevel;
            w_lvl /= 4;
            p_lvl /= 4;
            // Three base slots are always granted. With modifier 110, wizard 9 and priest 3 the
            // total is 3 + 2 + 2 + 0 = 7. The value is stored as well as returned, so this call
            // also sets MaxMagicNum.
            max_magic_num = 3 + m_max + w_lvl + p_lvl;
            return max_magic_num;
        }

        /// <summary>
        /// 魔法を設定する。
        /// </summary>
        /// <param name="cs">キャラ情報</param>
        /// <param name="slst">習得した魔法リスト</param>
        public void SetupMagic(CharStatus cs, System.Collections.Generic.List<SkillParameter> slst)
        {
            // Points ref_skills at the character's skill table, so the learned checks below and
            // any later use see the same state.
            ref_skills = cs.Skills;
            // The list is replaced, not cleared, so a reference handed out earlier through
            // SetMagics keeps its old contents.
            set_magics = new System.Collections.Generic.List<SkillParameter.SkillKinds>(slst.Count);
            // slst is walked in its own order. When there are more learned spells than slots, the
            // earliest entries are kept. Unlearned entries are skipped, and duplicates are not
            // filtered.
            foreach (SkillParameter sp in slst)
            {
                SkillParameter.SkillKinds sk = sp.Skillkind;
                if (ref_skills.IsLearnedSkill(sk))
                {
                    set_magics.Add(sk);
                    // The cap is checked after each add. The list stops at exactly max_magic_num
                    // entries when the cap is 1 or more, but still keeps one spell when the cap is
                    // 0.
                    if (set_magics.Count >= max_magic_num)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// バイナリ出力
        /// </summary>
        /// <param name="w">出力ストリーム</param>
        public void Write(System.IO.BinaryWriter w)
        {
            // The layout must match Read: version 1, entry count, then each spell kind as a 32-bit
            // int. The cap and the skill reference are not written, because Read rebuilds them
            // from the character.
            int vers_id = 0x01;
            w.Write(vers_id);

            w.Write(set_magics.Count);
            foreach (SkillParameter.SkillKinds sk in set_magics)
            {
                // The enum's underlying value is stored. Renumbering SkillKinds changes what saved
                // data loads back as.
                int sid = (int)sk;
                w.Write(sid);
            }
            return;
        }

        /// <summary>
        /// バイナリ入力
        /// </summary>
        /// <param name="r">入力ストリーム</param>
        /// <param name="cs">参照先のキャラ情報</param>
        public void Read(System.IO.BinaryReader r, CharStatus cs)
        {
            // Any version other than 1 throws a plain Exception before the list or the cap is
            // touched.
            int vers_id = r.ReadInt32();
            if (vers_id != 0x01)
            {
                throw new System.Exception("バージョンの不一致 CharMagics");
            }
            // The cap is recomputed from cs's current modifiers and levels rather than read from
            // the stream. It has to come first because it sizes the list below.
            SetMagicNum(cs);
            if (set_magics == null)
            {
                set_magics = new System.Collections.Generic.List<SkillParameter.SkillKinds>(MaxMagicNum);
            }
            else
            {
                // Clearing first keeps Count at 0, so setting Capacity cannot drop below Count and
                // throw.
                set_magics.Clear();
                set_magics.Capacity = MaxMagicNum;
            }
            RefSkills = cs.Skills;
            // Every stored entry is added as is, with no check against the learned-skill table or
            // the cap. A stored count above MaxMagicNum just grows the list past its capacity, and
            // a negative count adds nothing.
            int spcnt = r.ReadInt32();
            for (int i = 0; i < spcnt; i++)
            {
                int sid = r.ReadInt32();
                // Any int converts to SkillKinds without validation, so unknown numbers are kept
                // as undefined enum values.
                SkillParameter.SkillKinds sk = (SkillParameter.SkillKinds)(sid);
                set_magics.Add(sk);
            }
            return;
        }

        #region ICloneable メンバ

        /// <summary>
        /// インスタンスのコピーを実行し、結果を新規のインスタンスとして返します。
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public object Clone()
        {
            // The copy gets its own list, sized to the cap, and the enum values are copied into it
            // by value.
            CharMagics ret = new CharMagics();
            ret.MaxMagicNum = this.MaxMagicNum;
            ret.SetMagics = new System.Collections.Generic.List<SkillParameter.SkillKinds>(this.MaxMagicNum);
            foreach (SkillParameter.SkillKinds sk in SetMagics)
            {
                ret.SetMagics.Add(sk);
            }
            // The skill table is shared between source and copy rather than duplicated.
            ret.RefSkills = this.RefSkills;
            return ret;
        }
        #endregion
    }

    /// <summary>
    /// 攻撃パラメータ
    /// </summary>
    public class AttackParameter
    {
        /// <summary>
        /// 命中値
        /// </summary>
        protected int atk_val;
        /// <summary>
        /// ダメージ最小値
        /// </summary>
        protected int atk_dmg_min;
        /// <summary>
        /// ダメージ最大値
        /// </summary>
        protected int atk_dmg_max;
        /// <summary>
        /// クリティカル発生値
        /// </summary>
        protected int critical_prob;
        /// <summary>
        /// クリティカル倍率
        /// </summary>
        protected int critical_rate;
        /// <summary>
        /// 装備している武器(参照)
        /// </summary>
        protected WeaponParameter ref_wp = null;

        /// <summary>
        /// 攻撃パラメータ
        /// </summary>
        public AttackParameter()
        { }

        /// <summary>
        /// 命中値
        /// </summary>
        public int Attack
        {
            get { return atk_val; }
            set { atk_val = value; }
        }

        /// <summary>
        /// ダメージ最小値
        /// </summary>
        public int DamageMin
        {
            get { return atk_dmg_min; }
            set { atk_dmg_min = value; }
        }

        /// <summary>
        /// ダメージ最大値
        /// </summary>
        public int DamageMax
        {
            get { return atk_dmg_max; }
            set { atk_dmg_max = value; }
        }

        /// <summary>
        /// クリティカル発生値
        /// </summary>
        public int CriticalProbability
        {
            get { return critical_prob; }
            set { critical_prob = value; }
        }

        /// <summary>
        /// クリティカル倍率
        /// </summary>
        public int CriticalRate
        {
            get { return critical_rate; }
            set { critical_rate = value; }
        }

        /// <summary>
        /// 使われた武器(参照の為NULLになる事もある)
        /// </summary>
        public WeaponParameter RefWeapon
        {
            get { return ref_wp; }
            set { ref_wp = value; }
        }

        /// <summary>
        /// 飛び道具などの遠隔攻撃かどうか
        /// </summary>
        public bool IsRangedAttack
        {
            get
            {
                // No weapon reference means an unarmed swing, which counts as melee.
                if (ref_wp == null)
                {
                    return false;
                }
                switch (ref_wp.WeaponType) {
                    // Throw, Bow and Shoot are the ranged types. GetAttackBase checks the same
                    // three on the main weapon.
                    case WeaponParameter.WeaponTypes.Throw:
                    case WeaponParameter.WeaponTypes.Bow:
                    case WeaponParameter.WeaponTypes.Shoot:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 指定乱数でダメージ計算を行う
        /// </summary>
        /// <param name="rnd">乱数生成オブジェクト</param>
        /// <returns>ダメージ値</returns>
        public int CalcDamage(System.Random rnd)
        {
            // Random.Next excludes its upper bound, hence the +1. Min 3 and max 7 call Next(3, 8),
            // which rolls 3 to 7 inclusive. It throws ArgumentOutOfRangeException if DamageMin
            // exceeds DamageMax + 1.
            return rnd.Next(DamageMin, DamageMax + 1);
        }

        /// <summary>
        /// 通常攻撃のパラメータ生成
        /// </summary>
        /// <param name="cs">攻撃者ステータス</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>通常攻撃の攻撃パラメータ</returns>
        public static AttackParameter CreateNormal(CharStatus cs, RpgLogger log = null)
        {
            // The helpers run in this order, so log detail lines appear as hit, damage, critical
            // chance, then critical rate.
            int atk_val = GetAttackNormal(cs, log);
            System.Collections.Generic.List<int> dmg_lst = GetDamageNormal(cs, log);
            int criprob = GetCriticalProbNormal(cs, log);
            int criattack = GetCriticalRateNormal(cs, log);
            AttackParameter atkp = new AttackParameter();
            atkp.Attack = atk_val;
            // Index 0 holds the minimum and index 1 the maximum. Each damage helper returns
            // exactly these two entries.
            atkp.DamageMin = dmg_lst[0];
            atkp.DamageMax = dmg_lst[1];
            atkp.CriticalProbability = criprob;
            atkp.CriticalRate = criattack;
            // This may be null for an unarmed character, in which case IsRangedAttack reports
            // false.
            atkp.RefWeapon = cs.WeaponParamMain;
            return atkp;
        }

        /// <summary>
        /// 右手装備武器による二刀流攻撃のパラメータ生成
        /// </summary>
        /// <param name="cs">攻撃者ステータス</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>攻撃パラメータ</returns>
        public static AttackParameter CreateTWFRight(CharStatus cs, RpgLogger log = null)
        {
            // Hit and damage use the right-hand two-weapon helpers. Critical chance and rate come
            // from the normal helpers, which read the main weapon.
            int atk_val = GetAttackTWFRight(cs, log);
            System.Collections.Generic.List<int> dmg_lst = GetDamageTWFRight(cs, log);
            int criprob = GetCriticalProbNormal(cs, log);
            int criattack = GetCriticalRateNormal(cs, log);
            AttackParameter atkp = new AttackParameter();
            atkp.Attack = atk_val;
            atkp.DamageMin = dmg_lst[0];
            atkp.DamageMax = dmg_lst[1];
            atkp.CriticalProbability = criprob;
            atkp.CriticalRate = criattack;
            atkp.RefWeapon = cs.WeaponParamMain;
            return atkp;
        }

        /// <summary>
        /// 左手装備武器による二刀流攻撃のパラメータ生成
        /// </summary>
        /// <param name="cs">攻撃者ステータス</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>攻撃パラメータ</returns>
        public static AttackParameter CreateTWFLeft(CharStatus cs, RpgLogger log = null)
        {
            int atk_val = GetAttackTWFLeft(cs, log);
            System.Collections.Generic.List<int> dmg_lst = GetDamageTWFLeft(cs, log);
            int criprob = GetCriticalProbNormal(cs, log);
            int criattack = GetCriticalRateNormal(cs, log);
            AttackParameter atkp = new AttackParameter();
            atkp.Attack = atk_val;
            atkp.DamageMin = dmg_lst[0];
            atkp.DamageMax = dmg_lst[1];
            atkp.CriticalProbability = criprob;
            atkp.CriticalRate = criattack;
            // The left attack reports the left weapon here. Its critical chance and rate were
            // still taken from the main weapon by the normal helpers.
            atkp.RefWeapon = cs.WeaponParamLeft;
            return atkp;
        }

        /// <summary>
        /// 攻撃値の基本値を算出する。
        /// </summary>
        /// <param name="cs_atk">攻撃者の状態</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>攻撃値の基本値</returns>
        public static int GetAttackBase(CharStatus cs_atk, RpgLogger log = null)
        {
            // The ranged check looks only at the main weapon, and rbflg stays false when nothing
            // is equipped.
            int atk = 0;
            bool rbflg = false;
            if (cs_atk.WeaponParamMain != null)
            {
                switch (cs_atk.WeaponParamMain.WeaponType)
                {
                    case WeaponParameter.WeaponTypes.Throw:
                    case WeaponParameter.WeaponTypes.Bow:
                    case WeaponParameter.WeaponTypes.Shoot:
                        rbflg = true;
                        break;
                }
            }
            // Strength replaces Dexterity only when the swap skill is learned and the main weapon
            // is not ranged. Otherwise Dexterity is used, which includes every ranged weapon.
            if (SkillParamCFAttackSwapStr.IsLearnedSkill(cs_atk) && !rbflg)
            {
                atk = cs_atk.Strength;
                if (log != null) log.AddLineDetails("(攻撃ベース Str=" + atk.ToString() + ")");
            }
            else
            {
                atk = cs_atk.Dexterity;
                if (log != null) log.AddLineDetails("(攻撃ベース Dex=" + atk.ToString() + ")");
            }
            // The stat is halved with integer division and floored at 1. Dexterity 37 gives 18;
            // Dexterity 1 gives 0, which becomes 1. The floor applies before the modifiers below
            // are added.
            atk /= 2;
            if (atk <= 0)
            {
                atk = 1;
            }
            // Condition and race-skill bonuses are added after the floor, so they shift the final
            // value directly.
            int mod_cond = ConditionParamEnhance.GetAttack(cs_atk);
            int mod_skill = SkillParamRSAttack.GetAttack(cs_atk);
            if (log != null) log.AddLineDetails("(攻撃値強化 Condition 攻撃強化=" + mod_cond.ToString() +
                "スキル 種族特殊攻撃強化=" + mod_skill.ToString() + ")");
            return atk + mod_cond + mod_skill;
        }

        /// <summary>
        /// 通常攻撃での攻撃値を算出する。
        /// </summary>
        /// <param name="cs_atk">攻撃者の状態</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>通常攻撃での攻撃値</returns>
        public static int GetAttackNormal(CharStatus cs_atk, RpgLogger log = null)
        {
            // GetAttackBase is shared with both two-weapon variants, so a change there moves all
            // three hit values.
            int atk = GetAttackBase(cs_atk, log);
            int wp = 0;
            if (cs_atk.WeaponParamMain != null)
            {
                // A weapon the character cannot use adds nothing: both its hit bonus and the
                // skill-based weapon modifier are skipped.
                if (cs_atk.IsEquipable(cs_atk.WeaponParamMain))
                {
                    // The weapon bonus is the weapon's own AttackHit plus a modifier the skill
                    // table derives for this weapon. For example, base 18, AttackHit 5 and
                    // modifier 2 give 25.
                    wp = cs_atk.WeaponParamMain.AttackHit;
                    wp += cs_atk.Skills.GetWeaponAttackMod(cs_atk.WeaponParamMain);
                }
            }
            if (log != null) log.AddLineDetails("(通常攻撃 攻撃ベース=" + atk.ToString() +
                ", 武器補正=" + wp.ToString() + ")");
            return atk + wp;
        }

        /// <summary>
        /// 二刀流攻撃(右手装備)での攻撃値を算出する。
        /// </summary>
        /// <param name="cs_atk">攻撃者の状態</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>二刀流攻撃(右手装備)での攻撃値</returns>
        public static int GetAttackTWFRight(CharStatus cs_atk, RpgLogger log = null)
        {
            // The two-weapon skill object supplies the right-hand adjustment. Its result is used
            // directly, so GetSkill must return an object for cs.
            SkillParamCFTwoWeaponFighting skill = SkillParamCFTwoWeaponFighting.GetSkill(cs_atk);
            int atk = GetAttackBase(cs_atk, log);
            int twf = skill.AttackModRight();
            int wp = 0;
            // The right hand is the main weapon slot, the same one the normal attack reads.
            if (cs_atk.WeaponParamMain != null)
            {
                if (cs_atk.IsEquipable(cs_atk.WeaponParamMain))
                {
                    wp = cs_atk.WeaponParamMain.AttackHit;
                    wp += cs_atk.Skills.GetWeaponAttackMod(cs_atk.WeaponParamMain);
                }
            }
            if (log != null) log.AddLineDetails("(二刀右攻撃 攻撃ベース=" + atk.ToString() +
                ", 二刀右補正=" + twf.ToString() +
                ", 武器補正=" + wp.ToString() + ")");
            // The result is base plus the right-hand adjustment plus the weapon bonus. A missing
            // or unusable weapon contributes 0.
            return atk + twf + wp;
        }

        /// <summary>
        /// 二刀流攻撃(左手装備)での攻撃値を算出する。
        /// </summary>
        /// <param name="cs_atk">攻撃者の状態</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>二刀流攻撃(左手装備)での攻撃値</returns>
        public static int GetAttackTWFLeft(CharStatus cs_atk, RpgLogger log = null)
        {
            SkillParamCFTwoWeaponFighting skill = SkillParamCFTwoWeaponFighting.GetSkill(cs_atk);
            int atk = GetAttackBase(cs_atk, log);
            // This follows the right-hand path except that it uses AttackModLeft and the left
            // weapon slot.
            int twf = skill.AttackModLeft();
            int wp = 0;
            // With no left weapon, the weapon bonus stays 0 and only base plus adjustment remain.
            if (cs_atk.WeaponParamLeft != null)
            {
                if (cs_atk.IsEquipable(cs_atk.WeaponParamLeft))
                {
                    wp = cs_atk.WeaponParamLeft.AttackHit;
                    wp += cs_atk.Skills.GetWeaponAttackMod(cs_atk.WeaponParamLeft);
                }
            }
            if (log != null) log.AddLineDetails("(二刀左攻撃 攻撃ベース=" + atk.ToString() +
                ", 二刀左補正=" + twf.ToString() +
                ", 武器補正=" + wp.ToString() + ")");
            return atk + twf + wp;
        }

        /// <summary>
        /// ダメージ値の基本値を算出する。
        /// </summary>
        /// <param name="cs">ダメージを受けるキャラ情報</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>ダメージ値の基本値</returns>
        public static int GetDamageBase(CharStatus cs, RpgLogger log = null)
        {
            // Uses cs's own Strength and main weapon, divided by 10 with truncation, so Strength
            // 47 gives 4.
            int ret = cs.Strength / 10;
            if (cs.WeaponParamMain != null)
            {
                // Only Shoot drops the Strength part; Throw and Bow keep it. The check reads the
                // main weapon even when called for a left-hand attack.
                if (cs.WeaponParamMain.WeaponType == WeaponParameter.WeaponTypes.Shoot)
                {
                    ret = 0;
                    if (log != null) log.AddLineDetails("(Str無効な飛び道具)");
                }
            }
            // Condition and race-skill damage bonuses are added in every case, Shoot included.
            int cond_dmg = ConditionParamEnhance.GetDamage(cs);
            int skill_dmg = SkillParamRSDamage.GetDamage(cs);
            if (log != null) log.AddLineDetails("(ダメージベース Str=" + ret.ToString() +
                ", 攻撃ダメージ強化=" + cond_dmg.ToString() +
                ", 特殊種族ダメージ強化=" + skill_dmg.ToString() + ")");
            return ret + cond_dmg + skill_dmg;
        }

        /// <summary>
        /// 通常ダメージ値を算出する。
        /// </summary>
        /// <param name="cs">ダメージを受けるキャラ情報</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>通常ダメージ値[0]=最小、[1]=最大</returns>
        public static System.Collections.Generic.List<int> GetDamageNormal(CharStatus cs, RpgLogger log = null)
        {
            // The two-handed fighting modifier is added to both ends of the range, and only on
            // this normal path.
            int dmg_base = GetDamageBase(cs, log);
            int mod_wep = SkillParamCFTwoHandedFighting.ModDamage(cs);
            int wep_min = 0;
            int wep_max = 0;
            if (cs.WeaponParamMain != null)
            {
                wep_min = cs.WeaponParamMain.MinDamage;
                wep_max = cs.WeaponParamMain.MaxDamage;
            }
            else
            {
                wep_min = 1; //素手
                wep_max = 2; //素手
            }
            System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>(2);
            // Both ends share the base and the modifier, so the spread matches the weapon's. Base
            // 4, modifier 2 and a 3–8 weapon give [9, 14]; unarmed gives [7, 8].
            ret.Add(dmg_base + mod_wep + wep_min);
            ret.Add(dmg_base + mod_wep + wep_max);
            if (log != null) log.AddLineDetails("(通常ダメージ ステータス="+dmg_base.ToString()+
                ", 両手武器補正=" +mod_wep.ToString()+
                ", 武器最小="+wep_min.ToString()+
                ", 武器最大="+wep_max.ToString()+")");
            return ret;
        }

        /// <summary>
        /// 二刀流ダメージ値を算出する。
        /// </summary>
        /// <param name="cs">ダメージを受けるキャラ情報</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>通常ダメージ値[0]=最小、[1]=最大</returns>
        public static System.Collections.Generic.List<int> GetDamageTWFRight(CharStatus cs, RpgLogger log = null)
        {
            // The two-weapon skill is fetched once, and its right-hand transform is applied to
            // each end.
            SkillParamCFTwoWeaponFighting skill = SkillParamCFTwoWeaponFighting.GetSkill(cs);
            int dmg_base = GetDamageBase(cs, log);
            int wep_min = 0;
            int wep_max = 0;
            if (cs.WeaponParamMain != null)
            {
                wep_min = cs.WeaponParamMain.MinDamage;
                wep_max = cs.WeaponParamMain.MaxDamage;
            }
            else
            {
                wep_min = 1; //素手
                wep_max = 2; //素手
            }
            System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>(2);
            // The transform receives base plus weapon damage for each end separately. The
            // two-handed modifier used by GetDamageNormal is not part of this sum.
            ret.Add(skill.AttackDamageModRight(dmg_base + wep_min));
            ret.Add(skill.AttackDamageModRight(dmg_base + wep_max));
            if (log != null) log.AddLineDetails("(二刀右ダメージ ステータス="+dmg_base.ToString()+
                ", 武器最小="+wep_min.ToString()+
                ", 武器最大="+wep_max.ToString()+
                ", 補正最小="+ret[0].ToString()+
                ", 補正最大="+ret[1].ToString()+")");
            return ret;
        }

        /// <summary>
        /// 二刀流ダメージ値を算出する。
        /// </summary>
        /// <param name="cs">ダメージを受けるキャラ情報</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>通常ダメージ値[0]=最小、[1]=最大</returns>
        public static System.Collections.Generic.List<int> GetDamageTWFLeft(CharStatus cs, RpgLogger log = null)
        {
            SkillParamCFTwoWeaponFighting skill = SkillParamCFTwoWeaponFighting.GetSkill(cs);
            int dmg_base = GetDamageBase(cs, log);
            int wep_min = 0;
            int wep_max = 0;
            // Unlike the right-hand path, there is no unarmed fallback here. A left weapon must be
            // equipped, because its damage is read directly.
            wep_min = cs.WeaponParamLeft.MinDamage;
            wep_max = cs.WeaponParamLeft.MaxDamage;
            System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>(2);
            // Mirrors the right-hand path, using AttackDamageModLeft for both ends.
            ret.Add(skill.AttackDamageModLeft(dmg_base + wep_min));
            ret.Add(skill.AttackDamageModLeft(dmg_base + wep_max));
            if (log != null) log.AddLineDetails("(二刀左ダメージ ステータス=" + dmg_base.ToString() +
                ", 武器最小=" + wep_min.ToString() +
                ", 武器最大=" + wep_max.ToString() +
                ", 補正最小=" + ret[0].ToString() +
                ", 補正最大=" + ret[1].ToString() + ")");
            return ret;
        }

        /// <summary>
        /// 通常攻撃でのクリティカル発生値を算出する。
        /// </summary>
        /// <param name="cs">攻撃者情報</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>クリティカル発生値(1～50)</returns>
        public static int GetCriticalProbNormal(CharStatus cs, RpgLogger log = null)
        {
            // Starts at 1 when unarmed, otherwise at the weapon's value. It then adds the skill
            // bonus and one point per full 10 Luck: weapon 5, skill 2 and Luck 34 give 10. This
            // method applies no clamp.
            int prob = 1; //装備無し 素手
            if (cs.WeaponParamMain != null)
            {
                prob = cs.WeaponParamMain.CriticalProbability;
            }
            int mod_skill = SkillParamCFCriticalProbability.GetCriticalProb(cs);
            int mod_lck = cs.Luck / 10;
            if (log != null) log.AddLineDetails("(クリティカル値 武器=" + prob.ToString() +
                ", スキル修正=" + mod_skill.ToString() +
                ", Luck修正=" + mod_lck.ToString() + ")");
            return prob + mod_skill + mod_lck;
        }

        /// <summary>
        /// 通常攻撃でのクリティカル倍率を算出する。
        /// </summary>
        /// <param name="cs">攻撃者情報</param>
        /// <param name="log">ロガー(nullの場合、ログ追加スルー)</param>
        /// <returns>クリティカル倍率(2～255)</returns>
        public static int GetCriticalRateNormal(CharStatus cs, RpgLogger log = null)
        {
            // Starts at 2 when unarmed, otherwise at the main weapon's rate, then adds the skill
            // bonus. Luck plays no part in the rate.
            int rate = 2; //装備無し 素手
            if (cs.WeaponParamMain != null)
            {
                rate = cs.WeaponParamMain.CriticalRate;
            }
            int mod_skill = SkillParamCFCriticalRate.GetCriticalRate(cs);
            if (log != null) log.AddLineDetails("(クリティカル倍率 武器=" + rate.ToString() +
                ", スキル修正=" + mod_skill.ToString() + ")");
            return rate + mod_skill;
        }
    }
}
