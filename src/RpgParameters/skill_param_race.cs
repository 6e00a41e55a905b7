/*
 * Defines three passive racial skills that raise a status parameter: vitality for minotaurs,
 * intelligence for humans and dexterity for dwarves. Each builds the same way on
 * SkillParamLearningLevel. Constants supply the type, category, kind and level cap, and
 * IsLearnable gates the next level on the character's level. A static getter converts the learned
 * level into a bonus of ten points per level, returning 0 when the skill is not learned so callers
 * can add the result unconditionally. Persistence stores only the base data plus a version int,
 * and Clone copies only the skill level.
 */
namespace RpgParameters {
	using System;
	using System.IO;

	public class SkillParamRMinoVitality : SkillParamLearningLevel {
		public static readonly string SName = "ミノタウロスの生命力";
		public static readonly string SDetails = "ステータスパラメータの生命力が増える。\n" +
			"スキルレベルが高いほど生命力が増える。最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// A cap of 4 gives a maximum vitality bonus of 40 through GetVitality.
        /// </summary>
        public const int MaxLevel = 4;

        public const SkillTypes SType = SkillTypes.Passive;
        public const SkillCategories SCategory = SkillCategories.RaceMinotaur;
        public const SkillKinds SKind = SkillKinds.RMino_Vitality;

        public SkillParamRMinoVitality() : base() {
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

		 // 最大のスキルレベルの取得
		public override int MaxSkillLevel {
			get {
				return MaxLevel;
			}
		}


        /**
         * Streamに書き込む
         */
        public override void Write(BinaryWriter w) {
            // スーパークラス
            base.Write(w);

            // Ver.1
            int ver = 1;
            // This class adds no fields of its own, so only the version follows the base data.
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
				throw new Exception("バージョンの不一致 SkillParamRMinoVitality");
			}
			// Rejects saved levels above the cap of 4.
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamRMinoVitality");
			}
        }

        /**
         * Streamから作成して読み込む
         */
        public static new SkillParamRMinoVitality ReadCreate(BinaryReader r) {
            SkillParamRMinoVitality pa = new SkillParamRMinoVitality();
            pa.Read(r);
            return pa;
        }

        /**
         * クローンを作成する
         */
        public override System.Object Clone() {
            // Only skill_level is copied into the fresh instance.
            SkillParamRMinoVitality pa = new SkillParamRMinoVitality();
            pa.skill_level = skill_level;
            return pa;
        }

		/**
		 * 取得可能ならtrue
		 */
		public static new bool IsLearnable(CharStatus cs) {
			// スキルレベル
			int sk_lvl = GetSkillLevel(cs, SKind);
			// A skill already at the cap has nothing more to learn.
			if (sk_lvl >= MaxLevel) {
				return false;
			}
			// 条件
			if (cs.CharLevel < (sk_lvl * 4 + 4)) {
				// Each next level needs character level sk_lvl * 4 + 4: level 1 at 4, level 2 at
				// 8, level 3 at 12 and level 4 at 16.
				return false;
			}
			return true;
		}

		/**
		 * 取得済みならtrue
		 */
		public static new bool IsLearnedSkill(CharStatus cs) {
			return cs.Skills.IsLearnedSkill(SKind);
		}

