/*
 * Defines a single-level passive fighter skill that carries no data of its own. It can be learned
 * once, and only while base Strength is at least 60. Other code tests for it through
 * IsLearnedSkill. Serialization adds just a version tag after the base data, and Clone returns a
 * fresh instance.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
public class SkillParamCFAntiImpedimentSwapStr: SkillParameter
{
	public static readonly string SName = "戦士の妨害への耐性";
	public static readonly string SDetails = "戦闘時に敵の攻撃を受けた場合、行動を妨害される場合がある。\n" +
		"妨害された場合、攻撃や魔法などの行動ができなくなる。\n" +
		"通常、妨害判定に使用される防御側のステータスパラメータは生命力だが、このスキルを修得することで力強さが使用されるようになる。";
	public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
	public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
	public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr;

	public SkillParamCFAntiImpedimentSwapStr(){}

	public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
	public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassFighter; } }
	public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr; } }

	public override string SkillName { get { return SName; } }
	public override string SkillDetails { get{ return SDetails; } }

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
		// Only the version is validated; there is no level bound because this class derives from
		// SkillParameter rather than the levelled base.
		if (ver != 1) { throw new Exception("バージョンの不一致 SkillParamCFAntiImpedimentSwapStr"); }
	}

	public static SkillParamCFAntiImpedimentSwapStr ReadCreate(BinaryReader r)
	{
		SkillParamCFAntiImpedimentSwapStr s = new SkillParamCFAntiImpedimentSwapStr();
		s.Read(r);
		return s;
	}

	public override Object Clone() 
	{
		SkillParamCFAntiImpedimentSwapStr o=new SkillParamCFAntiImpedimentSwapStr();
		// Nothing is copied because the class declares no state of its own.
		return o;
	}

	public static bool IsLearnable(CharStatus cs)
	{
		// A character who already has the skill cannot learn it again; the Strength threshold is
		// inclusive, so 59 fails and 60 passes.
		if (IsLearnedSkill(cs)) { return false; }
		if (cs.BaseParam.Strength < 60) { return false; }
		return true;
	}

	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr);
	}
}
}
