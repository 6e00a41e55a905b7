/*
 * Defines two offensive wizard spells aimed at a single enemy within range 3. Both share one
 * casting sequence: reject a null target, check IsUsable, log the cast, then roll IsMagicSuccess,
 * where a failed roll still spends a use and returns false. A caster under the lich condition acts
 * at MaxSkillLevel instead of its learned level. Magic shot fires a series of small physical hits
 * that physical reflection can bounce between target and caster. Charm checks intelligence and
 * then magic resistance before applying the charm condition. Persistence writes the base data
 * followed by a version int.
 */
namespace RpgParameters {
	using System;
	using System.IO;

	/**
     * マジックショット
     */
	public class SkillParamWmgkMagicShot : SkillParamMagic {
		public static readonly string SName = "マジックショット";
		public static readonly string SDetails = "魔法使用対象を衝撃波で攻撃する魔法。\n" +
			"物理ダメージを与える。\n" +
			"スキルレベルが高いほどダメージが高く発射する数が多くな" +
			"る。最大スキルレベルは" + MaxLevel.ToString();

		public const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_MagicShot;

		public SkillParamWmgkMagicShot() : base() {
		}

		public SkillParamWmgkMagicShot(CharStatus cs) : base(cs) {
		}



		// スキルの種類の取得
		public override SkillTypes SkillType {
			get {
				return SType;
			}
		}

		// スキルのカテゴリーの取得
		public override SkillCategories SkillCategory {
			get {
				return SCategory;
			}
		}

		// 魔法クラスの取得
		public override MagicClasses MagicClass {
			get {
				return SMagicClass;
			}
		}

		// スキルの種類の取得
		public override SkillKinds Skillkind {
			get {
				return SKind;
			}
		}

		// スキルの名称の取得
		public override string SkillName {
			get {
				return SName;
			}
		}

		// スキルの詳細の取得
		public override string SkillDetails {
			get {
				return SDetails;
			}
		}

		// 魔法使用対象モードの取得
		public override ApplyTargetModes ApplyTargetMode {
			get {
				return ApplyTargetModes.EnemyMember;
			}
		}

        // 魔法有効範囲の取得
		public override int EffectiveRange {
            get {
                return 3;
            }
        }

		// 最大スキルレベルの取得
		public override int MaxSkillLevel {
			get {
				return MaxLevel;
			}
		}

		// 魔法効果の取得
		public override MagicEffectKinds MagicEffect {
			get {
				return MagicEffectKinds.AttackDamage;
			}
		}



		// 最大使用回数の再計算
		public override void RecalcMaxUses(CharStatus cs) {
			// Max uses grow with the magic modifier above 50 in steps of 30, plus two per skill
			// level: a modifier of 125 gives (125 - 50) / 30 = 2, so level 3 yields BaseUses + 2 +
			// 6.
			int mg_mod = GetMagicMod(cs, true);
			mg_mod -= 50;
			if (mg_mod < 0) {
				// Modifiers at or below 50 add nothing rather than subtracting uses.
				mg_mod = 0;
			}
			mg_mod /= 30;
			MaxUses = BaseUses + mg_mod + SkillLevel * 2;
		}



		// 魔法の使用
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, 
			CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log) {
			// Checked before IsUsable, so a missing target spends nothing.
			if (cs_target == null) {
				return false;
			}
			if (!IsUsable(cs_own, log)) {
				return false;
			}

			log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");

			// 魔法が成功するか?
			if (!IsMagicSuccess(cs_own, rnd, log)) {
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				// A failed cast still costs a use.
				RemainsUses --;
				return false;
			}

			// スキルレベル
			int sv = SkillLevel;
			// A lich caster acts at the cap regardless of its learned level, which affects the
			// shot count below.
			if (ConditionParamLich.IsLich(cs_own)) {
				sv = MaxSkillLevel;
			}

			// 攻撃回数
			int num = sv * 2;
			// Two shots per effective level, so 6 at level 3, or 10 for a lich.
			for (int i=0; i<num; i++) {
				// 行動不能ならブレイク
				if (! cs_own.IsConditionEnable) {
					// Checked before each shot, so the caster stops firing once it can no longer
					// act.
					log.AddLine(cs_own.CharName + "は攻撃できない");
					break;
				}

				// ダメージ
				int dam1 = rnd.Next(10) + 1;

				// ターゲット
				CharStatus cs_t = cs_target;
				// Each shot deals 1 to 10 damage. While the current recipient expends a
				// reflection, the shot bounces from target to caster or from caster back to
				// target. It lands on whoever has no reflection left to expend.
				while (ConditionParamReflectionPhysical.ExpendReflection(cs_t)) {
					log.AddLine(cs_t.CharName + "は攻撃を跳ね返した");
					if (cs_t == cs_target) {
						cs_t = cs_own;
					} else {
						cs_t = cs_target;
					}
				}

				// ダメージを与える
				if (! cs_t.PhysicalDamage(dam1, true, true, false, false, log)) {
					// A false return is treated as death of the recipient and ends the volley,
					// even when the one who died is the caster.
					log.AddLine(cs_t.CharName + "は死んだ");
					break;
				}
			}

			// Exactly one use per cast, however many shots landed.
			RemainsUses --;

			return true;
		}