		/**
		 * 生命力の値の取得
		 */
		public static int GetVitality(CharStatus cs) {
			// Returning 0 for an unlearned skill means the SkillList lookup below only runs for a
			// learned skill.
			if (!IsLearnedSkill(cs)) {
				return 0;
			}
			SkillParamLearningLevel sk = 
				(SkillParamLearningLevel)cs.Skills.SkillList[SKind];
			// Ten points per level, so level 3 gives 30.
			int val = sk.SkillLevel * 10;
			return val;
		}

    }



	/**
	 * 人間の知能
	 */
	public class SkillParamRHumIntelligence : SkillParamLearningLevel {
		public static readonly string SName = "人間の知能";
		public static readonly string SDetails = "ステータスパラメータの知能が増える。\n" +
			"スキルレベルが高いほど知能が増える。最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// A cap of 1 allows a single step, learnable at character level 4 and giving a fixed
        /// intelligence bonus of 10.
        /// </summary>
        public const int MaxLevel = 1;

        public const SkillTypes SType = SkillTypes.Passive;
        public const SkillCategories SCategory = SkillCategories.RaceHuman;
        public const SkillKinds SKind = SkillKinds.RHum_Intelligence;

        public SkillParamRHumIntelligence() : base() {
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

		 // 最大のスキルレベルの取得
		public override int MaxSkillLevel {
			get {
				return MaxLevel;
			}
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
				throw new Exception("バージョンの不一致 SkillParamRHumIntelligence");
			}
			// Rejects any saved level above 1.
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamRHumIntelligence");
			}
        }

        /**
         * Streamから作成して読み込む
         */
        public static new SkillParamRHumIntelligence ReadCreate(BinaryReader r) {
            SkillParamRHumIntelligence pa = new SkillParamRHumIntelligence();
            pa.Read(r);
            return pa;
        }

        /**
         * クローンを作成する
         */
        public override System.Object Clone() {
            SkillParamRHumIntelligence pa = new SkillParamRHumIntelligence();
            pa.skill_level = skill_level;
            return pa;
        }

		/**
		 * 取得可能ならtrue
		 */
		public static new bool IsLearnable(CharStatus cs) {
			// スキルレベル
			int sk_lvl = GetSkillLevel(cs, SKind);
			// With MaxLevel 1, this returns false as soon as the single level is learned.
			if (sk_lvl >= MaxLevel) {
				return false;
			}
			// 条件
			if (cs.CharLevel < (sk_lvl * 4 + 4)) {
				// Only the first step can reach this check, and it needs character level 4.
				return false;
			}
			return true;
		}

		/**
		 * 取得済みならtrue
		 */
		public static new bool IsLearnedSkill(CharStatus cs) {
			return cs.Skills.IsLearnedSkill(SKind);
		}

		/**
		 * 知能の値の取得
		 */
		public static int GetIntelligence(CharStatus cs) {
			if (!IsLearnedSkill(cs)) {
				return 0;
			}
			SkillParamLearningLevel sk = 
				(SkillParamLearningLevel)cs.Skills.SkillList[SKind];
			// At most 10, since Read and IsLearnable keep the level at or below 1.
			int val = sk.SkillLevel * 10;
			return val;
		}

    }



	/**
	 * ドワーフの器用さ
	 */
	public class SkillParamRDwfDexterity : SkillParamLearningLevel {
		public static readonly string SName = "ドワーフの器用さ";
		public static readonly string SDetails = "ステータスパラメータの器用さが増える。\n" +
			"スキルレベルが高いほど器用さが増える。最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// Two levels: the first needs character level 4 and the second 8, for a bonus of up to 20.
        /// </summary>
        public const int MaxLevel = 2;

        public const SkillTypes SType = SkillTypes.Passive;
        public const SkillCategories SCategory = SkillCategories.RaceDwarf;
        public const SkillKinds SKind = SkillKinds.RDwf_Dexterity;

        public SkillParamRDwfDexterity() : base() {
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

		 // 最大のスキルレベルの取得
		public override int MaxSkillLevel {
			get {
				return MaxLevel;
			}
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
				throw new Exception("バージョンの不一致 SkillParamRDwfDexterity");
			}
			// Rejects saved levels above 2.
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamRDwfDexterity");
			}
        }

        /**
         * Streamから作成して読み込む
         */
        public static new SkillParamRDwfDexterity ReadCreate(BinaryReader r) {
            SkillParamRDwfDexterity pa = new SkillParamRDwfDexterity();
            pa.Read(r);
            return pa;
        }

        /**
         * クローンを作成する
         */
        public override System.Object Clone() {
            SkillParamRDwfDexterity pa = new SkillParamRDwfDexterity();
            pa.skill_level = skill_level;
            return pa;
        }

		/**
		 * 取得可能ならtrue
		 */
		public static new bool IsLearnable(CharStatus cs) {
			// スキルレベル
			int sk_lvl = GetSkillLevel(cs, SKind);
			if (sk_lvl >= MaxLevel) {
				return false;
			}
			// 条件
			if (cs.CharLevel < (sk_lvl * 4 + 4)) {
				// A character level below sk_lvl * 4 + 4 blocks learning, so character level 7 is
				// too low for the second level.
				return false;
			}
			return true;
		}

		/**
		 * 取得済みならtrue
		 */
		public static new bool IsLearnedSkill(CharStatus cs) {
			return cs.Skills.IsLearnedSkill(SKind);
		}

		/**
		 * 器用さの値の取得
		 */
		public static int GetDexterity(CharStatus cs) {
			if (!IsLearnedSkill(cs)) {
				return 0;
			}
			SkillParamLearningLevel sk = 
				(SkillParamLearningLevel)cs.Skills.SkillList[SKind];
			// Gives 10 or 20 dexterity, depending on the learned level.
			int val = sk.SkillLevel * 10;
			return val;
		}

    }
}
