/*
 * Holds one character's base parameters, class levels, equipment slots, baggage, skills, magic,
 * condition and battle settings, and derives effective stats from them. Each stat getter starts
 * from the base value, adds a condition modifier and bonuses from skills and worn items, then
 * clamps at zero; armour can also cap agility, dexterity and evasion through CalcLimitedParam. The
 * combat methods build on those stats to produce attack lists, defence, damage reduction,
 * resistances, and damage or healing that change HP and death state. Equipping keeps the hand
 * slots consistent between two-handed weapons, shields and left-hand weapons. Saving writes fields
 * in a fixed order, with equipment stored as indexes into baggage, and ReadCreate rebuilds
 * conditions and actions after reading and then refills HP and magic uses. Almost every derived
 * value reads CharCondition and base_param, so both must be set before the stats are used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// キャラクタステータスクラス
    /// </summary>
    public class CharStatus : ICloneable
    {
        /// <summary>
        /// Class values are written to save data as plain ints and cast back on load, so an
        /// existing number must not be renumbered or saved characters will load with a different
        /// class.
        /// </summary>
        public enum Classes
        {
            Fighter = 0,
            Thief = 1,
            Wizard = 2,
            Priest = 3,
            Samrai = 4,
            Knight = 5,
            Crusader = 6,
            Berserker = 7,
            Necromancer = 8,
            Assassin = 9,
            Unknown = 10
        };

        /// <summary>
        /// Only Front and Rear are tested by name below; Both falls into the non-Front branch of
        /// GetAttackDistance but counts as not Rear in GetDistance.
        /// </summary>
        public enum FightPositions
        {
            Front = 0,
            Rear  = 1,
            Both  = 2
        };

        /// <summary>
        /// Flat amount added once at the end of CalcHitPoint, so even a character with zero
        /// vitality and zero levels gets this much maximum HP.
        /// </summary>
        public const int StartBaseHP = 10;              // 初期開始HPを算出するためのステータスベース値
        /// <summary>
        /// Used only as the initial list capacity here; List growth means nothing in this class
        /// stops baggage from holding more items than this.
        /// </summary>
        public const int MaxItemNum = 10;               // 最大アイテム所持数

        /// <summary>
        /// Has no initializer and the constructor leaves it null, so every stat getter and CharName
        /// fail until it is set directly, by Read, or by Clone.
        /// </summary>
        protected BaseParameter base_param;             // パラメータ値
        protected CharSkills char_skills = new CharSkills();                // キャラクタ取得スキル
        protected CharMagics char_magics = new CharMagics();                // キャラクタ取得魔法
        /// <summary>
        /// Starting value holds only until Recovery or ReadCreate sets HP to MaxHitPoint.
        /// </summary>
        protected int bp_hp = 50;                       // HP
        /// <summary>
        /// Null until SetupCondition, Read-then-ReadCreate or Clone supplies it; the stat getters,
        /// IsConditionDead and the damage methods all dereference it without a check.
        /// </summary>
        protected CharConditions char_condition;        // キャラクタ状態
        protected int char_exp;                         // 経験値

        protected Classes current_class;                // 現在の職業クラス

        protected int fighter_level;                    // 戦士として修練したレベル値
        protected int thief_level;                      // 盗賊として修練したレベル値
        protected int wizard_level;                     // 魔術師として修練したレベル値
        protected int priest_level;                     // 僧侶として修練したレベル値

        protected int unknown_level;                    // (未使用0)

        /// <summary>
        /// Equipment slots below normally point at items in this list, because Write saves each
        /// slot as the item's index here and Read resolves the index back into this list.
        /// </summary>
        protected List<ItemParameter> baggage_items = new List<ItemParameter>(MaxItemNum);  // 持ち物アイテム

        /// <summary>
        /// Main-hand weapon; a two-handed weapon here and a shield cannot both be equipped, and
        /// Equip clears whichever was set earlier.
        /// </summary>
        protected WeaponParameter wp_param;             // 装備武器
        protected ArmorParameter am_param;              // 装備鎧
        protected ShieldParameter shd_param;            // 装備盾
        protected WeaponParameter wp_param_left;        // 左手用装備武器

        /// <summary>
        /// Built by SetupAction from the current character; GetDefense reads it for the
        /// defend-order bonus, so it must exist before GetDefense is called with is_fight_task
        /// true.
        /// </summary>
        protected CharActions fight_actions;            // 戦闘時の指示行動

        protected FightPositions fight_pos;             // 現在の戦闘時行列
        protected int seq_no;                           // この番号の若い順に前から並ぶ
        public int berserk_count;                       // 狂戦士のカウンタ

        /// <summary>
        /// Leaves base parameters and conditions null; callers are expected to fill them or use
        /// ReadCreate or Clone, which do.
        /// </summary>
        public CharStatus()
        {
        }

        /********************************************/
        /**  パラメータアクセス                    **/
        /********************************************/
        ///////////////////////////////////////////////
        //  キャラクタ状態
        public CharConditions CharCondition
        {
            get { return char_condition; }
            set { char_condition = value; }
        }
        public bool IsConditionDead
        {
            // Delegates entirely to the condition set, so it throws if conditions have not been
            // set up.
            get { return char_condition.IsDead; }
        }
        public bool IsConditionEnable
        {
            // Passes this character so the condition set can judge actionability against its own
            // state; used as the gate for escape, sense, release and halved hide.
            get { return char_condition.IsActionable(this); }
        }
        ///////////////////////////////////////////////
        //  パラメータ
        public BaseParameter BaseParam
        {
            get { return base_param; }
            set { base_param = value; }
        }

        public WeaponParameter WeaponParamMain
        {
            get { return wp_param; }
            set { wp_param = value; }
        }
        public ArmorParameter ArmorParame
        {
            get { return am_param; }
            set { am_param = value; }
        }
        public ShieldParameter ShieldParam
        {
            get { return shd_param; }
            set { shd_param = value; }
        }
        public WeaponParameter WeaponParamLeft
        {
            get { return wp_param_left; }
            set { wp_param_left = value; }
        }

        /// <summary>
        /// クラスアクセスメソッド
        /// </summary>
        public Classes CurrentClass
        {
            get { return current_class; }
            set { current_class = value; }
        }
        public int CharLevel
        {
            // Total level is the sum of all five level fields; for example fighter 3 and priest 2
            // with the rest 0 give level 5, which feeds HP, level-up experience and item level
            // limits.
            get
            {
                int total = fighter_level;
                total += thief_level;
                total += wizard_level;
                total += priest_level;
                total += unknown_level;
                return total;
            }
        }
        public int FighterLevel
        {
            get { return fighter_level; }
            set { fighter_level = value; }
        }
        public int ThiefLevel
        {
            get { return thief_level; }
            set { thief_level = value; }
        }
        public int WizardLevel
        {
            get { return wizard_level; }
            set { wizard_level = value; }
        }
        public int PriestLevel
        {
            get { return priest_level; }
            set { priest_level = value; }
        }
        public int UnknownLevel
        {
            get { return unknown_level; }
            set { unknown_level = value; }
        }

        public int Strength
        {
            get
            {
                // Modifier comes from current conditions; any value at or below -10000
                // short-circuits to 0 before base, skill or equipment bonuses are added.
                int mod = CharCondition.GetStrengthMod();
                if (mod <= -10000) return 0;

                // Adds race and class skill bonuses and then shield and armour bonuses; the
                // equipped slots may be null and are handed straight to the static helpers.
                int n_str = base_param.Strength + mod;
                n_str += SkillParamCFStrength.GetStrength(this);
                n_str += SkillParamRDwfStrength.GetStrength(this);
                n_str += SkillParamRHumStrength.GetStrength(this);
                n_str += SkillParamRMinoStrength.GetStrength(this);
                n_str += SkillParamRSStrength.GetStrength(this);
                n_str += ShieldParameter.GetStrength(ShieldParam);
                n_str += ArmorParameter.GetStrength(ArmorParame);
                // Negative totals clamp to 0, and GetAttack treats a result of 0 as unable to
                // attack.
                if (n_str < 0) return 0;
                return n_str;
            }
        }

        public int Agility
        {
            get
            {
                // Same forced-zero rule as Strength, checked before the shield penalty so the
                // penalty alone can never trigger it.
                int mod = CharCondition.GetAgilityMod();
                if (mod <= -10000) return 0;

                // A shield's agility penalty is taken off the modifier, so with modifier 0 and
                // penalty 5 the base value starts 5 lower.
                if (shd_param != null)
                {
                    // 盾を使うと俊敏値が減少する
                    mod -= shd_param.AglPenalty;
                }

                int n_agl = base_param.Agility + mod;
                n_agl += SkillParamCTAgility.GetAgility(this);
                n_agl += SkillParamRElfAgility.GetAgility(this);
                n_agl += SkillParamRHumAgility.GetAgility(this);
                n_agl += SkillParamRSAgility.GetAgility(this);
                n_agl += ShieldParameter.GetAgility(ShieldParam);
                n_agl += ArmorParameter.GetAgility(ArmorParame);

                // Armour may cap agility: the raw total is passed through CalcLimitedParam with
                // the armour's limit and penalty rate, and a limit of 0 leaves it unchanged.
                int lmt = AglLimit;
                int rt = AglPenaltyRate;
                n_agl = CalcLimitedParam(n_agl, lmt, rt);

                // Clamped after limiting so the result is never negative; GetDefense and GetEscape
                // treat 0 as unable to act.
                if (n_agl < 0) return 0;
                return n_agl;
            }
        }
        public int AglLimit
        {
            get
            {
                // Zero means no limit; lmt starts at 0, so any non-zero armour limit is taken as
                // is.
                int lmt = 0;
                if (am_param != null && am_param.AglLimit != 0)
                {
                    if (lmt == 0 || am_param.AglLimit < lmt)
                    {
                        lmt = am_param.AglLimit;
                    }
                }
                return lmt;
            }
        }
        public int AglPenaltyRate
        {
            get
            {
                // Only a positive armour rate counts; zero or negative rates leave 0, which
                // CalcLimitedParam treats as no reduction.
                int rate = 0;
                if (am_param != null && am_param.AglPenaltyRate > 0)
                {
                    rate += am_param.AglPenaltyRate;
                }
                return rate;
            }
        }

        public int Dexterity
        {
            get
            {
                // Mirrors Agility: forced-zero check first, then the shield's dexterity penalty,
                // then skill and equipment bonuses, then the armour limit.
                int mod = CharCondition.GetDexterityMod();
                if (mod <= -10000) return 0;

                if (shd_param != null)
                {
                    // 盾を使うと器用さ値が減少する
                    mod -= shd_param.DexPenalty;
                }

                int n_dex = base_param.Dexterity + mod;
                n_dex += SkillParamRDwfDexterity.GetDexterity(this);
                n_dex += SkillParamRHumDexterity.GetDexterity(this);
                n_dex += SkillParamCTDexterity.GetDexterity(this);
                n_dex += SkillParamRSDexterity.GetDexterity(this);
                n_dex += ShieldParameter.GetDexterity(ShieldParam);
                n_dex += ArmorParameter.GetDexterity(ArmorParame);

                // With armour limit 50 and rate 40, a raw dexterity of 80 becomes 68; see
                // CalcLimitedParam for the steps.
                int lmt = DexLimit;
                int rt = DexPenaltyRate;
                n_dex = CalcLimitedParam(n_dex, lmt, rt);

                if (n_dex < 0) return 0;
                return n_dex;
            }
        }
        public int DexLimit
        {
            get
            {
                int lmt = 0;
                // As with AglLimit, 0 means uncapped and a non-zero armour value is always taken
                // since lmt starts at 0.
                if (am_param != null && am_param.DexLimit != 0)
                {
                    if (lmt == 0 || am_param.DexLimit < lmt)
                    {
                        lmt = am_param.DexLimit;
                    }
                }
                return lmt;
            }
        }
        public int DexPenaltyRate
        {
            get
            {
                int rate = 0;
                if (am_param != null && am_param.DexPenaltyRate > 0)
                {
                    rate += am_param.DexPenaltyRate;
                }
                return rate;
            }
        }

        public int Vitality
        {
            get
            {
                // Vitality has no armour cap; it feeds CalcHitPoint (in steps of ten),
                // GetDefenseRecover and CheckVitalDead, where 0 kills a living character.
                int mod = CharCondition.GetVitalityMod();
                if (mod <= -10000) return 0;

                int n_vit = base_param.Vitality + mod;
                n_vit += SkillParamRDwfVitality.GetVitality(this);
                n_vit += SkillParamRHumVitality.GetVitality(this);
                n_vit += SkillParamRMinoVitality.GetVitality(this);
                n_vit += SkillParamRSVitality.GetVitality(this);
                n_vit += ShieldParameter.GetVitality(ShieldParam);
                n_vit += ArmorParameter.GetVitality(ArmorParame);
                if (n_vit < 0) return 0;
                return n_vit;
            }
        }

        public int Intelligence
        {
            get
            {
                // Intelligence feeds escape, sense, release and the wizard magic value; clamped at
                // 0 like the other stats.
                int mod = CharCondition.GetIntelligenceMod();
                if (mod <= -10000) return 0;

                int n_int = base_param.Intelligence + mod;
                n_int += SkillParamCWIntelligence.GetIntelligence(this);
                n_int += SkillParamRElfIntelligence.GetIntelligence(this);
                n_int += SkillParamRHumIntelligence.GetIntelligence(this);
                n_int += SkillParamRSIntelligence.GetIntelligence(this);
                n_int += ShieldParameter.GetIntelligence(ShieldParam);
                n_int += ArmorParameter.GetIntelligence(ArmorParame);
                if (n_int < 0) return 0;
                return n_int;
            }
        }

        public int Spiritual
        {
            get
            {
                // Spiritual at 0 or below makes GetMagicResist return 0 regardless of armour and
                // shield.
                int mod = CharCondition.GetSpiritualMod();
                if (mod <= -10000) return 0;

                int n_spl = base_param.Spiritual + mod;
                n_spl += SkillParamCPSpiritual.GetSpiritual(this);
                n_spl += SkillParamRHumSpiritual.GetSpiritual(this);
                n_spl += SkillParamRSSpiritual.GetSpiritual(this);
                n_spl += ShieldParameter.GetSpiritual(ShieldParam);
                n_spl += ArmorParameter.GetSpiritual(ArmorParame);
                if (n_spl < 0) return 0;
                return n_spl;
            }
        }

        public int Charisma
        {
            get
            {
                // Same structure as the other uncapped stats: forced zero, base plus modifier,
                // skill and equipment bonuses, then a floor of 0.
                int mod = CharCondition.GetCharismaMod();
                if (mod <= -10000) return 0;

                int n_chr = base_param.Charisma + mod;
                n_chr += SkillParamRElfCharisma.GetCharisma(this);
                n_chr += SkillParamRHumCharisma.GetCharisma(this);
                n_chr += SkillParamRSCharisma.GetCharisma(this);
                n_chr += ShieldParameter.GetCharisma(ShieldParam);
                n_chr += ArmorParameter.GetCharisma(ArmorParame);
                if (n_chr < 0) return 0;
                return n_chr;
            }
        }

        public int Luck
        {
            get
            {
                // Luck drives JudgeCritical, where 0 or below always yields a critical.
                int mod = CharCondition.GetLuckMod();
                if (mod <= -10000) return 0;

                int n_luc = base_param.Luck + mod;
                n_luc += SkillParamRHumLuck.GetLuck(this);
                n_luc += SkillParamRSLuck.GetLuck(this);
                n_luc += ShieldParameter.GetLuck(ShieldParam);
                n_luc += ArmorParameter.GetLuck(ArmorParame);
                if (n_luc < 0) return 0;
                return n_luc;
            }
        }

        public int HitPoint
        {
            get { return bp_hp; }
            set { bp_hp = value; }
        }
        public virtual int MaxHitPoint
        {
            get
            {
                // Maximum HP is recomputed on every read from current stats and levels, so
                // equipment or condition changes take effect at once without storing anything.
                int hp = CalcHitPoint(this);
                // Undead halves the total with integer division: 52 becomes 26, and 1 would become
                // 0, which the next check raises back to 1.
                if (CharCondition.IsUndead)
                {
                    // アンデッド状態はヒットポイントが半減する
                    hp /= 2;
                    if (hp == 0) hp = 1;
                }
                return hp;
            }
        }
        public string CharName
        {
            get { return base_param.CharName; }
        }


        public CharSkills Skills
        {
            get { return char_skills; }
            set { char_skills = value; }
        }
        public CharMagics CharMagics
        {
            get { return char_magics; }
            set { char_magics = value; }
        }
        public List<ItemParameter> BaggageItems
        {
            get { return baggage_items; }
            set { baggage_items = value; }
        }

        public CharActions FightActions
        {
            get { return fight_actions; }
            set { fight_actions = value; }
        }

        public FightPositions Position
        {
            get { return fight_pos; }
            set { fight_pos = value; }
        }
        public int SequenceNo
        {
            get { return seq_no; }
            set { seq_no = value; }
        }

        ///////////////////////////
        //  経験値
        public int CharExp
        {
            get { return char_exp; }
            set { char_exp = value; }
        }
        /// <summary>
        /// レベルアップに必要な経験値
        /// </summary>
        public int LevelUpExp
        {
            // Requirement grows linearly with total level: level 5 needs 500 experience.
            get { return CharLevel * 100; }
        }


        /// <summary>
        /// Replaces any existing action set; the new one is set up from this character's current
        /// state, so equipment and skills should be in place first.
        /// </summary>
        public void SetupAction()
        {
            fight_actions = new CharActions();
            fight_actions.SetupActions(this);
        }
        /// <summary>
        /// Discards every current condition and builds a fresh set; ReadCreate calls this after
        /// Read because the save data carries no conditions.
        /// </summary>
        public virtual void SetupCondition()
        {
            char_condition = new CharConditions();
            char_condition.Create();
        }
        /// <summary>
        /// Rebuilds magic counts from this character, dropping whatever the previous magics object
        /// held.
        /// </summary>
        public virtual void SetupMagics()
        {
            char_magics = new CharMagics();
            char_magics.SetMagicNum(this);
        }

        /// <summary>
        /// キャラ状態の文字列表現
        /// </summary>
        /// <returns></returns>
        public string GetConditionString()
        {
            // Only death produces text; every other state yields an empty string.
            if (IsConditionDead) return "死亡";
            return "";
        }

        /// <summary>
        /// 死亡状態にする
        /// </summary>
        public void SetConditionDead()
        {
            // Passes this character so the condition set can apply death against its owner;
            // PhysicalDamage and CheckVitalDead call this after zeroing HP.
            char_condition.SetConditionDead(this);
        }

        /// <summary>
        /// ノーマル状態にする
        /// </summary>
        public void SetConditionNormal()
        {
            char_condition.SetConditionNormal();
        }

        /// <summary>
        /// 状態の使用可否を修正する
        /// </summary>
        public virtual void UpdateConditionAvailable()
        {
            // アンデッド状態
            if (CharCondition.IsUndead)
            {
                // Re-applies or removes the undead setup according to the current flag, so calling
                // this after load or skill changes brings the two back into line.
                CharCondition.SetConditionUndead(this);
            }
            else
            {
                CharCondition.ResetConditionUndead(this);
            }

            // 眠り
            ConditionParameter cond_seep;
            cond_seep = CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep);
            // Learning the sleep-resist skill turns the Sleep condition off entirely; the else
            // branch turns it back on, so losing the skill restores it.
            if (SkillParamRElfSleepResist.IsLearnedSkill(this))
            {
                cond_seep.IsAvailable = false;
            }
            else
            {
                cond_seep.IsAvailable = true;
            }

            // 暗視
            ConditionParameter cond_lowvj;
            cond_lowvj = CharCondition.GetCondition(ConditionParameter.ConditionKinds.LowVisibility);
            // Night vision disables both the low-visibility condition and its resist counterpart;
            // each is set both ways so the flags follow the skill.
            if (SkillParamRElfNightVision.IsLearnedSkill(this))
            {
                cond_lowvj.IsAvailable = false;
            }
            else
            {
                cond_lowvj.IsAvailable = true;
            }

            ConditionParameter cond_reslowvj;
            cond_reslowvj = CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistLowVisibility);
            if (SkillParamRElfNightVision.IsLearnedSkill(this))
            {
                cond_reslowvj.IsAvailable = false;
            }
            else
            {
                cond_reslowvj.IsAvailable = true;
            }            
        }

        /// <summary>
        /// 回復
        /// </summary>
        public bool Recovery()
        {
            // A dead character is left untouched and false is returned, so this cannot revive.
            if (IsConditionDead) return false;

            // 状態初期化
            foreach (ConditionParameter cond in CharCondition.ConditionParams)
            {
                // Every condition is reset before HP is raised, so MaxHitPoint is read against the
                // reset condition state.
                cond.ResetCondition(this);
            }

            // HP回復
            HitPoint = MaxHitPoint;

            // 各種魔法回数の回復
            foreach (SkillParameter sk in Skills.SkillList.Values)
            {
                // Only skills that are magic skills carry use counts; each has its remaining uses
                // set back to its current maximum.
                if (sk is SkillParamMagic)
                {
                    SkillParamMagic skill = (SkillParamMagic)sk;
                    skill.RemainsUses = skill.MaxUses;
                }
            }

            return true;
        }

        /// <summary>
        /// 装備可能判定(種別判定なし)
        /// </summary>
        public bool IsEquipable(ItemParameter itm)
        {
            // Dispatches on runtime type; the cast to the concrete type makes the call bind to the
            // typed overload instead of calling this method again. Any other item type returns
            // false.
            if (itm is WeaponParameter)
            {
                WeaponParameter wp = (WeaponParameter)itm;
                return IsEquipable(wp);
            }
            if (itm is ArmorParameter)
            {
                ArmorParameter ap = (ArmorParameter)itm;
                return IsEquipable(ap);
            }
            if (itm is ShieldParameter)
            {
                ShieldParameter sp = (ShieldParameter)itm;
                return IsEquipable(sp);
            }
            return false;
        }
        /// <summary>
        /// 武器装備可能判定
        /// </summary>
        public bool IsEquipable(WeaponParameter wp)
        {
            // Requires both that the skills allow this weapon and that the item's level
            // requirement does not exceed total level; an item with UnderLevel 6 fails for a level
            // 5 character.
            if (Skills.EquipableWeapon(wp) && wp.UnderLevel <= CharLevel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 鎧アイテム装備可能判定
        /// </summary>
        public bool IsEquipable(ArmorParameter ap)
        {
            if (Skills.EquipableArmor(ap) && ap.UnderLevel <= CharLevel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 盾アイテム装備可能判定
        /// </summary>
        public bool IsEquipable(ShieldParameter sp)
        {
            if (Skills.EquipableShield(sp) && sp.UnderLevel <= CharLevel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 左手武器装備可能判定
        /// </summary>
        public bool IsEquipableLeftWeapon(WeaponParameter wp)
        {
            // Left-hand weapons need the two-weapon skill; without it every weapon is refused
            // before any level or type test.
            if (Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting) == false)
            {
                // 二刀流スキルを取得していない
                return false;
            }
            // Same level rule as the other equip checks, tested against total level.
            if (wp.UnderLevel > CharLevel)
            {
                return false;
            }

            // 左手で装備可能かを調べる
            SkillParamCFTwoWeaponFighting skill;
            // The learned-skill check above comes first, so this lookup and cast are only reached
            // for a character that has the skill; the skill itself decides which weapons fit the
            // left hand.
            skill = (SkillParamCFTwoWeaponFighting)Skills.GetLearnedSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting);
            if (skill.IsEquipableLeft(wp) == false)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// アイテム装備
        /// </summary>
        public bool Equip(ItemParameter itm)
        {
            // 武器アイテム
            if (itm is WeaponParameter)
            {
                // Equip handles only the main hand; the left-hand weapon is set through EquipLeft,
                // and this method leaves it as it is.
                WeaponParameter wp = (WeaponParameter)itm;
                if (IsEquipable(wp) == false)
                {
                    // 無効
                    return false;
                }

                // 装備武器に登録
                WeaponParamMain = wp;

                // 両手武器は盾が吹っ飛ぶ
                if (WeaponParamMain != null && WeaponParamMain.IsTwoHanded)
                {
                    // A two-handed main weapon removes the shield; the null test matters only as a
                    // guard since wp has just been assigned.
                    ShieldParam = null;
                }

                return true;
            }

            // 鎧アイテム
            if (itm is ArmorParameter)
            {
                ArmorParameter ap = (ArmorParameter)itm;
                if (IsEquipable(ap) == false)
                {
                    // 無効
                    return false;
                }

                // 装備鎧に登録
                ArmorParame = ap;

                return true;
            }

            // 盾アイテム
            if (itm is ShieldParameter)
            {
                ShieldParameter sp = (ShieldParameter)itm;
                if (IsEquipable(sp) == false)
                {
                    // 無効
                    return false;
                }

                // 装備盾に登録
                ShieldParam = sp;

                // 両手武器は消える
                if (WeaponParamMain != null && WeaponParamMain.IsTwoHanded)
                {
                    // Equipping a shield drops a two-handed main weapon, keeping the rule that the
                    // two are never held together.
                    WeaponParamMain = null;
                }

                return true;
            }

            // Types other than weapon, armour and shield are refused without changing any slot.
            return false;
        }
        /// <summary>
        /// 左手にアイテム装備
        /// </summary>
        public bool EquipLeft(ItemParameter itm)
        {
            // The left hand holds either a weapon or a shield, never both, and each branch clears
            // the other.
            if (itm is WeaponParameter)
            {
                WeaponParameter wp = (WeaponParameter)itm;
                if (IsEquipableLeftWeapon(wp) == false)
                {
                    // 無効
                    return false;
                }
                // The weapon goes in the left slot only; the main weapon is left alone, even if it
                // is two-handed.
                WeaponParamLeft = wp;   // 左手に装備
                ShieldParam = null;     // 左手に武器を装備したら盾は装備できない
                return true;
            }

            if (itm is ShieldParameter)
            {
                ShieldParameter sp = (ShieldParameter)itm;
                if (IsEquipable(sp) == false)
                {
                    // 無効
                    return false;
                }

                // 装備盾に登録
                ShieldParam = sp;
                // A shield placed through the left hand also clears a left-hand weapon, which the
                // main-hand Equip path does not do.
                WeaponParamLeft = null;     // 左手に盾を装備したら武器は装備できない

                // 両手武器は消える
                if (WeaponParamMain != null && WeaponParamMain.IsTwoHanded)
                {
                    WeaponParamMain = null;
                }

                return true;
            }

            // Armour and any other type are refused here; armour goes through Equip.
            return false;
        }

        /// <summary>
        /// 二刀流戦闘可能か
        /// </summary>
        public bool IsEnableSkillTwoWeaponFighting()
        {
            SkillParameter skill;
            skill = Skills.GetLearnedSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting);
            // A character without the two-weapon skill returns false; otherwise the skill judges
            // this character's current equipment.
            if (skill == null)
            {
                return false;
            }
            SkillParamCFTwoWeaponFighting skill_cf;
            skill_cf = (SkillParamCFTwoWeaponFighting)skill;
            return skill_cf.IsEnableTWF(this);
        }

        /// <summary>
        /// 自身の攻撃可能な距離を得る
        /// </summary>
        /// <returns>0で攻撃不能, 1で近距離攻撃可能, 2で遠距離攻撃可能</returns>
        public virtual int GetAttackDistance()
        {
            // Result 0 means cannot attack, 1 close range, 2 long range; only Front uses the first
            // branch, so Rear and Both follow the rear rules.
            if (Position == FightPositions.Front)
            {
                // 前列の場合はメイン武器を使用
                if (WeaponParamMain == null)
                {
                    // 素手
                    return 1;
                }
                // In the front row bare hands and weapons of distance 1 or less give 1, anything
                // longer gives 2.
                if (WeaponParamMain.Distance <= 1)
                {
                    // 近距離武器
                    return 1;
                }
                return 2;       // 後衛武器
            }
            else
            {
                // 後列の場合は遠距離武器 > 中距離武器 > 近距離武器 の順で使える
                if (WeaponParamMain == null) return 0;     // 攻撃不能

                // In the rear row reach drops by one step: distance 1 gives 0, 2 gives 1, 3 gives
                // 2, and any other value gives 0; an unarmed rear character cannot attack.
                switch (WeaponParamMain.Distance)
                {
                    case 1:
                        return 0;
                    case 2:
                        return 1;
                    case 3:
                        return 2;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// 現在の攻撃距離での対象キャラを攻撃可能か
        /// </summary>
        public virtual bool IsAttackable(CharStatus cs)
        {
            // Dead targets are never attackable, checked before this character's own reach.
            if (cs.IsConditionDead) return false;

            int adv = GetAttackDistance();
            if (adv == 0) return false;

            // Any attacker with reach can hit a front-row target; for example a rear weapon of
            // distance 2 gives reach 1, which hits only front-row targets.
            if (cs.Position == FightPositions.Front) return true;

            // Targets not in the front row need reach 2, the long-range result.
            if (adv >= 2) return true;

            return false;
        }

        /// <summary>
        /// 対象キャラとの距離を得る
        /// </summary>
        /// <param name="cs">対象キャラ</param>
        /// <returns>距離。前衛同士の場合は1, 後衛－前衛間の場合は2</returns>
        public int GetDistance(CharStatus cs)
        {
            // Self counts 0 in front or 1 in the rear, target 1 in front or 2 in the rear, giving
            // 1, 2 or 3; two rear characters are 3 apart, and Both counts as front on each side.
            int self = 0;
            if (Position == FightPositions.Rear) self = 1;
            int target = 1;
            if (cs.Position == FightPositions.Rear) target = 2;
            return self + target;
        }

        /// <summary>
        /// HPを回復
        /// </summary>
        public bool RecoveryHitPoint(int pt, RpgLogger log = null)
        {
            // Healing is refused for the dead with the same destroyed-or-dead message as
            // PhysicalDamage, and false tells the caller nothing changed.
            if (IsConditionDead)
            {
                if (log != null)
                {
                    if (CharCondition.IsUndead)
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
            // HP is raised first and then clamped: HP 40, max 52 and pt 20 give 60 and then 52.
            HitPoint += pt;
            int max = MaxHitPoint;
            if (HitPoint > max) HitPoint = max;
            if (log != null)
            {
                // The logged amount is pt as passed, before clamping, and the HP shown is the
                // clamped value.
                log.AddLine(CharName + "は" + pt.ToString() + "回復し、HPは" + HitPoint.ToString());
            }
            return true;
        }

        /// <summary>
        /// 逃亡度を得る
        /// </summary>
        public virtual int GetEscape()
        {
            // Escape is 0 when the character cannot act or either Agility or Intelligence is 0 or
            // less.
            if (IsConditionEnable == false) return 0;
            if (Agility <= 0) return 0;
            if (Intelligence <= 0) return 0;

            // Skill value plus half Agility plus half Intelligence plus an armour bonus; Agility
            // 25 and Intelligence 15 add 12 and 7 under integer division.
            int esc = SkillParamCTEscape.GetEscape(this);
            esc += Agility / 2;
            esc += Intelligence / 2;
            esc += ArmorParamCustom.GetSkillEscape(ArmorParame);

            return esc;
        }

        /// <summary>
        /// 察知度を得る
        /// </summary>
        public virtual int GetSense()
        {
            if (IsConditionEnable == false) return 0;
            if (Intelligence <= 0) return 0;

            // Skill plus a quarter of Intelligence; Intelligence 15 adds 3.
            int sense = SkillParamCTSense.GetSense(this);
            sense += Intelligence / 4;

            return sense;
        }
        /// <summary>
        /// 隠密度を得る
        /// </summary>
        public virtual int GetHide()
        {
            // 隠密度は基本的に使用しなくても加算される
            int hide = SkillParamCTHide.GetHide(this);
            // Hide is built even for a character that cannot act, and zero Agility does not zero
            // it.
            hide += Agility / 2;
            hide += ArmorParamCustom.GetSkillHide(ArmorParame);
            // When the character cannot act the total is halved with integer division, so 9
            // becomes 4.
            if (IsConditionEnable == false)
            {
                // 隠密度は状態が使用可能でないときは半減する
                return hide / 2;
            }
            return hide;
        }
        /// <summary>
        /// 仕掛け解除度を得る
        /// </summary>
        public virtual int GetRelease()
        {
            if (IsConditionEnable == false) return 0;
            int skill = SkillParamCTRelease.GetRelease(this);
            // Release needs a positive skill and positive Dexterity and Intelligence; any of them
            // at 0 or less gives 0, and then a quarter of each stat is added to the skill.
            if (skill <= 0) return 0;
            if (Dexterity <= 0) return 0;
            if (Intelligence <= 0) return 0;
            int total = skill;
            total += Dexterity / 4;
            total += Intelligence / 4;
            return total;
        }

        /******************************************************/
        /**  戦闘時の行動処理                                **/
        /******************************************************/
        /// <summary>
        /// 行動順の優先度を得る
        /// </summary>
        /// <returns>俊敏値+先制スキル値</returns>
        public virtual int GetFightOrderPriority(RpgLogger log = null)
        {
            // Turn order is Agility plus the forestalling skill; the log line shows both parts
            // separately.
            int agl = Agility;
            int skill = SkillParamCCForestalling.GetForestalling(this);
            if (log != null)
            {
                log.AddLineDetails("(行動優先度 Agl = " + agl.ToString() + ", スキル = " + skill.ToString() + ")");
            }
            return agl + skill;
        }

        /// <summary>
        /// 攻撃を得る
        /// </summary>
        public virtual List<AttackParameter> GetAttack(RpgLogger log = null)
        {
            // 筋力または器用さが0以下だったら攻撃不能
            if (Strength <= 0)
            {
                if (log != null)
                {
                    log.AddLineDetails("(攻撃 Strengthが低いため攻撃不能)");
                }
                // Returns null, not an empty list, when Strength or Dexterity is 0 or less, so
                // callers must test for null.
                return null;
            }
            if (Dexterity <= 0)
            {
                if (log != null)
                {
                    log.AddLineDetails("(攻撃 Dexterityが低いため攻撃不能)");
                }
                return null;
            }
            // 攻撃配列生成
            List<AttackParameter> atks = new List<AttackParameter>();

            // 攻撃回数特殊
            int num = SkillParamCFCombinationAttack.GetCombinationNum(this);

            // With two-weapon fighting active, each of the num rounds adds a right-hand then a
            // left-hand attack, so num 2 gives four entries ordered right, left, right, left.
            if (SkillParamCFTwoWeaponFighting.IsEnableSkill(this))
            {
                // 二刀流
                for (int i = 0; i < num; i++)
                {
                    // 右手
                    AttackParameter atk = AttackParameter.CreateTWFRight(this, log);
                    atks.Add(atk);

                    // 左手
                    AttackParameter atk2 = AttackParameter.CreateTWFLeft(this, log);
                    atks.Add(atk2);
                }
                return atks;
            }

            // Outside two-weapon fighting a main weapon always limits attacks to one; only unarmed
            // characters keep the combination count, so num 3 unarmed gives three attacks.
            if (WeaponParamMain != null)
            {
                // 武器が装備されていると攻撃回数が1に限定される
                num = 1;
            }
            // 攻撃配列
            for (int i = 0; i < num; i++)
            {
                AttackParameter atk = AttackParameter.CreateNormal(this, log);
                atks.Add(atk);
            }
            return atks;
        }

        /// <summary>
        /// 防御を得る
        /// </summary>
        /// <returns>回避と受け流しの高いほう</returns>
        public virtual int GetDefense(bool is_fight_task, RpgLogger log = null)
        {
            // Defence is 0 outright when Agility or Dexterity is 0 or less, skipping every bonus
            // below.
            if (Agility <= 0)
            {
                if (log != null)
                {
                    log.AddLineDetails("(防御 Agilityが低いため防御不能)");
                }
                return 0;
            }
            if (Dexterity <= 0)
            {
                if (log != null)
                {
                    log.AddLineDetails("(防御 Dexterityが低いため防御不能)");
                }
                return 0;
            }
            int def = 0;

            int ev = GetDefenseEvasion();
            int pr = GetDefenseParry();
            // The base is the better of evasion and parry; on a tie parry is used. Agility 30
            // gives evasion 15 plus skill, Dexterity 20 gives parry 10 plus skill.
            if (ev > pr)
            {
                def = ev;
                if (log != null)
                {
                    log.AddLineDetails("(防御基本 回避=" + ev.ToString() + ")");
                }
            }
            else
            {
                def = pr;
                if (log != null)
                {
                    log.AddLineDetails("(防御基本 受け流し=" + pr.ToString() + ")");
                }
            }
            // Blindness halves only the base value, before the condition, race, armour, shield and
            // order bonuses are added.
            if (ConditionParamBlindness.IsBlindness(this))
            {
                // 盲目の場合は基本防御値半減
                def /= 2;
                if (log != null)
                {
                    log.AddLineDetails("(盲目状態のため基本防御値半減)");
                }
            }

            // 防御influence
            int bonus_cond = ConditionParamEnhance.GetDefense(this);
            int bonus_rsk = SkillParamRSDefense.GetDefense(this);

            // Armour and shield each contribute their own defence plus a skill modifier for that
            // item, and contribute nothing when the slot is empty.
            int bonus_a = 0;
            if (ArmorParame != null)
            {
                bonus_a += ArmorParame.ArmorDefense;
                bonus_a += char_skills.GetArmorDefenceMod(ArmorParame);
            }
            int bonus_s = 0;
            if (ShieldParam != null)
            {
                bonus_s += ShieldParam.ShieldDefense;
                bonus_s += char_skills.GetShieldDefenceMod(ShieldParam);
            }

            int bonus_ct = 0;
            // The defend-order bonus applies only when is_fight_task is true and the character's
            // orders say defend: 10, plus the defence-action skill, plus another 10 with a shield.
            if (is_fight_task && FightActions.IsDefence)
            {
                // CF防御指示ボーナス
                bonus_ct += 10;     // ActionDefence
                bonus_ct += SkillParamCFDefenceAction.GetDefenceAction(this);
                if (ShieldParam != null)
                {
                    // 盾を装備していれば
                    bonus_ct += 10; // ActionDefenceShield
                }
            }

            // All parts are summed without a floor, so negative bonuses can bring the total below
            // the base.
            int ttl = def + bonus_cond + bonus_rsk + bonus_a + bonus_s + bonus_ct;
            if (log != null)
            {
                log.AddLineDetails("(防御 防御ベース=" + def.ToString()
                            + ", 防御強化=" + bonus_cond.ToString()
                            + ", 特殊種族防御=" + bonus_rsk.ToString()
                            + ", 鎧防御=" + bonus_a.ToString()
                            + ", 盾防御=" + bonus_s.ToString()
                            + ", 防御時補正=" + bonus_ct.ToString() + ")");
            }

            return ttl;
        }
        public virtual int GetDefenseEvasion()
        {
            // Half Agility, raised to at least 1, plus the evasion skill after any armour limit;
            // Agility 1 still gives a base of 1.
            int ev = Agility;
            ev /= 2;
            if (ev <= 0) ev = 1;

            return ev + GetEvasion();
        }
        public virtual int GetEvasion()
        {
            // Only the evasion skill is capped by armour; the Agility part added in
            // GetDefenseEvasion is not.
            int ev = SkillParamCFEvasion.GetEvasion(this);

            int lmt = 0;
            if (am_param != null && am_param.EvasionLimit != 0)
            {
                if (lmt == 0 || am_param.EvasionLimit < lmt)
                {
                    lmt = am_param.EvasionLimit;
                }
            }

            int rt = 0;
            if (am_param != null && am_param.EvasionPenaltyRate > 0)
            {
                rt += am_param.EvasionPenaltyRate;
            }

            // With skill 30, armour limit 20 and rate 50, the 10 over the limit loses 5, giving
            // 25.
            return CalcLimitedParam(ev, lmt, rt);
        }
        public virtual int GetDefenseParry()
        {
            // Half Dexterity, raised to at least 1, plus the parry skill, with no armour limit on
            // either part.
            int par = Dexterity;
            par /= 2;
            if (par <= 0) par = 1;

            int skill = SkillParamCFParry.GetParry(this);

            return par + skill;
        }

        /// <summary>
        /// 防御時の抵抗判定
        /// </summary>
        /// <returns></returns>
        public virtual int GetDefenseRecover(bool is_defence, RpgLogger log = null)
        {
            int base_value = 0;
            // A specific skill switches the base from half Vitality to half Strength; only one of
            // the two is ever used.
            if (SkillParamCFAntiImpedimentSwapStr.IsLearnedSkill(this))
            {
                // [150A]妨害耐性 = Str / 2 + Nスキル + Dスキル
                base_value = Strength / 2;
                if (log != null)
                {
                    log.AddDetails("(妨害耐性 Str / 2 使用)");
                }
            }
            else
            {
                // [130] 妨害耐性 = Vit / 2 + Nスキル + Dスキル
                base_value = Vitality / 2;
                if (log != null)
                {
                    log.AddDetails("(妨害耐性 Vit / 2 使用)");
                }
            }

            int skill = SkillParamCCAntiImpediment.GetAntiImpediment(this);

            int skill_def = 0;
            // The defence-only skill bonus is added only when the caller says the character is
            // defending.
            if (is_defence)
            {
                skill_def = SkillParamCFDefenceAntiImpediment.GetDefenceAntiImpediment(this);
            }

            int ttl = base_value + skill + skill_def;
            if (log != null)
            {
                log.AddLineDetails("(妨害耐性 base = " + base_value.ToString() + ", skill = " + skill.ToString() + ", def_skill = " + skill_def.ToString() + ", 合計 = " + ttl.ToString() + ")");
            }

            return ttl;
        }

        /// <summary>
        /// 陰険度(武器に加算される妨害値)を得る
        /// </summary>
        /// <returns>陰険度</returns>
        public virtual int GetImpediment(RpgLogger log = null)
        {
            // Half Strength plus the impediment skill; Strength 21 gives 10 under integer
            // division.
            int base_value = Strength / 2;
            int skill = SkillParamCCImpediment.GetImpediment(this);
            int ttl = base_value + skill;

            if (log != null)
            {
                log.AddLineDetails("(妨害値 str / 2 = " + base_value.ToString() + ", skill = " + skill.ToString() + ", 合計 = " + ttl.ToString() + ")");
            }

            return ttl;
        }

        /// <summary>
        /// ダメージ軽減値を得る
        /// </summary>
        /// <returns>ダメージ軽減値</returns>
        public virtual int GetDamageReduction(bool is_defense, RpgLogger log = null)
        {
            // 岩に閉じ込められているとDR値が固定
            ConditionParameter cond_stone;
            cond_stone = CharCondition.GetCondition(ConditionParameter.ConditionKinds.Stone);
            // While the stone condition is active, reduction is fixed at 30 and every other
            // source, including armour and shield, is ignored.
            if (cond_stone.IsEnableCondition)
            {
                return 30;
            }

            // 状態異常: ダメージ軽減効果強化
            int defdmg = ConditionParamEnhance.GetDamageReduction(this);
            // ミノタウロスDamageReduction
            int minodmg = SkillParamRMinoDamageReduction.GetDamageReduction(this);
            // 特殊種族Damage軽減
            int rdmg = SkillParamRSDamageReduction.GetDamageReduction(this);
            // 防具Daamage軽減
            int a_dr = 0;
            if (am_param != null) a_dr = am_param.DamageReduction;
            // 盾Damage軽減
            int s_dr = 0;
            if (shd_param != null) s_dr = shd_param.DamageReduction;
            // 防御時の盾Damage軽減
            int df_dr = 0;
            // The defence-only part is added only when is_defense is true: the shield's defence
            // reduction, a shield-mastery bonus, and a skill bonus.
            if (is_defense)
            {
                // 防御時の盾ダメージ軽減
                int s_df_dr = 0;            // 盾(防御時のみ)
                int s_df_dr_skill = 0;      // 盾スキル(防御時のみ)
                if (shd_param != null)
                {
                    s_df_dr = shd_param.DefenseDamageReduction;
                    s_df_dr_skill = SkillParamCFShieldDamageReduction.GetLevel(this);
                    // Mastery is multiplied by shield kind: small keeps it, large doubles it and
                    // great triples it, so level 2 with a large shield gives 4; other kinds keep
                    // it as is.
                    if (s_df_dr_skill > 0)
                    {
                        // 盾習熟ボーナス
                        switch (shd_param.ShieldKind)
                        {
                            case ShieldParameter.ShieldKinds.Small:
                                // 小型盾: 無し
                                break;
                            case ShieldParameter.ShieldKinds.Large:
                                // 大型盾
                                s_df_dr_skill *= 2;
                                break;
                            case ShieldParameter.ShieldKinds.Great:
                                // 結晶盾
                                s_df_dr_skill *= 3;
                                break;
                            default:
                                break;
                        }
                    }
                }

                // スキルの防御時ダメージ軽減
                int cc_df_dr = SkillParamCCDefenceDamageReduction.GetDamageReduction(this);
                // The skill bonus applies while defending even without a shield; only the two
                // shield parts depend on the slot.
                df_dr = s_df_dr + s_df_dr_skill + cc_df_dr;
                if (log != null)
                {
                    log.AddLineDetails("(DR防御時 盾=" + s_df_dr.ToString()
                            + ", 盾習熟=" + s_df_dr_skill.ToString()
                            + ", スキル防御時DR=" + cc_df_dr.ToString() + ")");
                }
            }
            if (log != null)
            {
                log.AddLineDetails("(DR ダメージ軽減強化=" + defdmg.ToString()
                            + ", ミノ スキル=" + minodmg.ToString()
                            + ", 特殊種族スキル=" + rdmg.ToString()
                            + ", 鎧=" + a_dr.ToString()
                            + ", 盾=" + s_dr.ToString()
                            + ", 防御時=" + df_dr.ToString() + ")");
            }

            // Sum of all parts with no floor; PhysicalDamage subtracts it from the incoming
            // damage.
            return defdmg + minodmg + rdmg + a_dr + s_dr + df_dr;
        }

        /// <summary>
        /// クリティカル判定
        /// </summary>
        /// <param name="cp">クリティカル基準点</param>
        /// <returns>(true, この攻撃はクリティカル) (false, この攻撃はノーマル)</returns>
        public virtual bool JudgeCritical(int cp, Random rnd, RpgLogger log = null)
        {
            // Zero or negative Luck always yields a critical, checked before the stone condition
            // and the random roll.
            if (Luck <= 0) return true;     // 幸運が0以下は必ずクリティカル
            ConditionParameter cond_stone;
            cond_stone = ConditionParamStone.GetCondition(this);
            // The stone condition also forces a critical, before any roll is made.
            if (cond_stone.IsEnableCondition)
            {
                // 岩に閉じ込められていると必ずクリティカルヒット
                return true;
            }

            // 値は低い方が有利
            cp -= (Luck / 10);

            // Every tenth point of Luck lowers the threshold by one, and the roll is in 0 to 99;
            // cp 10 and Luck 35 give a threshold of 7, so 7 of the 100 possible rolls are
            // criticals.
            int rand = rnd.Next(100);       // 0 - 99が返る
            if (log != null)
            {
                log.AddDetails("(クリティカル閾値 = " + cp.ToString() + ")");
                log.AddLineDetails("(ランダム値 = " + rand.ToString() + ")");
            }
            if (rand < cp)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// クリティカル命中回避するか
        /// </summary>
        /// <returns></returns>
        public virtual bool IsCriticalImmunity()
        {
            // This class always answers false; subclasses may override it.
            return false;
        }

        /// <summary>
        /// 物理ダメージ評価
        /// </summary>
        /// <param name="dmg">ダメージ量</param>
        /// <param name="is_magic">魔法ダメージか</param>
        /// <param name="is_defense">防御状態か</param>
        /// <param name="is_enable_dr">DRが有効か</param>
        /// <param name="is_crit">この攻撃はクリティカルか</param>
        /// <param name="log">ログ</param>
        /// <returns>生存状態</returns>
        public virtual bool PhysicalDamage(int dmg, bool is_magic, bool is_enable_dr, bool is_defense, bool is_crit, RpgLogger log = null)
        {
            // A character already dead takes no damage and returns false, the same value as a
            // killing blow.
            if (IsConditionDead)
            {
                if (log != null)
                {
                    if (CharCondition.IsUndead)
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

            // 起こされる
            Awaken();

            // The Awaken call just above runs before reduction, so even a hit reduced to nothing
            // wakes a sleeping character. Reduction applies only when is_enable_dr is true.
            if (is_enable_dr)
            {
                // ダメージ軽減記入有効
                int dr = GetDamageReduction(is_defense, log);
                if (log != null)
                {
                    log.AddDetails("(ダメージ = " + dmg.ToString() + ")");
                    log.AddLineDetails("(ダメージ軽減 = " + dr.ToString() + ")");
                }
                dmg -= dr;
            }
            // Damage of 0 or less after reduction changes nothing and counts as survival,
            // returning true.
            if (dmg <= 0)
            {
                // ダメージが0以下
                if (log != null)
                {
                    log.AddLine(CharName + "はダメージを受けなかった");
                }
                return true;
            }
            if (log != null)
            {
                log.AddLine(CharName + "は" + dmg.ToString() + "のダメージ");
            }
            // Damage 12 with reduction 5 removes 7; from 6 HP that leaves -1, which the next step
            // raises to 0 before marking death.
            HitPoint -= dmg;
            // HP is never left negative: it is set to 0 and death is applied, and the message
            // depends on whether the character is undead.
            if (HitPoint <= 0)
            {
                HitPoint = 0;
                SetConditionDead();     // 死亡状態
                if (log != null)
                {
                    if (CharCondition.IsUndead)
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

        public virtual bool CheckVitalDead(RpgLogger log = null)
        {
            // Undead characters are never killed by low Vitality; for them this returns false at
            // once.
            if (CharCondition.IsUndead)
            {
                // アンデッドは生命力で死なない
                return false;
            }
            // Vitality 0 or less kills a living character outright, zeroing HP regardless of how
            // much remained.
            if (Vitality <= 0)
            {
                HitPoint = 0;
                SetConditionDead();     // 死亡状態
                if (log != null)
                {
                    log.AddLine(CharName + "は生命力がなくなり死んだ");
                }
                // True here means the character died, which is the reverse of the damage methods,
                // where true means still alive.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 炎ダメージ評価
        /// </summary>
        /// <param name="dmg"></param>
        /// <returns>生存状態</returns>
        public virtual bool FireDamage(int dmg, RpgLogger log = null)
        {
            // The dead take no fire damage and return false, with no log line.
            if (IsConditionDead) return false;

            // 起こされる
            Awaken();

            // Resistance sums condition, armour and shield values and is subtracted before any
            // undead adjustment.
            int resist = GetFireResist(log);
            if (log != null)
            {
                log.AddDetails("(炎ダメージ = " + dmg.ToString() + ")");
                log.AddLineDetails("(炎ダメージ軽減 = " + resist.ToString() + ")");
            }
            dmg -= resist;
            if (dmg <= 0)
            {
                // ダメージが0以下
                if (log != null)
                {
                    log.AddLine(CharName + "は炎ダメージを受けなかった");
                }
                return true;
            }

            // Undead double only what remains after resistance: damage 10 with resistance 4
            // becomes 6, then 12.
            if (CharCondition.IsUndead)
            {
                // アンデッドは炎に弱い
                dmg *= 2;
            }

            if (log != null)
            {
                log.AddLine(CharName + "は炎ダメージ" + dmg.ToString() + "を受けた");
            }
            HitPoint -= dmg;
            if (HitPoint <= 0)
            {
                HitPoint = 0;
                SetConditionDead();     // 死亡状態
                if (log != null)
                {
                    log.AddLine(CharName + "は死んだ");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 炎耐性
        /// </summary>
        /// <returns></returns>
        public virtual int GetFireResist(RpgLogger log = null)
        {
            // The equipped armour and shield, either of which may be null, are passed straight to
            // the static helpers.
            int res_cond = ConditionParamResistFire.GetResistFire(this);
            int res_armor = ArmorParameter.GetResistFire(ArmorParame);
            int res_shield = ShieldParameter.GetResistFire(ShieldParam);

            if (log != null)
            {
                log.AddLineDetails("(耐熱 Cond = " + res_cond.ToString()
                                    + ", 鎧 = " + res_armor.ToString()
                                    + ", 盾 = " + res_shield.ToString() + ")");
            }

            return res_cond + res_armor + res_shield;
        }

        /// <summary>
        /// 冷気ダメージ評価
        /// </summary>
        /// <param name="dmg"></param>
        /// <returns>生存状態</returns>
        public virtual bool ColdDamage(int dmg, RpgLogger log = null)
        {
            // Same order as FireDamage: skip the dead, wake, subtract resistance, stop at 0; there
            // is no undead multiplier for cold.
            if (IsConditionDead) return false;

            // 起こされる
            Awaken();

            int resist = GetColdResist(log);
            if (log != null)
            {
                log.AddDetails("(冷気ダメージ = " + dmg.ToString() + ")");
                log.AddLineDetails("(冷気ダメージ軽減 = " + resist.ToString() + ")");
            }
            dmg -= resist;
            if (dmg <= 0)
            {
                // ダメージが0以下
                if (log != null)
                {
                    log.AddLine(CharName + "は冷気ダメージを受けなかった");
                }
                return true;
            }

            // HP handling matches the other damage paths: subtract, clamp at 0, apply death and
            // return false.
            if (log != null)
            {
                log.AddLine(CharName + "は冷気ダメージ" + dmg.ToString() + "を受けた");
            }
            HitPoint -= dmg;
            if (HitPoint <= 0)
            {
                HitPoint = 0;
                SetConditionDead();     // 死亡状態
                if (log != null)
                {
                    log.AddLine(CharName + "は死んだ");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 冷気耐性
        /// </summary>
        /// <returns></returns>
        public virtual int GetColdResist(RpgLogger log = null)
        {
            // Same three-part sum as GetFireResist, using the cold values.
            int res_cond = ConditionParamResistCold.GetResistCold(this);
            int res_armor = ArmorParameter.GetResistCold(ArmorParame);
            int res_shield = ShieldParameter.GetResistCold(ShieldParam);

            if (log != null)
            {
                log.AddLineDetails("(耐冷 Cond = " + res_cond.ToString()
                                    + ", 鎧 = " + res_armor.ToString()
                                    + ", 盾 = " + res_shield.ToString() + ")");
            }

            return res_cond + res_armor + res_shield;
        }

        ///////////////////////////////////////////
        //  状態異常によるロジック変更用の関数

        /// <summary>
        /// 眠りから起こされる
        /// </summary>
        public void Awaken()
        {
            // Sleep状態を解除する
            ConditionParameter cond_slp;
            // Resetting Sleep through its own condition object lets the condition set clear
            // whatever state sleep applied to this character.
            cond_slp = CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep);
            cond_slp.ResetCondition(this);
        }

        /// <summary>
        /// 魔法抵抗力を得る
        /// </summary>
        public virtual int GetMagicResist(RpgLogger log = null)
        {
            // Spiritual 0 or less gives no resistance at all, even with resist-granting armour,
            // shield or conditions.
            if (Spiritual <= 0)
            {
                if (log != null)
                {
                    log.AddLineDetails("(魔法抵抗 = 0)");
                }
                return 0;
            }

            int skill = 0;
            // The skill part counts only when the magic-resist skill has been learned; otherwise
            // it stays 0.
            SkillParameter sk = char_skills.GetLearnedSkill(SkillParameter.SkillKinds.CC_MagicResist);
            SkillParamMagicResistance mr;
            if (sk != null)
            {
                mr = (SkillParamMagicResistance)sk;
                skill = mr.MagicResist();
            }
            // Half Spiritual forms the native part with the skill: Spiritual 24 and skill 5 give
            // native 17, then conditions and equipment are added.
            int status = Spiritual / 2;
            int native = skill + status;

            int cond = ConditionParamResistMagic.GetResistMagic(this);
            int armor = ArmorParameter.GetResistMagic(ArmorParame);
            int shield = ShieldParameter.GetResistMagic(ShieldParam);
            if (log != null)
            {
                log.AddLineDetails("(耐魔 Native = " + native.ToString()
                                + "(スキル = " + skill.ToString() + ", Status = " + status.ToString() + ")"
                                + ", Cond = " + cond.ToString()
                                + ", 鎧 = " + armor.ToString()
                                + ", 盾 = " + shield.ToString() + ")");
            }

            return native + cond + armor + shield;
        }

        /// <summary>
        /// 魔術師系キャラの魔法値を得る
        /// </summary>
        public virtual int GetWizardMagicMod(bool is_native = false)
        {
            // is_native reads the raw base values, leaving out condition, skill and equipment
            // modifiers; wizards use Intelligence, every other class Spiritual.
            if (is_native)
            {
                if (current_class == Classes.Wizard)
                {
                    return base_param.Intelligence;
                }
                return base_param.Spiritual;
            }
            else
            {
                if (current_class == Classes.Wizard)
                {
                    return Intelligence;
                }
                return Spiritual;
            }
        }

        /// <summary>
        /// 僧侶系キャラの魔法値を得る
        /// </summary>
        public virtual int GetPriestMagicMod(bool is_native = false)
        {
            // The result is Spiritual for every class: the raw base value when is_native is true,
            // otherwise the derived value.
            if (is_native)
            {
                if (current_class == Classes.Priest)
                {
                    return base_param.Spiritual;
                }
                return base_param.Spiritual;
            }
            else
            {
                if (current_class == Classes.Priest)
                {
                    return Spiritual;
                }
                return Spiritual;
            }
        }

        /// <summary>
        /// 正のエネルギー
        /// </summary>
        /// <param name="en"></param>
        /// <returns></returns>
        public virtual bool AffectPositiveEnergy(int en, RpgLogger log = null)
        {
            // For undead, positive energy becomes damage with reduction turned off, and the return
            // value is survival as in PhysicalDamage.
            if (CharCondition.IsUndead)
            {
                // アンデッドには正のエネルギーがダメージになる
                return PhysicalDamage(en, true, false, false, false, log);
            }

            ConditionParameter cond;

            // Curse and disease each halve the amount, so with both, 20 becomes 10 and then 5.
            cond = ConditionParamCurse.GetCondition(this);
            if (cond.IsEnableCondition)
            {
                // 正のエネルギーが約半減
                en /= 2;
            }

            // The healing below refuses the dead, so positive energy does not revive.
            cond = ConditionParamDisease.GetCondition(this);
            if (cond.IsEnableCondition)
            {
                // 正のエネルギーが約半減
                en /= 2;
            }

            // ここまできたら正のエネルギーを受ける
            return RecoveryHitPoint(en, log);
        }
        /// <summary>
        /// 負のエネルギー
        /// </summary>
        public virtual bool AffectNegativeEnergy(int en, RpgLogger log = null)
        {
            // For undead, negative energy heals, halved under a curse; disease is not checked on
            // this path.
            if (CharCondition.IsUndead)
            {
                // アンデッドには負のエネルギーが回復になる
                ConditionParameter cond;
                cond = ConditionParamCurse.GetCondition(this);
                if (cond.IsEnableCondition)
                {
                    // 負のエネルギーが約半減
                    en /= 2;
                }
                return RecoveryHitPoint(en, log);
            }

            // 負エネルギー耐性
            if (ConditionParamResistNegativeEnergy.IsResistNegativeEnergy(this))
            {
                // Resistance blocks the effect for the living, returning true; the dead still
                // return false so callers see the same result as other paths.
                if (IsConditionDead)
                {
                    if (log != null)
                    {
                        log.AddLine(CharName + "は死んでいる");
                    }
                    return false;
                }
                else
                {
                    if (log != null)
                    {
                        log.AddLine(CharName + "には効果がなかった");
                    }
                    return true;
                }
            }

            // Without undead status or resistance, negative energy is damage with reduction turned
            // off.
            return PhysicalDamage(en, true, false, false, false, log);
        }

        /// <summary>
        /// Update Turn Counter
        /// </summary>
        public virtual void UpdateTurn(Random rnd, RpgLogger log = null)
        {
            // キャラ状態のカウンタ更新
            if (IsConditionDead == false)
            {
                // Condition counters advance only for the living, so a dead character's conditions
                // stay frozen until changed elsewhere.
                CharCondition.UpdateTurn(this, rnd, log);
            }
        }

        /// <summary>
        /// 制限付きの能力値を得る
        /// </summary>
        /// <param name="agl"></param>
        /// <param name="lmt"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public int CalcLimitedParam(int agl, int lmt, int rt)
        {
            // The parameter named agl is whatever value is being capped, also used for dexterity
            // and evasion; a limit or rate of 0 or less, or a value not above the limit, returns
            // it unchanged.
            if (lmt <= 0) return agl;
            if (rt <= 0) return agl;
            if (lmt >= agl) return agl;

            int ret = agl;

            double drt = (double)rt;
            drt /= 100.00;
            double vrt = (double)(agl - lmt);
            double rate = vrt * drt;
            // Only the part above the limit is reduced, by rate percent and truncated: 80 with
            // limit 50 and rate 40 gives 30 times 0.4 equal 12, so 68.
            int subt = (int)rate;
            ret -= subt;
            // The result never drops below the limit: with rate 200 the same 80 would lose 60 and
            // land on 20, which is raised to 50.
            if (ret < lmt) ret = lmt;

            return ret;
        }


        public static int CalcHitPoint(CharStatus cs)
        {
            // Vitality counts in tens and is multiplied by total level: Vitality 35 at level 4
            // gives 3 times 4 equal 12.
            int hp = cs.Vitality / 10;
            hp *= cs.CharLevel;
            int fight = cs.FighterLevel * 8;
            int thief = cs.ThiefLevel * 4;
            int wiz   = cs.WizardLevel * 2;
            int prist = cs.PriestLevel * 6;

            // スキルによるHPアップ
            int hp_f    = SkillParamCFHitPoint.GetAddHP(cs);
            int hp_t    = SkillParamCTHitPoint.GetAddHP(cs);
            int hp_p    = SkillParamCPHitPoint.GetAddHP(cs);
            int hp_w    = SkillParamCWHitPoint.GetAddHP(cs);

            // 種族による補正
            int hp_rh   = SkillParamRHumHitPoint.GetAddHP(cs);
            int hp_re   = SkillParamRElfHitPoint.GetAddHP(cs);
            int hp_rd   = SkillParamRDwfHitPoint.GetAddHP(cs);
            int hp_rm   = SkillParamRMinoHitPoint.GetAddHP(cs);
            int hp_rs   = SkillParamRSHitPoint.GetAddHP(cs);

            // Per-class levels add 8, 4, 2 and 6 each, then skill and race bonuses and
            // StartBaseHP; fighter 3 and priest 1 with Vitality 35 and no bonuses give 12 plus 24
            // plus 6 plus 10 equal 52.
            return hp + fight + thief + wiz + prist
                    + hp_f
                    + hp_t + hp_p + hp_w
                    + hp_rh + hp_re + hp_rd + hp_rm + hp_rs
                    + StartBaseHP;
        }


        #region シリアライズ
        public virtual void Write(BinaryWriter w)
        {
            // The version number leads the record; Read rejects anything else, and every later
            // field must be written in exactly the order Read consumes it.
            int ver = 1;
            w.Write(ver);

            // base param
            base_param.Write(w);

            // skill
            char_skills.Write(w);

            // hp
            w.Write(bp_hp);

            // exp
            w.Write(char_exp);

            // class
            w.Write((int)current_class);
            w.Write(fighter_level);
            w.Write(thief_level);
            w.Write(wizard_level);
            w.Write(priest_level);
            w.Write(unknown_level);

            // items
            if (baggage_items == null)
            {
                // A null baggage list is written as a count of 0 and loads as an empty list.
                w.Write(0);
            }
            else
            {
                w.Write(baggage_items.Count);
                foreach (ItemParameter i in baggage_items)
                {
                    i.Write(w);
                }
            }

            // 装備(アイテムリストにある場合は配列番号で保持)
            if (wp_param == null)
            {
                w.Write((int)(-1));
            }
            else
            {
                // Equipment is saved as its position in baggage; when IndexOf finds no match it
                // returns -1, the same value as an empty slot, so such an item loads as
                // unequipped.
                int i = baggage_items.IndexOf(wp_param);
                w.Write(i);
            }
            if (am_param == null)
            {
                w.Write((int)(-1));
            }
            else
            {
                int i = baggage_items.IndexOf(am_param);
                w.Write(i);
            }
            if (shd_param == null)
            {
                w.Write((int)(-1));
            }
            else
            {
                int i = baggage_items.IndexOf(shd_param);
                w.Write(i);
            }
            if (wp_param_left == null)
            {
                w.Write((int)(-1));
            }
            else
            {
                int i = baggage_items.IndexOf(wp_param_left);
                w.Write(i);
            }

            // Magic data comes last because Read restores it with this character already filled
            // in.
            char_magics.Write(w);
        }

        public virtual void Read(BinaryReader r)
        {
            // A version other than 1 throws before any field is changed.
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 CharStatus");
            }

            // base param
            base_param = new BaseParameter();
            base_param.Read(r);

            // skill
            char_skills = new CharSkills();
            char_skills.Read(r);

            // hp
            bp_hp = r.ReadInt32();

            // exp
            char_exp = r.ReadInt32();

            // class
            current_class = (Classes)r.ReadInt32();
            fighter_level = r.ReadInt32();
            thief_level = r.ReadInt32();
            wizard_level = r.ReadInt32();
            priest_level = r.ReadInt32();
            unknown_level = r.ReadInt32();

            // items
            int num = r.ReadInt32();
            // The list is rebuilt from the saved count, replacing the old list, so items restored
            // here are new objects.
            baggage_items = new List<ItemParameter>(MaxItemNum);
            for (int i = 0; i < num; i++)
            {
                ItemParameter itm = ItemParameter.ReadCreate(r);
                baggage_items.Add(itm);
            }

            // 装備(アイテムリストにある場合は配列番号で保持)
            int ofs = r.ReadInt32();
            // A negative index means an empty slot; any other value is used to index baggage and
            // cast to the slot's item type.
            if (ofs < 0)
            {
                wp_param = null;
            }
            else
            {
                wp_param = (WeaponParameter)baggage_items[ofs];
            }
            ofs = r.ReadInt32();
            if (ofs < 0)
            {
                am_param = null;
            }
            else
            {
                am_param = (ArmorParameter)baggage_items[ofs];
            }
            ofs = r.ReadInt32();
            if (ofs < 0)
            {
                shd_param = null;
            }
            else
            {
                shd_param = (ShieldParameter)baggage_items[ofs];
            }
            ofs = r.ReadInt32();
            if (ofs < 0)
            {
                wp_param_left = null;
            }
            else
            {
                wp_param_left = (WeaponParameter)baggage_items[ofs];
            }

            // Reads into the existing magics object rather than a new one, and passes this
            // character after its skills and levels are restored.
            char_magics.Read(r, this);
        }

        public static CharStatus ReadCreate(BinaryReader r)
        {
            CharStatus cs = new CharStatus();
            cs.Read(r);
            // Conditions are not in the save data, so they are created fresh here and must exist
            // before UpdateConditionAvailable and Recovery run.
            cs.SetupCondition();
            cs.SetupAction();
            // Brings condition availability into line with the loaded skills, such as sleep
            // resistance and night vision.
            cs.UpdateConditionAvailable();

            // 最大使用回数を再計算し回復させておく
            foreach (SkillParameter sk in cs.Skills.SkillList.Values)
            {
                if (sk is SkillParamMagic)
                {
                    SkillParamMagic skm = (SkillParamMagic)sk;
                    // Maximum uses are recalculated from the loaded character before being
                    // refilled, since they depend on its current state.
                    skm.RecalcMaxUses(cs);
                    skm.RemainsUses = skm.MaxUses;
                }
            }
            // Recovery then resets conditions and sets HP to its maximum, so the saved HP value is
            // overwritten on load.
            cs.Recovery();

            return cs;
        }
        #endregion

        #region ICloneable メンバ

        public virtual object Clone()
        {
            // Base parameters, conditions, skills and magics are cloned; items and equipment are
            // shared with the original.
            CharStatus cs = new CharStatus();
            cs.base_param = (BaseParameter)base_param.Clone();
            cs.char_condition = (CharConditions)char_condition.Clone();
            cs.char_skills = (CharSkills)char_skills.Clone();
            cs.CharMagics = (CharMagics)this.CharMagics.Clone();
            // The cloned magics get the cloned skills, so the copy does not keep pointing at the
            // original's skill set.
            cs.CharMagics.RefSkills = cs.char_skills;       // クローンしたスキルを再セット
            cs.bp_hp = bp_hp;
            cs.char_exp = char_exp;

            cs.current_class = current_class;
            cs.fighter_level = fighter_level;
            cs.thief_level = thief_level;
            cs.wizard_level = wizard_level;
            cs.priest_level = priest_level;
            cs.unknown_level = unknown_level;

            // 装備品はそのままコピーで(アイテムのクローンは行わない)
            cs.wp_param = wp_param;
            // Slots keep the same item objects that the new baggage list holds, so the index
            // lookups in Write still find them in the clone.
            cs.am_param = am_param;
            cs.shd_param = shd_param;
            cs.wp_param_left = wp_param_left;

            // A new list with the same item objects: adding or removing items on one character
            // does not affect the other, but changing an item does.
            cs.baggage_items = new List<ItemParameter>(MaxItemNum);
            foreach (ItemParameter itm in baggage_items)
            {
                // 所有品もそのままコピー(アイテムのクローンは行わない)
                cs.baggage_items.Add(itm);
            }

            // Actions are rebuilt from the clone itself after its equipment is in place, then row
            // and order are copied.
            cs.SetupAction();
            cs.fight_pos = fight_pos;
            cs.seq_no = seq_no;

            return cs;
        }

        #endregion

        public override string ToString()
        {
            // Display text is the name from the base parameters, so this needs base_param set.
            return CharName;
        }
    }
}
