/*
 * Defines a passive human race skill that adds 10 agility and has only one level. IsLearnable
 * allows it only while the current level is 0 and the character level is at least 4 (0*4+4). Once
 * it is learned, the current level 1 reaches MaxLevel, so it is never offered again. GetAgility
 * turns the learned level into the bonus, and Write, Read, ReadCreate and Clone persist and copy
 * the level in the same way as the other race skills.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 人間の種族スキル
	/// 人間の敏捷さ
	/// レベル1までで敏捷さ+10
	/// </summary>
	public class SkillParamRHumAgility : SkillParamLearningLevel
	{
		/// <summary>このスキルの最大レベル</summary>
		public const int MaxLevel = 1;
		/// <summary>このクラスのスキルの大カテゴリ</summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		/// <summary>このクラスのスキルの中カテゴリ</summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceHuman;
		/// <summary>このクラスのスキルの小カテゴリ</summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RHum_Agility;

		/// <summary>スキル名</summary>
		public static readonly string SName = "人間の敏捷さ";
		/// <summary>スキルの説明</summary>
		public static readonly string SDetails = "ステータスパラメータの敏捷さが増える。\n" 
										+  "スキルレベルが高いほど敏捷さが増える。最大スキルレベルは" + MaxLevel.ToString() ;

		//---------------------------------------------------------------------

		/// <summary>デフォルトコンストラクタ</summary>
		public SkillParamRHumAgility() : base()
		{
		}
		
		//---------------------------------------------------------------------

		/// <summary>スキルの大カテゴリ</summary>
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
		/// <summary>スキルの中カテゴリ</summary>
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.RaceHuman; } }
		/// <summary>スキルの小カテゴリ</summary>
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.RHum_Agility; } }

		/// <summary>スキル名を返す</summary>
		public override string SkillName { get { return SName; } }
		/// <summary>スキルの説明を返す</summary>
		public override string SkillDetails { get { return SDetails; } }

		/// <summary>最大スキルレベル</summary>
		public override int MaxSkillLevel { get{ return SkillParamRHumAgility.MaxLevel; } }

		#region RpgCharBinRW メンバ

		/// <summary>キャラのバイナリ情報を保存する</summary>
		/// <param name="w">書き込み先</param>
		public override void Write( BinaryWriter w )
		{
			//基底クラス
			base.Write( w );
			//バージョン番号
			int ver = 1;
			// The version follows the base data, so Read must consume the base fields first and
			// then this integer.
			w.Write( ver );
		}

		/// <summary>キャラのバイナリ情報を復元する</summary>
		/// <param name="r">読み込み先</param>
		public override void Read( BinaryReader r )
		{
			//基底クラス
			base.Read( r );
			//バージョン番号
			int ver = r.ReadInt32();
			// A version other than 1 throws, and so does any stored level above 1.
			if ( ver != 1 ) throw new Exception( "バージョンの不一致 SkillParamRHumAgility" );
			//不正チェック
			if( SkillLevel > MaxLevel )throw new Exception("読み込みエラー SkillParamRHumAgility");
		}

		/// <summary>
		/// Creates a default instance and lets Read fill it; exceptions from Read propagate to the
		/// caller.
		/// </summary>
		public static SkillParamRHumAgility ReadCreate( BinaryReader r )
		{
			SkillParamRHumAgility ret = new SkillParamRHumAgility();
			ret.Read( r );
			return ret;
		}
		
		#endregion

		#region ICloneable メンバ

		/// <summary>複製</summary>
		/// <returns>複製されたインスタンス</returns>
		public override object Clone()
		{
			SkillParamRHumAgility ret = new SkillParamRHumAgility();
			// Only the level is copied; other base state comes from the default constructor.
			ret.skill_level = this.skill_level;
			return ret;
		}

		#endregion

		//---------------------------------------------------------------------

		/// <summary>
		/// 習得可能か
		/// </summary>
		/// <param name="cs">キャラクターステータス</param>
		/// <returns>習得可能か</returns>
		public static bool IsLearnable( CharStatus cs )
		{
			//現在のスキルレベル
			int nl = SkillParamLearningLevel.GetSkillLevel( cs, SkillParameter.SkillKinds.RHum_Agility );
			//スキル制限
			if( nl >= SkillParamRHumAgility.MaxLevel ) return false;
			//レベル制限
			if( cs.CharLevel < nl*4 +4 ) return false; //必要レベルは、基本数値4、スキルレベルによって上限が変わる
			//習得可能
			return true;
		}
		
		/// <summary>
		/// 習得しているか
		/// </summary>
		/// <param name="cs">キャラクターステータス</param>
		/// <returns>習得しているか</returns>
		public static bool IsLearnedSkill( CharStatus cs )
		{
			return cs.Skills.IsLearnedSkill( SkillParameter.SkillKinds.RHum_Agility );
		}
		
		/// <summary>
		/// スキルによって加算されるステータス値を求める
		/// </summary>
		public static int GetAgility( CharStatus cs )
		{
			// Returns 0 for an unlearned skill before indexing SkillList, so the lookup runs only
			// when the entry exists.
			if( !IsLearnedSkill(cs) )return 0;
			SkillParamLearningLevel p = (SkillParamLearningLevel)cs.Skills.SkillList[ SkillParameter.SkillKinds.RHum_Agility ];
			// With MaxLevel 1 and the load check, the bonus is either 0 or 10.
			return p.SkillLevel*10;
		}
	}
}
