/*
 * Defines the Fire Storm wizard spell, with rank 3 and a level cap of 5, which hits every member
 * of the enemy group with fire. Its identity properties return the same values as its public
 * constants. UseMagic runs the shared usability and failure checks, then sums rank + 1 fire rolls
 * per enemy and applies them to the living ones. One use is consumed on a failed cast as well as a
 * successful one. Serialization adds only a version mark after the base data and rejects stored
 * levels above the cap.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// ウィザードマジック：ファイヤーストーム
	/// </summary>
	public class SkillParamWmgkFireStorm : SkillParamMagic
	{
		public const int MaxLevel = 5;
		public const SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillCategories SCategory = SkillCategories.ClassWizard;
		public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
		public const SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_FireStorm;
		public static readonly string SName = "ファイヤーストーム";
		public static readonly string SDetails = 
			"敵グループを炎で攻撃する魔法。" 
			+ "\n" + "スキルレベルが高いほどダメージが増える。最大スキルレベルは" + MaxLevel.ToString();

		public SkillParamWmgkFireStorm() : base() { }

		public SkillParamWmgkFireStorm(CharStatus cs) : base(cs) { }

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
			get { return SkillKinds.Wmgk_FireStorm; }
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
				// MakeTargetables has no case for EnemyGroup and returns null; UseMagic walks
				// enegrp itself instead of using a chosen target.
				return SkillParamMagic.ApplyTargetModes.EnemyGroup;
			}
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
				// Rank 3 means IsUsable requires a non-native modifier of at least 80.
				return 3;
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
			if (!IsUsable(cs_own, log))
			{
				return false;
			}
			log.AddLine(MagicName + "を使用する");

			if (!IsMagicSuccess(cs_own, rnd, log))
			{
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				// A failed cast still spends a use.
				RemainsUses--;
				return false;
			}

			// リッチなら最高ランクで計算
			int rank = SkillLevel;
			if (ConditionParamLich.IsLich(cs_own))
			{
				rank = MaxSkillLevel;
			}

			foreach (CharStatus cs_ene in enegrp.Members)
			{
				// 炎魔法ダメージ基本ダメージ
				int dmgbase = 0;
				// (スキルレベル+1)回数計算
				for (int i = 0; i < rank + 1; i++)
				{
					dmgbase += FireDamageBase(cs_own, rnd, log);
				}
				// Rolls are drawn for every member, dead or not, so the random sequence advances
				// the same way in both cases; only living members take the damage.
				if (!cs_ene.IsConditionDead)
				{
					cs_ene.FireDamage(dmgbase, log);
				}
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
				throw new Exception("バージョンの不一致 SkillParamWmgkFireStorm");
			}

			// data...

			// ランクチェック
			if (skill_level > MaxLevel)
			{
				throw new Exception("読み込みエラー SkillParamWmgkFireStorm");
			}
		}

		public static SkillParamWmgkFireStorm ReadCreate(BinaryReader r)
		{
			SkillParamWmgkFireStorm pam = new SkillParamWmgkFireStorm();
			pam.Read(r);
			return pam;
		}

		public override object Clone()
		{
			SkillParamWmgkFireStorm pam = new SkillParamWmgkFireStorm();
			// Copies the level and both use counts into a fresh instance; every other member keeps
			// its default.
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
			// ウィザードマジック ファイヤーストーム
			SkillParamWmgkFireStorm wmgkfs
				= (SkillParamWmgkFireStorm)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_FireStorm);
			// The same rule as the base IsLearnable, with MaxLevel as the cap.
			if (wmgkfs == null)
			{
				return true;
			}
			if (wmgkfs.SkillLevel >= MaxLevel)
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
			return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_FireStorm);
		}
	}
}
