namespace RpgParameters
{
	using System.Collections.Generic;
	
	/// char系の対象をとるコマンドパラメータ用
	public interface IFightActionTargetableChars
	{
		/// 対象可能な全てのchar
		List<CharStatus> TargetableChars{ get; }
		
		/// ターゲットのchar
		CharStatus Target{ get; set; }
	}
	
}
