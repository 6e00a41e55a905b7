using RpgParameters;

namespace RpgParameters
{
	/// <summary>
	/// 魔法抵抗のベース 味方専用
	/// </summary>
	public abstract class SkillParamCOMmgkResistBase : SkillParamMagic
	{

		// 子クラスでMaxLevel SType SCategory SName SDetails SMagicClass SKind ApplyTargetMode MaxSkillLevel MagicRank  を宣言すること
		// Clone()は通常のままで、ディープコピーを返すこと
		// Write,Read,ReadCreate,IsLearnable()を宣言すること

		public SkillParamCOMmgkResistBase()
			: base()
		{ 
		}
		public SkillParamCOMmgkResistBase(CharStatus cs)
			: base(cs)
		{ 
		}

#region // 必須ではない共通処理
		/// <summary>
		/// IsUsableCamp キャンプ時に使う魔法はtrueを返す
		/// </summary>
		public override bool IsUsableCamp
		{
			get
			{// 魔法抵抗はキャンプ時に使用可能
				return true;
			}
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get
			{
				return SkillParamMagic.MagicEffectKinds.Defense;
			}
		}
		/// <summary>
		/// 魔法防御の持続時間を計算
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_lvl"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public int CalcResistTurn(CharStatus cs_usr, int mod_lvl = 0, RpgLogger log = null)
		{
			// Resistance uses the long duration, while the enhance spells use the short one.
			return CalcLongTurn(cs_usr, mod_lvl, log);
		}
		/// <summary>
		/// 魔法防御ポイント
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_lvl"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public int CalcResistFCPoint(CharStatus cs_usr, int mod_lvl = 0, RpgLogger log = null)
		{
			// Integer division truncates toward zero, so a magic modifier of 37 adds 3 and any
			// modifier below 10 adds nothing.
			int mod = GetMagicMod(cs_usr, false) / 10;
			// Example: SkillLevel 2, mod_lvl 1 and modifier 37 give 5 + 2 + 1 + 3 = 11.
			int fc = 5 + this.SkillLevel + mod_lvl + mod;
			return fc;
		}

		/// <summary>
		/// 魔法抵抗値
		/// </summary>
		public int CalcResistMagicPoint(CharStatus cs_usr, int mod_lvl = 0, RpgLogger log = null)
		{
			// Each effective level adds 10: SkillLevel 3 with mod_lvl 0 gives 20 + 30 = 50. The
			// caster's stats are not read here.
			int magic_point = 20 + (SkillLevel + mod_lvl) * 10;
			return magic_point;
		}
#endregion

	}

}
