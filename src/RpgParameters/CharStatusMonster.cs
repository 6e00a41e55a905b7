namespace RpgParameters
{
	/// <summary>
	///  モンスター
	/// </summary>
	public class CharStatusMonster : CharStatusEnemy
	{
		#region メンバ

		/// <summary>
		/// 特殊攻撃情報
		/// </summary>
		protected AttackParameter atk_param = new AttackParameter();
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CharStatusMonster()
			: base()
		{
		}
		#endregion

		#region プロパティ


		/// <summary>
		/// 特殊攻撃情報
		/// </summary>
		public AttackParameter AttackParam
		{
			get
			{
				// The field is filled when the object is created and has no setter, so callers
				// outside derived classes always share this one instance.
				return atk_param;
			}
		}
		#endregion

	}
}