        /**
         * Streamに書き込む
         */
        public override void Write(BinaryWriter w) {
            // スーパークラス
            base.Write(w);

			// Ver.1
			int ver = 1;
			w.Write(ver);

        }

        /**
         * Streamから読み込む
         */
        public override void Read(BinaryReader r) {
            // スーパークラス
            base.Read(r);

			// Ver.1
			int ver = r.ReadInt32();
			if (ver != 1) {
				throw new Exception("バージョンの不一致 SkillParamWmgkMagicShot");
			}
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamWmgkMagicShot");
			}
        }

		/**
		 * Streamから作成して読み込む
		 */
		public static new SkillParamWmgkMagicShot ReadCreate(BinaryReader r) {
			SkillParamWmgkMagicShot pa = new SkillParamWmgkMagicShot();
			pa.Read(r);
			return pa;
		}

        /**
         * クローンを作成する
         */
        public override System.Object Clone() {
			// Level and both use counters are copied field by field.
			SkillParamWmgkMagicShot pa = new SkillParamWmgkMagicShot();
			pa.skill_level = skill_level;
			pa.max_uses = max_uses;
			pa.remains_uses = remains_uses;
            return pa;
        }

        /**
         * 取得可能ならtrue
         */
        public static new bool IsLearnable(CharStatus cs) {
			SkillParamWmgkMagicShot sk = 
				(SkillParamWmgkMagicShot)cs.Skills.GetLearnedSkill(SKind);
			if (sk == null) {
				// 未取得
				return true;
			} else {
				// スキルレベル
				if (sk.SkillLevel >= MaxLevel) {
					return false;
				} else {
					return true;
				}
			}
		}

        /**
         * 取得済みならtrue
         */
        public static new bool IsLearnedSkill(CharStatus cs) {
			return cs.Skills.IsLearnedSkill(SKind);
		}
    }



	/**
     * チャーム
     */
	public class SkillParamWmgkCharm : SkillParamMagic {
		public static readonly string SName = "チャーム";
		public static readonly string SDetails = "魔法使用対象を魅了して攻撃できなくする魔法。\n" +
			"魅了を受けた者は敵を攻撃できなくなる。論理的な行動をする敵には効かない。アンデッドには効かない。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel.ToString();

		/// <summary>
		/// The cap of 5 also bounds the charm strength, since sv * 3 is at most 15.
		/// </summary>
		public const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_Charm;

		public SkillParamWmgkCharm() : base() {
		}

		public SkillParamWmgkCharm(CharStatus cs) : base(cs) {
		}



		// スキルの種類の取得
		public override SkillTypes SkillType {
			get {
				return SType;
			}
		}

		// スキルのカテゴリーの取得
		public override SkillCategories SkillCategory {
			get {
				return SCategory;
			}
		}

		// 魔法クラスの取得
		public override MagicClasses MagicClass {
			get {
				return SMagicClass;
			}
		}

		// スキルの種類の取得
		public override SkillKinds Skillkind {
			get {
				return SKind;
			}
		}

		// スキルの名称の取得
		public override string SkillName {
			get {
				return SName;
			}
		}

		// スキルの詳細の取得
		public override string SkillDetails {
			get {
				return SDetails;
			}
		}

		// 魔法使用対象モードの取得
		public override ApplyTargetModes ApplyTargetMode {
			get {
				return ApplyTargetModes.EnemyMember;
			}
		}

        // 魔法有効範囲の取得
		public override int EffectiveRange {
            get {
                return 3;
            }
        }

		// 最大スキルレベルの取得
		public override int MaxSkillLevel {
			get {
				return MaxLevel;
			}
		}

        // 魔法ランクの取得
		public override int MagicRank {
			get {
				// Fixed at rank 1 for every skill level.
				return 1;
			}
		}

		// 魔法効果の取得
		public override MagicEffectKinds MagicEffect {
			get {
				return MagicEffectKinds.AttackDamage;
			}
		}



        // 魔法の使用
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, 
			CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log) {
			// A null target returns false before any use is spent.
			if (cs_target == null) {
				return false;
			}
			if (!IsUsable(cs_own, log)) {
				return false;
			}

			log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");

			// 魔法が成功するか?
			if (!IsMagicSuccess(cs_own, rnd, log)) {
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses --;
				// A failed cast returns false after spending the use, the same as magic shot.
				return false;
			}

			// スキルレベル
			int sv = SkillLevel;
			// A lich caster counts as level 5 for both the intelligence check and the charm
			// strength.
			if (ConditionParamLich.IsLich(cs_own)) {
				sv = MaxSkillLevel;
			}

			// 知能が高すぎる場合
			int intel = cs_target.Intelligence;
			// Targets with intelligence above sv + 10 are immune, so above 13 at level 3; this
			// still counts as a completed cast, so the use is spent and true is returned.
			if (intel > sv + 10) {
				log.AddLine(cs_target.CharName + "には効かなかった");
				RemainsUses --;
				return true;
			}

			// ターゲットが死亡していないなら
			if (! cs_target.IsConditionDead) {
				// Dead targets skip the contest and produce no log line, but the use is still
				// spent below.
				int mg_diff = MagicDifficultyBase(cs_own);
				// The attack value is the caster's difficulty base plus a roll of 1 to 100.
				int val1 = mg_diff + rnd.Next(100) + 1;
				int val2 = cs_target.GetMagicResist();

				if (val2 > 0) {
					// Any positive resistance gets a flat 50 added, while zero or negative
					// resistance is used as is.
					val2 += 50;
				}

				// Charm lands only if the attack value strictly exceeds the resistance and the
				// target is not undead, so a tie fails.
				if (val2 < val1 && (! cs_target.CharCondition.IsUndead)) {
					// 魅了
					if (ConditionParamCharm.SetCharm(cs_target, sv * 3)) {
						// SetCharm receives sv * 3, which is 15 at level 5, and a false result
						// from it is logged as no effect.
						log.AddLine(cs_target.CharName + "は魅了された");
					} else {
						log.AddLine(cs_target.CharName + "には効かなかった");
					}
				} else {
					log.AddLine(cs_target.CharName + "には効かなかった");
				}
			}

			RemainsUses --;



			// Returns true whenever the spell was actually cast, whether or not the charm took
			// hold.
			return true;
		}

		//========================================================

        /**
         * Streamに書き込む
         */
        public override void Write(BinaryWriter w) {
            // スーパークラス
            base.Write(w);

			// Ver.1
			int ver = 1;
			w.Write(ver);

        }

		/**
		 * Streamから読み込む
		 */
        public override void Read(BinaryReader r) {
            // スーパークラス
            base.Read(r);

			// Ver.1
			int ver = r.ReadInt32();
			if (ver != 1) {
				throw new Exception("バージョンの不一致 SkillParamWmgkCharm");
			}
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamWmgkCharm");
			}
        }

		/**
		 * Streamから作成して読み込む
		 */
		public static new SkillParamWmgkCharm ReadCreate(BinaryReader r) {
			SkillParamWmgkCharm pa = new SkillParamWmgkCharm();
			pa.Read(r);
			return pa;
		}

        /**
         * クローンを作成する
         */
        public override System.Object Clone() {
			SkillParamWmgkCharm pa = new SkillParamWmgkCharm();
			pa.skill_level = skill_level;
			pa.max_uses = max_uses;
			pa.remains_uses = remains_uses;
            return pa;
        }

        /**
         * 取得可能ならtrue
         */
        public static new bool IsLearnable(CharStatus cs) {
			SkillParamWmgkCharm sk = 
				(SkillParamWmgkCharm)cs.Skills.GetLearnedSkill(SKind);
			// The same rule as the other active spells: learnable when unlearned or below level 5.
			if (sk == null) {
				// 未取得
				return true;
			} else {
				// スキルレベル
				if (sk.SkillLevel >= MaxLevel) {
					return false;
				} else {
					return true;
				}
			}
		}

        /**
         * 取得済みならtrue
         */
        public static new bool IsLearnedSkill(CharStatus cs) {
			return cs.Skills.IsLearnedSkill(SKind);
		}

	}

}
