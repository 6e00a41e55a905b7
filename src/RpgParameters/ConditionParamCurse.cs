/*
 * Tracks the curse condition as a single on/off flag. SetCondition turns it on for a positive
 * count unless body armor or shield grants curse resistance, UpdateCondition clears it once such
 * gear is worn, and ResetCondition clears it at any time. The static helpers look up the
 * character's curse instance and apply it with a count of one.
 */
using System;
namespace RpgParameters
{

/****************************************
 * 呪い状態
 ***************************************/
public class ConditionParamCurse : ConditionParameter
{
	public	static readonly	string	CDetails =
				"ステータスが低下する。\n" +
				"回復魔法等でのヒットポイント回復量が低下する。\n" +
				"魔法や薬で解呪できる。";
	/// <summary>
	/// Whether the curse is active; set only by SetCondition with a positive count, and copied by
	/// Clone along with is_available.
	/// </summary>
	protected bool is_enable;

	public ConditionParamCurse() {}

	public override ConditionKinds ConditionKind { get { return ConditionKinds.Curse; } }
	public override string ConditionName { get { return "呪い"; } }
	public override bool IsEnableCondition{ get { return this.is_enable; } }

	// 状態を与える
	public override bool SetCondition(CharStatus cs, int n, System.Random rnd, RpgLogger log=null)
    {
		if (! IsAvailable) { return false; }

		// 防具 盾に呪い無効の装備が付いている場合は効果なし
		if (IsResistCurse(cs)) { return false; }

		// 残りターンが一つでもあれば状態にする
		if (n > 0) { is_enable = true; }
		// Returns true even when n is zero or less and the flag is left as it was; false comes
		// only from the unavailable or resisted cases.
		return true;
	}
	// 状態を更新する
	public override bool UpdateCondition(CharStatus cs, System.Random rnd, RpgLogger log=null)
	{
		// 防具 盾に呪い無効装備を身に着けていたら状態を解除する
		if (IsResistCurse(cs))
		{
			// Clearing here means that putting on resistant gear removes an existing curse at the
			// next update, and false reports that the condition ended.
			ResetCondition(cs);
			return false;
		}
		return true;
	}
	// 状態をリセットする
	public override void ResetCondition(CharStatus cs)
	{
		is_enable = false;
	}

	// 複製を作る
	public override object Clone()
	{
		ConditionParamCurse cln = new ConditionParamCurse();
		cln.is_available = this.is_available;
		cln.is_enable = this.is_enable;
		return cln;
	}

	// 定型処理
	// 状態を取得する
	public static ConditionParamCurse GetCondition(CharStatus cs) { return (ConditionParamCurse)cs.CharCondition.GetCondition(ConditionKinds.Curse); }

	// 定型処理
	// 呪い状態にする
	public static bool SetCurse(CharStatus cs)
	{
		ConditionParamCurse cnd = GetCondition(cs);
		return cnd.SetCondition(cs, 1, null, null);
	}

    // 定型処理
	// 呪い状態への耐性を防具 盾の装備から取得
	public static bool IsResistCurse(CharStatus cs)
	{
		if (ArmorParameter.GetResistCurse(cs.ArmorParame))	{ return true; }
		if (ShieldParameter.GetResistCurse(cs.ShieldParam))	{ return true; }

		// それ以外 呪いを防ぐ防具は無し
		return false;
	}
}
}
