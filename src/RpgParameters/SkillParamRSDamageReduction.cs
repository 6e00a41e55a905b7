/*
 * Defines a passive damage reduction skill in the special race category, allowing up to 25 levels
 * where each level removes one point of damage. Learnability is delegated to the inherited
 * overload given this kind and the cap. Serialization writes the base data plus a version marker
 * of 1, rejecting other versions or levels above 25 on read; no details text is overridden here.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
	public class SkillParamRSDamageReduction : SkillParamLearningLevel
	{
		public static readonly string SName = "特殊(種族)のダメージ軽減強化";
		public  const int MaxLevel = 25;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceSpecial;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RS_DamageReduction;
		
		public SkillParamRSDamageReduction() : base()
		{

		}
		
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.RaceSpecial; } }
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.RS_DamageReduction; } }
		public override string SkillName { get { return SName; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }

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
			if (ver != 1)  throw new Exception("バージョンの不一致 SkillParamRSDamageReduction");
			// Only the upper bound is checked; a stored level above 25 throws instead of being
			// clamped.
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamRSDamageReduction");
			}
		}

		public static SkillParamRSDamageReduction ReadCreate(BinaryReader r)
		{
			SkillParamRSDamageReduction t = new SkillParamRSDamageReduction();
			t.Read(r);
			return t;
		}

		public override object Clone()
		{
			// Clone copies only the level into a new instance built with the parameterless
			// constructor.
			SkillParamRSDamageReduction t = new SkillParamRSDamageReduction();
			t.skill_level = this.skill_level;
			return t;
		}
		
		/// <summary>習得可能かのチェック</summary>
		public static bool IsLearnable(CharStatus cs)
		{
			return IsLearnable(cs,SkillParameter.SkillKinds.RS_DamageReduction,MaxLevel);
		}
		
		/// <summary>習得済みかのチェック</summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RS_DamageReduction);
		}
        
        /// <summary>ダメージ軽減値の取得</summary>
        public static int GetDamageReduction(CharStatus cs)
        {
        	// Returns 0 when unlearned, otherwise the raw skill level, so the cap of 25 gives the
        	// largest reduction of 25.
        	if(!IsLearnedSkill(cs)) return 0;
        	SkillParamLearningLevel slrn = (SkillParamLearningLevel)
        		cs.Skills.SkillList[SkillParameter.SkillKinds.RS_DamageReduction];
        	return slrn.SkillLevel;
        } 
	}
}
