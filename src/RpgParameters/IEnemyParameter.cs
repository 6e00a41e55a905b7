namespace RpgParameters
{
	///	敵パラメータのインターフェイス
	public interface IEnemyParameter
	{
		///	シーン格納「討伐報酬 : 経験値」の取得
		int GivesExp{ get; }
		
		///	シーン格納「敵の脅威度」の取得
		int AgreementLevel{ get; }
		
		///	シーン格納「討伐報酬 : 金」の取得
		int GivesGold{ get; }
	}
	
}
