/*
 * Holds a skill level that rises with training and starts at 1. The level is saved after the base
 * skill data as a version number 1 followed by the level. The static helpers look up a character's
 * learned skill of a kind: IsLearnable allows training when the skill is absent or below the given
 * cap, and GetSkillLevel returns its level, or 0 when it is absent.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 訓練によって徐々に能力が伸びていく特殊技能
	/// </summary>
	public abstract class SkillParamLearningLevel : SkillParameter
	{
		protected int skill_level = 1;

		// 必要な処理だけ実装してある
		// 必要に応じて呼び分けてオーバーライドしてください

		public SkillParamLearningLevel()
			: base()
		{ }

		/// <summary>
		/// 特殊技能のレベルを取得あるいは設定します。
		/// 通常は経験値によって自動で増えます。
		/// </summary>
		public virtual int SkillLevel
		{
			get { return skill_level; }
			set { skill_level = value; }
		}

		/// <summary>
		/// Write emits the base data, then version 1, then the level. Read must consume them in
		/// exactly this order and throws on any other version.
		/// </summary>
		public override void Write(BinaryWriter w)
		{
			base.Write(w);

			// version
			int v = 1;
			w.Write(v);

			// data...
			w.Write(SkillLevel);
		}

		public override void Read(BinaryReader r)
		{
			base.Read(r);

			// version
			int v = r.ReadInt32();
			if (v != 1)
			{
				throw new Exception("バージョンの不一致 SkillParamLearningLevel");
			}

			// data...
			SkillLevel = r.ReadInt32();
		}
		public override string ToString()
		{
			return SkillName + "(" + SkillLevel.ToString() + ")";
		}

		/// <summary>
		/// 訓練によって特殊技能を身に着けられるかどうか調べます
		/// </summary>
		/// <param name="cs">対象者</param>
		/// <param name="sk">特殊技能</param>
		/// <param name="max_rank">スキルレベルの最大値</param>
		public static bool IsLearnable(CharStatus cs, SkillParameter.SkillKinds sk, int max_rank)
		{
			SkillParamLearningLevel pam
				= (SkillParamLearningLevel)cs.Skills.GetLearnedSkill(sk);

			if (pam == null)
			{
				return true;
			}

			// 規定レベルに達しているなら訓練不能
			if (pam.SkillLevel >= max_rank)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 特殊技能の習熟度を取得する
		/// </summary>
		/// <param name="cs">対象者</param>
		/// <param name="sk">特殊技能</param>
		/// <returns>習熟度 所有していなければ0</returns>
		public static int GetSkillLevel(CharStatus cs, SkillParameter.SkillKinds sk)
		{
			SkillParamLearningLevel pam
				= (SkillParamLearningLevel)cs.Skills.GetLearnedSkill(sk);

			if (pam != null)
			{
				return pam.SkillLevel;
			}

			return 0;
		}
	}
}
