/*
 * Defines the Force Missile wizard spell, with rank 2 and a level cap of 5, which strikes one
 * chosen enemy with physical damage of rank + 3 ten-sided rolls. Targets come from the base
 * EnemyMember list at the default range of 3. Before damage is dealt, physical reflection on the
 * current holder bounces the hit between the target and the caster until a holder has none left.
 * Serialization writes only a version mark after the base data and rejects stored levels above 5.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// ウィザードマジック：フォースミサイル
	/// </summary>
	public class SkillParamWmgkForceMissile : SkillParamMagic
	{
		public const int MaxLevel = 5;
		public const SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillCategories SCategory = SkillCategories.ClassWizard;
		public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
		public const SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_ForceMissile;
		public static readonly string SName = "フォースミサイル";
		public static readonly string SDetails = 
			"魔法使用対象を衝撃波で攻撃する魔法。" 
			+ "\n" + "物理ダメージを与える。"
			+ "\n" + "スキルレベルが高いほどダメージが多い。最大スキルレベルは" + MaxLevel.ToString();

		public SkillParamWmgkForceMissile() : base() { }

		public SkillParamWmgkForceMissile(CharStatus cs) : base(cs) { }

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
			get { return SkillKinds.Wmgk_ForceMissile; }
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
				return SkillParamMagic.ApplyTargetModes.EnemyMember;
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
		/// 魔法ランク。ランクによって修行可能条件が変わる
		/// </summary>
		public override int MagicRank
		{
			get
			{
				return 2;
			}
		}

		public override MagicEffectKinds MagicEffect
		{
			get
			{
				return MagicEffectKinds.AttackDamage;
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
			// A missing target returns false before any check, so no use is spent.
			if (cs_target == null)
			{
				return false;
			}

			if (!IsUsable(cs_own, log))
			{
				return false;
			}
			log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");

			if (!IsMagicSuccess(cs_own, rnd, log))
			{
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses--;
				// A failed cast still spends a use.
				return false;
			}

			// 術者にリフレクションがある状態ならダメージを跳ね返す
			CharStatus cs_damagetarget = cs_target;
			// Each successful ExpendReflection swaps who is hit. A reflecting target sends the hit
			// to the caster, and a reflecting caster sends it back. The loop ends once the current
			// holder's call returns false.
			while (ConditionParamReflectionPhysical.ExpendReflection(cs_damagetarget))
			{
				log.AddLine(cs_damagetarget.CharName + "は攻撃を跳ね返した");
				// 対象者を反転
				if (cs_damagetarget == cs_target)
				{
					cs_damagetarget = cs_own;
				}
				else
				{
					cs_damagetarget = cs_target;
				}
			}

			// リッチなら最高ランクで計算
			int rank = SkillLevel;
			if (ConditionParamLich.IsLich(cs_own))
			{
				rank = MaxSkillLevel;
			}

			// 計算は(ランク+3)回の10面体ロール
			int damage = 0;
			// The damage is rank + 3 rolls of 1..10: level 1 gives 4..40, and a lich at cap 5
			// gives 8..80.
			for (int i = 0; i < (rank + 3); i++)
			{
				damage += rnd.Next(10) + 1;
			}

			// ダメージを与える
			if (!cs_damagetarget.PhysicalDamage(damage, true, true, false, false, log))
			{
				// A false return from PhysicalDamage adds the death line; the use is spent either
				// way.
				log.AddLine(cs_damagetarget.CharName + "は死んだ");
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
				throw new Exception("バージョンの不一致 SkillParamWmgkForceMissile");
			}

			// data...

			// ランクチェック
			if (skill_level > MaxLevel)
			{
				// This check runs after base.Read has loaded skill_level, so an out-of-range saved
				// level throws.
				throw new Exception("読み込みエラー SkillParamWmgkForceMissile");
			}
		}

		public static SkillParamWmgkForceMissile ReadCreate(BinaryReader r)
		{
			SkillParamWmgkForceMissile pam = new SkillParamWmgkForceMissile();
			pam.Read(r);
			return pam;
		}

		public override object Clone()
		{
			// Copies the level and both use counts into a fresh instance.
			SkillParamWmgkForceMissile pam = new SkillParamWmgkForceMissile();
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
			// ウィザードマジック フォースミサイル
			SkillParamWmgkForceMissile wmgkfm
				= (SkillParamWmgkForceMissile)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_ForceMissile);
			// The same rule as the base IsLearnable, with MaxLevel as the cap.
			if (wmgkfm == null)
			{
				return true;
			}
			if (wmgkfm.SkillLevel >= MaxLevel)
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
			return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_ForceMissile);
		}
	}
}
