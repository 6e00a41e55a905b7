/*
 * Defines two priest spells that act on the caster's own group, plugging into the shared
 * SkillParamMagic machinery through property overrides and a UseMagic override. Remove paralysis
 * clears the paralysis condition from each living group member. The group cure sums several
 * CureBase rolls per member and hands the total to AffectPositiveEnergy. Both spells check
 * IsUsable first and decrement RemainsUses once per cast, however many members were affected.
 * Persistence writes the base state, then a version int, then any class fields, and Read must
 * consume them in that same order, rejecting an unknown version or a skill level above MaxLevel.
 */
namespace RpgParameters {
	using System;
	using System.IO;

	/// <summary>
	/// Group-wide paralysis cure whose metadata is fixed by the constants below rather than stored
	/// per instance.
	/// </summary>
	public class SkillParamPmgkRemoveParalysisAll : SkillParamMagic {
		public static readonly string SName = "リムーブパラリシスオール";
		public static readonly string SDetails = "味方グループの麻痺を取り除く僧侶魔法。\n";

		/// <summary>
		/// Upper bound on skill level; Read rejects saved data above it, and IsLearnable stops
		/// offering the skill once it is reached.
		/// </summary>
		public const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_RemoveParalysisAll;

		public SkillParamPmgkRemoveParalysisAll() : base() {
		}

		public SkillParamPmgkRemoveParalysisAll(CharStatus cs) : base(cs) {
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
                return ApplyTargetModes.MyGroup;
            }
        }

		// 最大スキルレベルの取得
		public override int MaxSkillLevel {
			get {
				return MaxLevel;
			}
		}

        // 野外でも使用可能ならtrue
		public override bool IsUsableCamp {
			get {
				return true;
			}
		}

		// 魔法ランクの取得
		public override int MagicRank {
			get {
				return 4;
			}

		}

		// 魔法効果の取得
		public override MagicEffectKinds MagicEffect {
			get {
				return MagicEffectKinds.CureCondition;
			}
		}



