/*
 * Defines a passive elf racial skill with no level or uses: it only reports its fixed type,
 * category, kind and descriptive text. Serialization adds a version marker of 1 after the base
 * data and rejects any other version on read. It can be learned once, since learnability is just
 * the negation of whether this kind is already in the character's skill list.
 */
using System;
using System.IO;

namespace RpgParameters
{
	public class SkillParamRElfSleepResist : SkillParameter
	{
		public static readonly string SName = "エルフの睡眠耐性";
		public static readonly string SDetails = "エルフは魔法等によって眠らされることはない。";

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceElf;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RElf_SleepResist;
		
		public SkillParamRElfSleepResist() : base()
		{

		}

		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.RaceElf; } }
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.RElf_SleepResist; } }
		public override string SkillDetails { get { return SDetails; } }
		public override string SkillName { get { return SName; } }

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}

		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1)  throw new Exception("バージョンの不一致 SkillParamRElfSleepResist");
		}

		public static SkillParamRElfSleepResist ReadCreate(BinaryReader r)
		{
			SkillParamRElfSleepResist t = new SkillParamRElfSleepResist();
			t.Read(r);
			return t;
		}

		public override object Clone()
		{
			// Nothing is copied from this instance; Clone returns a freshly constructed one.
			SkillParamRElfSleepResist t = new SkillParamRElfSleepResist();
			return t;
		}
		
		/// <summary>習得可能かのチェック</summary>
		public static bool IsLearnable(CharStatus cs)
		{
			if (IsLearnedSkill(cs)) return false;
			return true;
		}
		
		/// <summary>習得済みかのチェック</summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RElf_SleepResist);
		}

	}
}
