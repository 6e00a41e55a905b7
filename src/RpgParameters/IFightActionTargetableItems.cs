namespace RpgParameters
{
	using System.Collections.Generic;
	
	/// item系の対象をとるコマンドパラメータ用
	public interface IFightActionTargetableItems
	{
		/// 対象可能な全てのitem
		List<ItemParameter> TargetableItems{ get; }
		
		/// 選択されたitem
		ItemParameter SelectedItem{ get; set; }
	}
}