		// 魔法の使用
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, 
			CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log) {
			// Returns false before touching any member when the caster cannot cast, so no use is
			// consumed in that case.
			if (!IsUsable(cs_own, log)) {
				return false;
			}

			// 味方グループを治す
			foreach (CharStatus cs1 in mygrp.Members) {
				// Dead members are skipped entirely and get no log line; living members always get
				// a line, whether they were cured or not.
				if (! cs1.IsConditionDead) {
					// The condition table is indexed by the enum value cast to int, so
					// ConditionParams must hold an entry at the Paralysis position.
					ConditionParameter param = cs1.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Paralysis];
					// Only an active paralysis is reset; ResetCondition is given the member the
					// condition belongs to.
					if (param.IsEnableCondition) {
						// 治す
						param.ResetCondition(cs1);
						log.AddLine(cs1.CharName + "に" + MagicName + "を使用して麻痺は治った");
					} else {
						log.AddLine(cs1.CharName + "に" + MagicName + "を使用したが変化はなかった");
					}
				}
			}

			// One use is consumed per cast, not per member, and it is spent even when nobody was
			// paralyzed.
			RemainsUses --;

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
			// The version is written after the base class data, and Read checks it at the same
			// position.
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
				throw new Exception("バージョンの不一致 SkillParamPmgkRemoveParalysisAll");
			}
			// Refuses a saved level this class can never reach, so mismatched data fails at load
			// time instead of later.
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamPmgkRemoveParalysisAll");
			}
        }

		/**
		 * Streamから作成して読み込む
		 */
		public static new SkillParamPmgkRemoveParalysisAll ReadCreate(BinaryReader r) {
			// Built with the parameterless constructor, so all state comes from the stream; static
			// new hides the base ReadCreate, so callers must name this class to reach it.
			SkillParamPmgkRemoveParalysisAll pa = new SkillParamPmgkRemoveParalysisAll();
			pa.Read(r);
			return pa;
		}

        /**
         * クローンを作成する
         */
        public override System.Object Clone() {
			// Level and use counts are copied straight into the fields, skipping any property
			// setters.
			SkillParamPmgkRemoveParalysisAll pa = new SkillParamPmgkRemoveParalysisAll();
			pa.skill_level = skill_level;
			pa.max_uses = max_uses;
			pa.remains_uses = remains_uses;
            return pa;
        }

        /**
         * 取得可能ならtrue
         */
        public static new bool IsLearnable(CharStatus cs) {
			// Looks up the learned skill of this kind; the cast assumes the entry stored under
			// SKind is this class.
			SkillParamPmgkRemoveParalysisAll sk = 
				(SkillParamPmgkRemoveParalysisAll)cs.Skills.GetLearnedSkill(SKind);
			// An unlearned skill is always learnable, and a learned one only while below MaxLevel:
			// level 4 can still rise, level 5 cannot.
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
	 * キュアオール
	 */
	public class SkillParamPmgkCureAll : SkillParamMagic {
		/// <summary>
		/// Built once when the type initializes; MaxLevel is a const, so its value is already
		/// available here.
		/// </summary>
		public static readonly string SDetails = "味方グループのヒットポイントを回復する僧侶魔法。アンデッドに使用した場合はダメージを与える。\n" +
			"スキルレベルが高いほど回復量が増える。最大スキルレベルは" + MaxLevel.ToString();

        public const int MaxLevel = 5;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;


		// キュアの種類
		protected SkillParameter.SkillKinds cure_kind = SkillParameter.SkillKinds.Pmgk_CureAll1;

		public SkillParamPmgkCureAll() : base() {
		}

		public SkillParamPmgkCureAll(CharStatus cs) : base(cs) {
		}

		/// <summary>
		/// Selects which of the three cure tiers this instance represents; any cure_lvl other than
		/// 1, 2 or 3 leaves the field at its default, CureAll1.
		/// </summary>
		public SkillParamPmgkCureAll(CharStatus cs, int cure_lvl) : base(cs) {
			switch (cure_lvl) {
				case 1:
					cure_kind = SkillParameter.SkillKinds.Pmgk_CureAll1;
					break;
				case 2:
					cure_kind = SkillParameter.SkillKinds.Pmgk_CureAll2;
					break;
				case 3:
					cure_kind = SkillParameter.SkillKinds.Pmgk_CureAll3;
					break;
			}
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

        // スキルの種類の取得
        public override SkillKinds Skillkind {
            // The kind is per instance rather than a constant, so one class serves three distinct
            // skills, and SkillName and MagicRank both follow it.
            get {
                return cure_kind;
            }
        }

        // スキルの名称の取得
        public override string SkillName {
            get {
                return SName(Skillkind);
            }
        }

        // スキルの詳細の取得
        public override string SkillDetails {
            get {
                return SDetails;
            }
        }

		// 魔法クラスの取得
		public override MagicClasses MagicClass {
			get {
				return SkillParamMagic.MagicClasses.PriestMagic;
			}
		}

        // 魔法使用対象モードの取得
        public override ApplyTargetModes ApplyTargetMode {
            get {
                return ApplyTargetModes.MyGroup;
            }
        }

        // 最大使用回数の基本値の取得
		public override int BaseUses {
            get {
                return 1;
            }
        }

		// 最大スキルレベルの取得
		public override int MaxSkillLevel {
			get {
				return MaxLevel;
			}
		}

        // 野外でも使用可能ならtrue
		public override bool IsUsableCamp {
			get {
				return true;
			}
		}

		// 魔法ランクの取得
		public override int MagicRank {
			get {
				// Maps tier to rank: CureAll1 gives 2, CureAll2 gives 3 and CureAll3 gives 4,
				// while any other kind falls back to 1.
				switch (cure_kind) {
					default:
						return 1;
					case SkillParameter.SkillKinds.Pmgk_CureAll1:
						return 2;
					case SkillParameter.SkillKinds.Pmgk_CureAll2:
						return 3;
					case SkillParameter.SkillKinds.Pmgk_CureAll3:
						return 4;
				}
			}

		}

		// 魔法効果の取得
		public override MagicEffectKinds MagicEffect {
			get {
				return MagicEffectKinds.CureHP;
			}
		}



        // 魔法の使用
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, 
			CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log) {
			if (!IsUsable(cs_own, log)) {
				return false;
			}

			// The cast is logged once for the whole group rather than once per member.
			log.AddLine(MagicName + "を使用する");

			// 最小回復量
			int cmin = 1;
			// 最大回復量
			int cmax = 5;
			// 回復回数
			int creit = SkillLevel + 1;
			// Per-roll bounds by tier are 1 and 5, 2 and 10, or 3 and 20. The roll count is
			// SkillLevel + 1, so a level 2 caster of CureAll2 makes 3 CureBase calls per member
			// with bounds 2 and 10.
			switch (cure_kind) {
				case SkillParameter.SkillKinds.Pmgk_CureAll1:
					cmin = 1;
					cmax = 5;
					break;
				case SkillParameter.SkillKinds.Pmgk_CureAll2:
					cmin = 2;
					cmax = 10;
					break;
				case SkillParameter.SkillKinds.Pmgk_CureAll3:
					cmin = 3;
					cmax = 20;
					break;
			}

			// キュアオールをかける
			foreach (CharStatus cs1 in mygrp.Members) {
				// The total restarts for each member, so each member gets independent rolls; there
				// is no dead check, so every member in the group receives AffectPositiveEnergy.
				int c_total = 0;			
				// 回復する
				for (int i=0; i<creit; i++) {
					// CureBase receives the caster rather than the member being healed.
					c_total += CureBase(cs_own, cmin, cmax, rnd, log);
				}
				// 回復する
				cs1.AffectPositiveEnergy(c_total, log);
			}

			// Decremented once for the whole group.
			RemainsUses --;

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
			// cure_kind is stored after the version as its int enum value, and Read restores it
			// from the same position.
			w.Write((int)cure_kind);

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
				throw new Exception("バージョンの不一致 SkillParamPmgkCureAll");
			}
			// The level check runs before cure_kind is read, so a bad level aborts without
			// consuming that field.
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamPmgkCureAll");
			}
			int ck = r.ReadInt32();
			// The value is taken as is; an unknown kind then makes SName return null and MagicRank
			// return 1.
			cure_kind = (SkillParameter.SkillKinds)ck;
        }

		/**
		 * Streamから作成して読み込む
		 */
		public static new SkillParamPmgkCureAll ReadCreate(BinaryReader r) {
			SkillParamPmgkCureAll pa = new SkillParamPmgkCureAll();
			pa.Read(r);
			return pa;
		}

        /**
         * クローンを作成する
         */
        public override System.Object Clone() {
			SkillParamPmgkCureAll pa = new SkillParamPmgkCureAll();
			// cure_kind must be copied explicitly, since the parameterless constructor always
			// starts at CureAll1.
			pa.cure_kind = cure_kind;
			pa.skill_level = skill_level;
			pa.max_uses = max_uses;
			pa.remains_uses = remains_uses;
            return pa;
        }

		/**
		 * スキル名を取得する
		 */
		public static string SName(SkillParameter.SkillKinds sk) {
			// Maps each tier kind to its display name; any other kind yields null.
			switch (sk) {
				case SkillParameter.SkillKinds.Pmgk_CureAll1:
					return "キュアオール1";
				case SkillParameter.SkillKinds.Pmgk_CureAll2:
					return "キュアオール2";
				case SkillParameter.SkillKinds.Pmgk_CureAll3:
					return "キュアオール3";
				default:
					return null;
			}
		}

        /**
         * 取得可能ならtrue
         */
        public static bool IsLearnable(CharStatus cs, SkillParameter.SkillKinds sk) {
			// Takes the kind as a parameter because the three tiers are learned as separate
			// skills, all sharing the MaxLevel of 5.
			SkillParamPmgkCureAll sk1 = 
				(SkillParamPmgkCureAll)cs.Skills.GetLearnedSkill(sk);
			if (sk1 == null) {
				// 未取得
				return true;
			} else {
				// スキルレベル
				if (sk1.SkillLevel >= MaxLevel) {
					return false;
				} else {
					return true;
				}
			}
		}

	}

}
