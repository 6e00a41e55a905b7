/*
 * Defines the Physical Reflection wizard spell, with rank 4 and a level cap of 5, which always
 * applies to its caster and is flagged as usable in camp. A successful cast grants physical
 * reflection lasting CalcShortTurn turns, with a strength equal to the effective rank.
 * ConditionParamReflectionPhysical.ExpendReflection spends this reflection when Force Missile hits
 * its holder. Failure after the usability check still spends a use. Serialization writes only a
 * version mark after the base data and rejects stored levels above 5.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// ウィザードマジック：リフレクションオブフィジカルダメージ
	/// </summary>
	public class SkillParamWmgkReflectionOfPhysicalDamage : SkillParamMagic
	{
		public const int MaxLevel = 5;
		public const SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillCategories SCategory = SkillCategories.ClassWizard;
		public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
		public const SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage;
		public static readonly string SName = "フィジカルリフレクション";
		public static readonly string SDetails = 
			"一時的に魔法使用者への物理攻撃を跳ね返す魔法。" 
			+ "\n" + "物理攻撃を跳ね返し相手に攻撃を返す。跳ね返すと消費され魔法の効力は消える。"
			+ "\n" + "スキルレベルが高いほど魔法が継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString();

		public SkillParamWmgkReflectionOfPhysicalDamage() : base() { }

		public SkillParamWmgkReflectionOfPhysicalDamage(CharStatus cs) : base(cs) { }

		/// <summary>
		/// 特殊技能の種類
		/// </summary>
		public override SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Magic; }
		}

		/// <summary>
		/// 特殊技能の分類
		/// </summary>
		public override SkillCategories SkillCategory
		{
			get { return SkillCategories.ClassWizard; }
		}

		public override MagicClasses MagicClass
		{
			get { return SkillParamMagic.MagicClasses.WizardMagic; }
		}

		public override SkillKinds Skillkind
		{
			get { return SkillKinds.Wmgk_ReflectionOfPhysicalDamage; }
		}
		/// <summary>
		/// 特殊技能名
		/// </summary>
		public override string SkillName
		{
			get { return SName; }
		}

		/// <summary>
		/// 特殊技能の詳細
		/// </summary>
		public override string SkillDetails
		{
			get { return SDetails; }
		}

		/// <summary>
		/// 魔法の対象となるグループまたは人物
		/// </summary>
		public override ApplyTargetModes ApplyTargetMode
		{
			get
			{
				// MakeTargetables has no case for Own and returns null; UseMagic overrides
				// whatever target it is given.
				return SkillParamMagic.ApplyTargetModes.Own;
			}
		}

		/// <summary>
		/// 魔法の効果範囲。
		/// 1 - 1 , 2 - 2, 3 - 3がデフォルト
		/// </summary>
		public override int EffectiveRange
		{
			get { return 3; }
		}

		/// <summary>
		/// このスキルの習得可能な最大スキルレベル
		/// </summary>
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}

		/// <summary>
		/// キャンプ中に使用が可能
		/// </summary>
		public override bool IsUsableCamp { get { return true; } }

		/// <summary>
		/// 魔法ランク。ランクによって修行可能条件が変わる
		/// </summary>
		public override int MagicRank
		{
			get
			{
				// Rank 4 means IsUsable requires a non-native modifier of at least 90.
				return 4;
			}
		}

		public override MagicEffectKinds MagicEffect
		{
			get
			{
				return MagicEffectKinds.Defense;
			}
		}

		/// <summary>
		/// 魔法を使用する
		/// </summary>
		/// <param name="cs_own">魔法使用者</param>
		/// <param name="cs_target">魔法対象</param>
		/// <param name="mygrp"></param>
		/// <param name="enegrp"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
			CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// 使用対象は自分しかいないので強制
			cs_target = cs_own;

			// The passed target has already been replaced by the caster, so every log line names
			// the caster.
			if (!IsUsable(cs_own, log))
			{
				return false;
			}

			if (!IsMagicSuccess(cs_own, rnd, log))
			{
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses--;
				// A failed cast still spends a use.
				return false;
			}

			// リッチなら最高ランクで計算
			int rank = SkillLevel;
			if (ConditionParamLich.IsLich(cs_own))
			{
				rank = MaxSkillLevel;
			}

			// 計算はショートタイム
			int nturn = CalcShortTurn(cs_own);

			// 状態付加
			// 強さをランク数にしておく、表示する機会ないけど他の数字にはとても見えないし
			int strength = rank;
			// The duration comes from CalcShortTurn without a logger: modifier 80 at level 3 gives
			// 8 + 3 = 11 turns. The strength is the level, or 5 for a lich. The log line depends
			// on what SetReflection returns, but the use is spent either way.
			if (ConditionParamReflectionPhysical.SetReflection(cs_own, nturn, strength))
			{
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して物理攻撃に対する反射を得た");
			}
			else
			{
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
			}

			// 使用回数を１減らす
			RemainsUses--;

			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);

			// version
			int v = 1;
			w.Write(v);

			// data...
		}

		public override void Read(BinaryReader r)
		{
			base.Read(r);

			// version
			int v = r.ReadInt32();
			if (v != 1)
			{
				throw new Exception("バージョンの不一致 SkillParamWmgkReflectionOfPhysicalDamage");
			}

			// data...

			// ランクチェック
			if (skill_level > MaxLevel)
			{
				// This check runs after base.Read has loaded skill_level, so an out-of-range saved
				// level throws.
				throw new Exception("読み込みエラー SkillParamWmgkReflectionOfPhysicalDamage");
			}
		}

		public static SkillParamWmgkReflectionOfPhysicalDamage ReadCreate(BinaryReader r)
		{
			SkillParamWmgkReflectionOfPhysicalDamage pam = new SkillParamWmgkReflectionOfPhysicalDamage();
			pam.Read(r);
			return pam;
		}

		public override object Clone()
		{
			// Copies the level and both use counts into a fresh instance.
			SkillParamWmgkReflectionOfPhysicalDamage pam = new SkillParamWmgkReflectionOfPhysicalDamage();
			pam.skill_level = this.skill_level;
			pam.max_uses = this.max_uses;
			pam.remains_uses = this.remains_uses;
			return pam;
		}

		/// <summary>
		/// 訓練で習得可かどうか
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnable(CharStatus cs)
		{
			// ウィザードマジック リフレクションオブフィジカルダメージ
			SkillParamWmgkReflectionOfPhysicalDamage wmgkrfp
				= (SkillParamWmgkReflectionOfPhysicalDamage)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_ReflectionOfPhysicalDamage);
			// The same rule as the base IsLearnable, with MaxLevel as the cap.
			if (wmgkrfp == null)
			{
				return true;
			}
			if (wmgkrfp.SkillLevel >= MaxLevel)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// すでに習得済みかどうか
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_ReflectionOfPhysicalDamage);
		}
	}
}
