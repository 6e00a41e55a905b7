using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// パラメータ基本クラス
	/// </summary>
	public class BaseParameter : ICloneable
	{
		#region 列挙型
		/// <summary>
		/// 種族の列挙型
		/// </summary>
		public enum Races : int
		{
			/// <summary>
			/// Nothing is the first member, so it has value 0, the default for an unset Races. Read
			/// casts stored ints straight back to this enum, so members keep their meaning only
			/// while their order stays the same.
			/// </summary>
			Nothing,
			/// <summary>
			/// 人間
			/// </summary>
			Human,
			/// <summary>
			/// エルフ
			/// </summary>
			Elf,
			/// <summary>
			/// ドワーフ
			/// </summary>
			Dwarf,
			/// <summary>
			/// ミノタウロス
			/// </summary>
			Minotaur,
			/// <summary>
			/// 亜人間
			/// </summary>
			Humanoid,
			/// <summary>
			/// 巨人
			/// </summary>
			Giant,
			/// <summary>
			/// オーガ
			/// </summary>
			Ogre,
			/// <summary>
			/// トロル 再生機能
			/// </summary>
			Troll,
			/// <summary>
			/// サキュバス
			/// </summary>
			Demon,
			/// <summary>
			/// スライム
			/// </summary>
			Slime,
			/// <summary>
			/// 獣
			/// </summary>
			Animal,
			/// <summary>
			/// 虫
			/// </summary>
			Insect,
			/// <summary>
			/// 亡霊
			/// </summary>
			Undead,
			/// <summary>
			/// ゴーレム
			/// </summary>
			Golem
		}
		#endregion

		/// <summary>
		/// 初期値作成用  パラメータの初期値を50とする
		/// </summary>
		public const int BaseParamValue = 50;
		/// <summary>
		/// 初期値作成用  他パラメータに振り分けた場合に減少するパラメータ値
		/// </summary>
		public const int ParamDecValue = 10;
		/// <summary>
		/// 初期値作成用  種族による特徴付けで増減するパラメータ値
		/// </summary>
		public const int ParamRaceModValue = 10;
	
		#region 説明
		/// <summary>
		/// 力の説明
		/// </summary>
		public static readonly string DescriptionStr = 
			"攻撃ダメージに関係する。\n0になると攻撃できなくなる。";

		/// <summary>
		/// 素早さの説明
		/// </summary>
		public static readonly string DescriptionAgl = 
			"防御・回避に関係。\n戦闘時に他のキャラよりも先に行動しやすくなる。\n0になると防御できなくなる。\n";

		/// <summary>
		/// 器用さの説明
		/// </summary>
		public static readonly string DescriptionDex =
			"攻撃の命中・防御・受け流しに関係。\n0になると攻撃・防御できなくなる。鍵の解除ができなくなる\n";

		/// <summary>
		/// 生命力の説明
		/// </summary>
		public static readonly string DescriptionVit =
			"HPと妨害耐性に関係。\n多いとヒットポイントも多くなる。0になると死ぬ\n";

		/// <summary>
		/// 知力の説明
		/// </summary>
		public static readonly string DescriptionInt =
			"魔術の魔法に関係。\n魔術師の魔法を使用する場合に必要、魔法の難易度が高いほど必要な知力も高くなる。\n";

		/// <summary>
		/// 精神力の説明
		/// </summary>
		public static readonly string DescriptionSpr =
			"魔法耐性・僧侶の魔法に関係。\n僧侶の魔法を使用する場合に必要、魔法の難易度が高いほど必要精神力も高くなる。\n0になると魔法耐性がなくなる。\n";

		/// <summary>
		/// 魅力の説明
		/// </summary>
		public static readonly string DescriptionChr =
			"プレイヤーキャラでは未使用。\n一部の敵は魔法を使用する場合に必要、魔法の難易度が高いほど必要なカリスマも高くなる。\n";

		/// <summary>
		/// 運の説明
		/// </summary>
		public static readonly string DescriptionLuck =
			"クリティカル判定等に関係。\n0になると受ける攻撃がすべてクリティカルになる。\n";
		#endregion

		protected string		char_name = "";				/// キャラクタ名

		/// <summary>
		/// Every stat starts at 40. The Create methods shift stats from these defaults, not from
		/// BaseParamValue.
		/// </summary>
		protected Races			bp_race = Races.Human;		/// 種族
		protected int bp_strength = 40;						/// 力
		protected int bp_agility = 40;						/// 素早さ
		protected int bp_dexterity = 40;					/// 器用さ
		protected int bp_vitality = 40;						/// 生命力
		protected int bp_intelligence = 40;					/// 知力
		protected int bp_spiritual = 40;					/// 精神力
		protected int bp_charisma = 40;						/// 魅力
		protected int bp_luck = 40;							/// 運

		/// <summary>
		/// Starts at 80 (40 + 40). In every Create method the eight stats plus ModParam total 400
		/// (8 × 40 + 80). Write, Read and Clone never touch this field, so a read or cloned
		/// instance holds 80 again.
		/// </summary>
		protected int bp_mod_param = (40 + 40);				/// 変更値

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseParameter()
		{
		}
		#region パラメータ作成
		/// <summary>
		/// パラメータに Human を作成する
		/// </summary>
		/// <returns>BaseParameter クラスのインスタンス</returns>
		public static BaseParameter CreateHuman()
		{
			// Human applies no modifiers, so all stats stay at 40 and ModParam stays at 80.
			BaseParameter bp;
			bp = new BaseParameter();
			bp.Race = Races.Human;
			return bp;
		}

		/// <summary>
		/// パラメータに Elf を作成する
		/// </summary>
		/// <returns>BaseParameter クラスのインスタンス</returns>
		public static BaseParameter CreateElf()
		{
			BaseParameter bp;
			bp = new BaseParameter();
			bp.Race = Races.Elf;

			// Two cuts and three raises give a net stat change of +10: Str 30, Agl 50, Dex 40, Vit
			// 30, Int 50, Spr 40, Chr 50, Luck 40.
			bp.Strength -= ParamRaceModValue;
			bp.Agility += ParamRaceModValue;
			bp.Vitality -= ParamRaceModValue;
			bp.Intelligence += ParamRaceModValue;
			bp.Charisma += ParamRaceModValue;
			// Takes back the net +10, so stats plus ModParam stay at 400 (330 + 70).
			bp.ModParam -= ParamRaceModValue;
			return bp;
		}

		/// <summary>
		/// パラメータに Dwarf を作成する
		/// </summary>
		/// <returns>BaseParameter クラスのインスタンス</returns>
		public static BaseParameter CreateDwarf()
		{
			BaseParameter bp;
			bp = new BaseParameter();
			bp.Race = Races.Dwarf;

			// Four raises and three cuts give a net +10: Str 50, Agl 30, Dex 50, Vit 50, Int 30,
			// Spr 50, Chr 30, Luck 40.
			bp.Strength += ParamRaceModValue;
			bp.Agility -= ParamRaceModValue;
			bp.Dexterity += ParamRaceModValue;
			bp.Intelligence -= ParamRaceModValue;
			bp.Vitality += ParamRaceModValue;
			bp.Spiritual += ParamRaceModValue;
			bp.Charisma -= ParamRaceModValue;
			// Offsets that +10, leaving ModParam at 70 and the total at 400.
			bp.ModParam -= ParamRaceModValue;
			return bp;
		}
		/// <summary>
		/// パラメータに Minotaur を作成する
		/// </summary>
		/// <returns>BaseParameter クラスのインスタンス</returns>
		public static BaseParameter CreateMinotaur()
		{
			BaseParameter bp;
			bp = new BaseParameter();
			bp.Race = Races.Minotaur;

			// Strength +20 and Vitality +10 against three cuts of 10 net to zero, so ModParam is
			// left at 80.
			bp.Strength += (ParamRaceModValue * 2);
			bp.Vitality += ParamRaceModValue;
			bp.Intelligence -= ParamRaceModValue;
			bp.Spiritual -= ParamRaceModValue;
			bp.Charisma -= ParamRaceModValue;
			return bp;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// キャラクタ名
		/// </summary>
		public string CharName
		{
			get { return char_name; }
			set
			{
				// Null and empty both become "", so this setter never leaves char_name null.
				if( string.IsNullOrEmpty(value) )
				{
					char_name = "";
				}
				else
				{
					// string.Copy gives a separate string instance with the same text.
					char_name = string.Copy(value);
				}
			}
		}

		/// <summary>
		/// 種族
		/// </summary>
		public Races Race
		{
			get { return bp_race; }
			set { bp_race = value; }
		}
		/// <summary>
		/// 力
		/// </summary>
		public int Strength
		{
			get { return bp_strength; }
			set { bp_strength = value; }
		}
		/// <summary>
		/// 素早さ
		/// </summary>
		public int Agility
		{
			get { return bp_agility; }
			set { bp_agility = value; }
		}
		/// <summary>
		/// 器用さ
		/// </summary>
		public int Dexterity
		{
			get { return bp_dexterity; }
			set { bp_dexterity = value; }
		}
		/// <summary>
		/// 生命力
		/// </summary>
		public int Vitality
		{
			get { return bp_vitality; }
			set { bp_vitality = value; }
		}
		/// <summary>
		/// 知力
		/// </summary>
		public int Intelligence
		{
			get { return bp_intelligence; }
			set { bp_intelligence = value; }
		}
		/// <summary>
		/// 精神力
		/// </summary>
		public int Spiritual
		{
			get { return bp_spiritual; }
			set { bp_spiritual = value; }
		}
		/// <summary>
		/// 魅力
		/// </summary>
		public int Charisma
		{
			get { return bp_charisma; }
			set { bp_charisma = value; }
		}
		public int Luck
		{
			get { return bp_luck; }
			set { bp_luck = value; }
		}
		public int ModParam
		{
			get { return bp_mod_param; }
			set { bp_mod_param = value; }
		}
		#endregion

		#region Read/Wrtie
		/// <summary>
		/// バイナリ Write
		/// </summary>
		/// <param name="w"></param>
		public virtual void Write(BinaryWriter w)
		{
			// Version 1 header. Read throws on any other value, and the fields after it must stay
			// in the same order in both methods.
			int ver = 1;
			w.Write(ver);

			// BinaryWriter cannot write a null string. The empty name is replaced in the instance
			// itself as well as in the stream.
			if( string.IsNullOrEmpty(char_name) )
			{
				char_name = "ななし";
			}
			w.Write(char_name);
			// Race is stored as its int value.
			w.Write((int)bp_race);
			w.Write(bp_strength);
			w.Write(bp_agility);
			w.Write(bp_dexterity);
			w.Write(bp_vitality);
			w.Write(bp_intelligence);
			w.Write(bp_spiritual);
			w.Write(bp_charisma);
			w.Write(bp_luck);
		}
		/// <summary>
		/// バイナリ Read
		/// </summary>
		/// <param name="r"></param>
		public virtual void Read(BinaryReader r)
		{
			// A mismatch throws after the four version bytes have already been consumed from the
			// stream.
			int ver = r.ReadInt32();
			if( ver != 1 )
			{
				throw new Exception("バージョンの不一致 BaseParameter");
			}

			// Goes through the setter, so the name is never null after reading. A name saved while
			// empty comes back as "ななし".
			CharName = r.ReadString();
			// Any int is accepted here, including values outside Races.
			bp_race = (Races)( r.ReadInt32() );
			bp_strength = r.ReadInt32();
			bp_agility = r.ReadInt32();
			bp_dexterity = r.ReadInt32();
			bp_vitality = r.ReadInt32();
			bp_intelligence = r.ReadInt32();
			bp_spiritual = r.ReadInt32();
			bp_charisma = r.ReadInt32();
			bp_luck = r.ReadInt32();	
		}
		#endregion

		#region ICloneable メンバ
		/// <summary>
		/// Shallow copy
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Always builds a plain BaseParameter, so a clone of a subclass loses its own type and
			// fields. ModParam is not copied and stays at 80.
			BaseParameter newinst = new BaseParameter();
			newinst.CharName = this.CharName;
			newinst.Race = this.Race;
			newinst.Strength = this.Strength;
			newinst.Agility = this.Agility;
			newinst.Dexterity = this.Dexterity;
			newinst.Vitality = this.Vitality;
			newinst.Intelligence = this.Intelligence;
			newinst.Spiritual = this.Spiritual;
			newinst.Charisma = this.Charisma;
			newinst.Luck = this.Luck;
			return newinst;
		}

		#endregion
	}
}
