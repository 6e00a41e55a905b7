/*
 * Defines the abstract base for skill records, the three enumerations that classify skills, and
 * static helpers that turn a skill kind into a loaded object or into display text. Saving goes
 * through the instance method Write, which emits a fixed header of version, category and kind.
 * Loading goes through the static ReadCreate, which consumes that header and picks a concrete
 * subclass, by category for weapon, armor and shield and by kind for the rest; that subclass then
 * reads whatever follows. GetSkillName and GetSkillDetails map a kind to text held by the
 * subclasses, and GetSkillCategoryName supplies the category prefix. Enum values are stored as
 * integers, so member order is part of the saved format.
 */
using System;
using System.IO;

namespace RpgParameters
{
	#region スキル基底

	/// <summary>
	/// Subclasses supply category, kind, name and type through the abstract properties, and Clone
	/// is left abstract, so the base holds no instance state at all. Its only fields are the static
	/// category-name strings.
	/// </summary>
	public abstract class SkillParameter : System.ICloneable
	{
		/// <summary>
		/// Display names for the SkillCategories values, returned by GetSkillCategoryName and used
		/// as the text before " : " in GetSkillName. They are static readonly, so their values are
		/// fixed once the type initialises and callers cannot swap them.
		/// </summary>
		public static readonly string CategoryNameUnknown = "不明なカテゴリー";
		public static readonly string CategoryNameWeapon = "武器";
		public static readonly string CategoryNameArmor = "鎧";
		public static readonly string CategoryNameShield = "盾";
		public static readonly string CategoryNameClassCommon = "クラス共通";
		public static readonly string CategoryNameClassFighter = "戦士";
		public static readonly string CategoryNameClassThief = "盗賊";
		public static readonly string CategoryNameClassWizard = "ウィザード";
		public static readonly string CategoryNameClassPriest = "プリースト";
		public static readonly string CategoryNameClassSpecial = "クラス特殊";
		public static readonly string CategoryNameRaceCommon = "種族共通";
		public static readonly string CategoryNameRaceHuman = "人間";
		public static readonly string CategoryNameRaceElf = "エルフ";
		public static readonly string CategoryNameRaceDwarf = "ドワーフ";
		public static readonly string CategoryNameRaceMinotaur = "ミノタウロス";
		public static readonly string CategoryNameRaceSpecial = "種族特殊";
		/// <summary>
		/// Category values are written as int32 by Write and cast back in ReadCreate, so each
		/// member's position is its stored number: Weapon is 1, Armor 2, Shield 3, ClassCommon 4
		/// and so on, up to RaceSpecial at 15. ReadCreate treats only 1, 2 and 3 specially.
		/// Inserting a member before an existing one renumbers the members after it, and saved data
		/// would then load under a different category.
		/// </summary>
		public enum SkillCategories
		{
			/// <summary>
			/// Zero is the default for any uninitialised field of this type. GetSkillCategoryName
			/// maps it to CategoryNameUnknown. GetSkillName also uses it when a kind has no case.
			/// In ReadCreate it gets no special handling, so the kind decides the subclass.
			/// </summary>
			Unknown = 0,
			Weapon,  // 武器
			Armor,  // 鎧
			Shield,  // 盾
			ClassCommon,  // クラス共通
			ClassFighter,  // 戦士
			ClassThief,  // 盗賊
			ClassWizard,  // ウィザード
			ClassPriest,  // プリースト
			ClassSpecial,  // クラス特殊
			RaceCommon,  // 種族共通
			RaceHuman,  // 人間
			RaceElf,  // エルフ
			RaceDwarf,  // ドワーフ
			RaceMinotaur,  // ミノタウロス
			RaceSpecial   // 種族特殊
		}
		/// <summary>
		/// One flat list holds the kinds of every category, and the prefixes (Wp, Am, Shd, Pmgk,
		/// Wmgk, Nmgk, COMmgk, CF, CT, CW, CP, CC, RHum, RElf, RDwf, RMino, RS, CB) group them.
		/// Values are implicit and count up from Unknown = 0, and Write stores them as int32. New
		/// members therefore only keep old saves readable when added after the current last member.
		/// </summary>
		public enum SkillKinds
		{
			/// <summary>
			/// The numbering works out as follows: WpDagger is 1, WpDashOneself 22, AmRobe 23,
			/// AmPlate 28, ShdSmall 29, ShdGreat 31 and Pmgk_Cure1 32. Adding one member between
			/// WpDashOneself and AmRobe would make a stored 23 load as the new member rather than
			/// AmRobe.
			/// </summary>
			Unknown = 0,
			#region 武器
			// 武器
			WpDagger,  // ダガー
			WpStaff,  // スタッフ
			WpMace,  // メイス
			WpClub,  // クラブ
			WpGreatClub,  // グレートクラブ
			WpShortSword,  // ショートソード
			WpLongSword,  // ロングソード
			WpGreatSword,  // グレートソード
			WpRapier,  // レイピア
			WpAxe,  // アックス
			WpBattleAxe,  // バトルアックス
			WpGreatAxe,  // グレートアックス
			WpHammer,  // ハンマー
			WpGreatHammer,  // グレートハンマー
			WpThrowing,  // スロウィング
			WpBow,  // ボウ
			WpGreatBow,  // グレートボウ
			WpCrossBow,  // クロスボウ
			WpGreatCrossBow,  // グレートクロスボウ
			WpClaw,  // クロー
			WpFang,  // ファング
			/// <summary>
			/// GetSkillName and GetSkillDetails send all 22 Wp kinds through SkillParamWeapon,
			/// passing the kind. On load they are built through ReadCreateWeapon only when the
			/// stored category is Weapon; the kind dispatcher has no case for them.
			/// </summary>
			WpDashOneself,  // 自爆
			#endregion
			#region 鎧
			// 鎧
			AmRobe,  // ローブ
			AmCloth,  // クロス
			AmLeather,  // レザー
			AmChain,  // チェイン
			AmScale,  // スケール
			AmPlate,  // プレート
			#endregion 鎧
			#region 盾
			// 盾
			ShdSmall,  // スモール
			ShdLarge,  // ラージシールド
			ShdGreat,  // グレートシールド
			#endregion
			#region プリーストの魔法
			// プリーストの魔法
			Pmgk_Cure1,  // キュアー1
			Pmgk_CureAll1,  // キュアーAll1
			Pmgk_Cure2,  // キュアー2
			Pmgk_CureAll2,  // キュアーAll2
			Pmgk_Cure3,  // キュアー3
			Pmgk_CureAll3,  // キュアーAll3
			/// <summary>
			/// No case for Pmgk_CureMax or Pmgk_CureMaxAll exists in the kind dispatcher, in
			/// GetSkillName or in GetSkillDetails. Loading one throws the unknown-parameter
			/// exception, its name comes back as the unknown category plus " : unknuwn", and its
			/// details come back as "unknuwn".
			/// </summary>
			Pmgk_CureMax,  // キュアーMax
			Pmgk_CureMaxAll,  // キュアーMaxAll
			Pmgk_RemovePoison,  // キュアポイズン
			Pmgk_RemoveParalysis,  // キュアパラリシス
			Pmgk_RemoveDisease,  // キュアディシーズ
			Pmgk_RemoveStone,  // キュアストーン
			Pmgk_RemoveFear,  // キュアフィアー
			Pmgk_RemoveCurse,  // リムーブカース
			Pmgk_RemovePoisonAll,  // キュアポイズンAll
			Pmgk_RemoveParalysisAll,  // キュアパラリシスAll
			Pmgk_RemoveDiseaseAll,  // キュアディシーズAll
			Pmgk_RemoveStoneAll,  // キュアストーンAll
			Pmgk_RemoveFearAll,  // キュアフィアーAll
			Pmgk_RemoveCurseAll,  // リムーブカースAll
			Pmgk_RemoveBadConditions,  // キュアバッドコンディション
			Pmgk_RemoveBadConditionsAll,  // キュアバッドコンディションAll
			Pmgk_Raise,  // レイズ
			/// <summary>
			/// Pmgk_RaiseAndCure and Pmgk_RaiseAndCureMax get the same treatment. Only Pmgk_Raise
			/// among the three has a case in the dispatcher and in the two text lookups.
			/// </summary>
			Pmgk_RaiseAndCure,  // レイズアンドキュア
			Pmgk_RaiseAndCureMax,  // レイズアンドキュアMax
			Pmgk_ParalyzeUndead,  // ターンアンデッド
			Pmgk_ReturnToDust,  // リターントゥダスト
			Pmgk_PurifySoul,  // ピュリファイソウル
			Pmgk_ParalyzeUndeadAll,  // ターンアンデッドAll
			Pmgk_ReturnToDustAll,  // リターントゥダストAll
			Pmgk_PurifySoulAll,  // ピュリファイソウルAll
			Pmgk_ParalyzeDemon,  // ターンデーモン
			Pmgk_ParalyzeDemonAll,  // ターンデーモンAll
			Pmgk_ReturnToHell,  // リターントゥヘル
			Pmgk_ReturnToHellAll,  // リターントゥヘルAll
			Pmgk_EnhanceAttack,  // アタックライズ
			Pmgk_EnhanceDamage,  // ダメージライズ
			Pmgk_EnhanceDefense,  // ディフェンスライズ
			Pmgk_EnhanceDamageReduction,  // ダメージリダクションライズ
			Pmgk_EnhanceAttackAll,  // アタックライズAll
			Pmgk_EnhanceDamageAll,  // ダメージライズAll
			Pmgk_EnhanceDefenseAll,  // ディフェンスライズAll
			Pmgk_EnhanceDamageReductionAll,  // ダメージリダクションライズAll
			/// <summary>
			/// Pmgk_EnhanceEverything has no case in any of the three switches in this class. It
			/// follows the same fallbacks: loading throws, and the name lookup returns the
			/// unknown-category string.
			/// </summary>
			Pmgk_EnhanceEverything,  // ブレス
			#endregion
			#region ウィザードの魔法
			// ウィザードの魔法
			Wmgk_MagicShot,  // マジックショット
			Wmgk_FireShot,  // ファイアーショット
			Wmgk_IceShot,  // アイスショット
			Wmgk_EnchantWeaponFire,  // エンチャントウェポンファイアー
			Wmgk_EnchantWeaponCold,  // エンチャントウェポンコールド
			Wmgk_FireBall,  // ファイアーボール
			Wmgk_ColdRay,  // コールドレイ
			Wmgk_ForceMissile,  // フォースミサイル
			Wmgk_FireStorm,  // ファイアーストーム
			Wmgk_IceStorm,  // アイスストーム
			Wmgk_Sleep,  // スリープ
			Wmgk_ReflectionOfPhysicalDamage,  // リフレクションオブフィジカルダメージ
			Wmgk_Fog,  // フォグ
			Wmgk_DustStrom,  // ダストストーム
			Wmgk_Mirage,  // ミラージュ
			Wmgk_NightScope,  // ナイトスコープ
			Wmgk_MagicGoggle,  // マジックゴーグル
			Wmgk_NightScopeAll,  // ナイトスコープAll
			Wmgk_MagicGoggleAll,  // マジックゴーグルAll
			/// <summary>
			/// The Nmgk kinds sit inside the wizard-magic region. GetSkillName files each of those
			/// that it handles under ClassWizard, so their names carry the wizard category text.
			/// </summary>
			Nmgk_NecroTouch,  // ネクロタッチ
			Nmgk_Fear,  // フィアー
			Nmgk_Paralyze,  // パラライズ
			Nmgk_Curse,  // カース
			Nmgk_Death,  // デス
			Nmgk_ParalyzeAll,  // パラライズAll
			Nmgk_CurseAll,  // カースAll
			Nmgk_DeathAll,  // デスAll
			Nmgk_MutateLich,  // ミュートゥラリッチ
			Nmgk_DeadToUndead,  // デッドトゥアンデッド
			Nmgk_ControlUndead,  // コントロールアンデッド
			Nmgk_ControlUndeadAll,  // コントロールアンデッドAll
			/// <summary>
			/// Nmgk_EnergyAbsorb, Wmgk_Morass, Wmgk_Marionettes and Wmgk_Handstand have no case in
			/// the kind dispatcher or in either text lookup. Loading one throws, and its name falls
			/// back to the unknown category.
			/// </summary>
			Nmgk_EnergyAbsorb, // エナジーアブソーブ
			Wmgk_Morass, // モラス
			Wmgk_MutateStone,  // ミュートゥストーン
			Wmgk_Charm,  // チャーム
			Wmgk_PsychoDominate,  // サイコドミネート
			Wmgk_Brainwash,  // ブレインウォッシュ
			Wmgk_CharmAll,  // チャームAll
			Wmgk_PsychoDominateAll,  // サイコドミネートAll
			Wmgk_BrainwashAll,  // ブレインウォッシュAll
			Wmgk_Marionettes, // マリオネット
			Wmgk_Handstand,
			#endregion
			#region 共通魔法
			// 共通魔法
			COMmgk_ResistFire,  // レジストファイアー
			COMmgk_ResistCold,  // レジストコールド
			COMmgk_ResistMagic,  // レジストマジック
			COMmgk_ResistFireAll,  // レジストファイアーAll
			COMmgk_ResistColdAll,  // レジストコールドAll
			COMmgk_ResistMagicAll,  // レジストマジックAll
			COMmgk_ResistNegativeEnergy,  // ネガティブエナジーリジスト
			COMmgk_ResistNegativeEnergyAll,  // ネガティブエナジーリジストAll
			/// <summary>
			/// COMmgk_ResistEverything and, further down, COMmgk_EnhanceStatusEverything have no
			/// case in any switch here. Every other COMmgk kind is handled in all three switches.
			/// </summary>
			COMmgk_ResistEverything,  // レジストスペル
			/// <summary>
			/// The eight single-target status enhancements share one class,
			/// SkillParamCOMmgkEnhanceStatus, in all three switches. The eight All variants below
			/// share SkillParamCOMmgkEnhanceStatusAll in the same way. Their order here (Strength
			/// to Luck) matches in both groups.
			/// </summary>
			COMmgk_EnhanceStrength,  // 筋力強化
			COMmgk_EnhanceAgility,  // 敏捷強化
			COMmgk_EnhanceDexterity,  // 器用強化
			COMmgk_EnhanceVitality,  // 生命強化
			COMmgk_EnhanceIntelligence,  // 知性強化
			COMmgk_EnhanceSpiritual,  // 精神強化
			COMmgk_EnhanceCharisma,  // 魅力強化
			COMmgk_EnhanceLuck,  // 幸運強化
			COMmgk_EnhanceStrengthAll,  // 筋力強化All
			COMmgk_EnhanceAgilityAll,  // 敏捷強化All
			COMmgk_EnhanceDexterityAll,  // 器用強化All
			COMmgk_EnhanceVitalityAll,  // 生命強化All
			COMmgk_EnhanceIntelligenceAll,  // 知性強化All
			COMmgk_EnhanceSpiritualAll,  // 精神強化All
			COMmgk_EnhanceCharismaAll,  // 魅力強化All
			COMmgk_EnhanceLuckAll,  // 幸運強化All
			COMmgk_EnhanceStatusEverything,  // エンチャントオーラ
			#endregion
			#region 戦士
			// 戦士
			CF_HitPoint,  // ヒットポイント
			CF_Strength,  // ストレングス
			CF_AttackSwapStr,  // 攻撃スワップストレングス
			CF_AntiImpedimentSwapStr,  // 妨害無効化スワップストレングス
			CF_TwoHandedFighting,  // 両手使い
			CF_TwoWeaponFighting,  // 二刀流
			CF_ShieldDamageReduction,  // シールドダメージリダクション
			CF_Evasion,  // 回避
			CF_Parry,  // パリィ
			CF_CriticalProbability,  // クリティカルプロバビリティ
			CF_CriticalRate,  // クリティカルレート
			CF_CombinationAttack, // 連撃
			CF_CounterAttack,  // 反撃
			/// <summary>
			/// CF_PowerAttack and CF_PrecisionAttack have no loader case, so loading throws.
			/// GetSkillName and GetSkillDetails return fixed literal strings for them instead of
			/// asking a subclass. CF_Feint and CF_ThrustAttack below have no case anywhere.
			/// </summary>
			CF_PowerAttack,  // 強打
			CF_PrecisionAttack,  // 精密な攻撃
			CF_Feint, // 見せ技
			CF_ThrustAttack, // 突き攻撃
			// アクション
			CF_DefenceAction,  // 防御
			CF_DefenceAntiImpediment,  // 防御妨害無効化
			#endregion
			#region 盗賊
			// 盗賊
			CT_HitPoint,  // ヒットポイント
			CT_Agility,  // アジリティ
			CT_Dexterity,  // デクスタリティ
			CT_Release,  // リリース
			CT_Sense,  // センス
			CT_Hide,  // ハイド
			CT_Escape,  // エスケイプ
			/// <summary>
			/// CT_CriticalAttack is the only thief kind that has no case in the dispatcher or in
			/// either text lookup. It therefore follows the unknown fallbacks.
			/// </summary>
			CT_CriticalAttack, // クリティカル攻撃
			#endregion
			#region ウイザード
			// ウイザード
			CW_HitPoint,  // ヒットポイント
			CW_Intelligence,  // インテリジェンス
			CW_EnhanceMagicFire,  // エンハンスマジックファイアー
			CW_EnhanceMagicCold,  // エンハンスマジックコールド
			#endregion
			#region プリースト
			// プリースト
			CP_HitPoint,  // ヒットポイント
			CP_Spiritual,  // スピリチュアル
			CP_EnhanceMagicCure,  // エンハンスマジックキュアー
			#endregion プリースト
			#region 種族共通
			// 種族共通
			CC_MagicResist,  // マジックレジスト
			/// <summary>
			/// The CC kinds sit in the region labelled for the race-common group, but GetSkillName
			/// assigns ClassCommon to all five. CC_MagicResist is served by
			/// SkillParamMagicResistance, a class whose name has no CC prefix.
			/// </summary>
			CC_AntiImpediment,  // 妨害無効化
			CC_Impediment,  // 妨害
			CC_Forestalling,  // 先制
			CC_DefenceDamageReduction,  // ディフェンスダメージリダクション
			#endregion 種族共通
			#region 人間
			// 人間
			RHum_HitPoint,  // ヒットポイント
			RHum_Strength,  // ストレングス
			RHum_Agility,  // アジリティ
			RHum_Dexterity,  // デクスタリティ
			RHum_Vitality,  // バイタリティ
			RHum_Intelligence,  // インテリジェンス
			RHum_Spiritual,  // スピリチュアル
			RHum_Charisma,  // チャリズマ
			RHum_Luck,  // ラック
			#endregion 人間
			#region エルフ
			// エルフ
			RElf_HitPoint,  // ヒットポイント
			RElf_Agility,  // アジリティ
			RElf_Intelligence,  // インテリジェンス
			RElf_Charisma,  // チャリズマ
			RElf_DecreaseArmorMagicPenalty,  // アーマーマジックペナルティーデクリース
			RElf_SleepResist,  // スリープレジスト
			RElf_NightVision,  // ナイトビジョン
			#endregion エルフ
			#region ドワーフ
			// ドワーフ
			RDwf_HitPoint,  // ヒットポイント
			RDwf_Strength,  // ストレングス
			RDwf_Dexterity,  // デクスタリティ
			RDwf_Vitality,  // バイタリティ
			/// <summary>
			/// RDwf_ShieldAttack has no case in any switch here, while the other four dwarf kinds
			/// are handled in all three.
			/// </summary>
			RDwf_ShieldAttack, //シールドアタック
			#endregion ドワーフ
			#region ミノタウロス
			// ミノタウロス
			RMino_HitPoint,  // ヒットポイント
			RMino_Strength,  // ストレングス
			RMino_Vitality,  // バイタリティ
			RMino_DamageReduction,  // ダメージリダクション
			/// <summary>
			/// RMino_DamageUp and RMino_ChargeAttack have no case in any switch here; only the four
			/// minotaur kinds above them are handled.
			/// </summary>
			RMino_DamageUp, // ダメージアップ
			RMino_ChargeAttack, // 突撃
			#endregion ミノタウロス
			#region 種族特殊
			// 種族特殊
			RS_HitPoint,  // ヒットポイント
			/// <summary>
			/// The thirteen RS kinds each have a loader case in the kind dispatcher but none in
			/// GetSkillName or GetSkillDetails. As a result, a loaded RS skill's static name lookup
			/// yields CategoryNameUnknown + " : unknuwn". The instance's own SkillName and
			/// SkillDetails come from the subclass instead.
			/// </summary>
			RS_Strength,  // ストレングス
			RS_Agility,   // アジリティ
			RS_Dexterity,  // デクスタリティ
			RS_Vitality,  // バイタリティ
			RS_Intelligence,  // インテリジェンス
			RS_Spiritual,  // スピリチュアル
			RS_Charisma,  // チャリズマ
			RS_Luck,  // ラック
			RS_Attack, // アタックストレングス
			RS_Damage, // ダメージストレングス
			RS_Defense,// ディフェンスストレングス
			RS_DamageReduction,  // ダメージリダクション
			#endregion 種族特殊
			#region バーバリアン
			/// <summary>
			/// CB_Berserk is declared last and so has the highest value. A kind appended after it
			/// leaves every stored number unchanged. GetSkillName files it under ClassFighter.
			/// </summary>
			CB_Berserk,  // バーサーク
			#endregion バーバリアン
		}

		/// <summary>
		/// Skill types are exposed only through the abstract SkillType property; Write does not
		/// store them, so their numeric order does not affect saved data.
		/// </summary>
		public enum SkillTypes
		{
			Passive,  // 常時発動
			Active,  // 自発的
			Magic,  // 対象指定
			Mode  // モード切り替え
		}
		/// <summary>
		/// The constructor is empty and parameterless because the base has no instance state to set
		/// up. Subclasses such as SkillParamWeapon take their kind in their own constructors.
		/// </summary>
		public SkillParameter()
		{
		}
		/// <summary>
		/// Write stores the values of SkillCategory and Skillkind, and ReadCreate reads them back
		/// to choose a subclass. An override must therefore return a pair that routes back to the
		/// same subclass, or the saved record will not load as the same type.
		/// </summary>
		public abstract SkillTypes SkillType { get; }
		public abstract SkillCategories SkillCategory { get; }
		public abstract SkillKinds Skillkind { get; }
		/// <summary>
		/// ToString returns this value, so lists and debug output that format a skill show its name
		/// directly.
		/// </summary>
		public abstract string SkillName { get; }
		/// <summary>
		/// Subclasses that do not override this return an empty string rather than null. Callers
		/// that concatenate or measure it need no null check.
		/// </summary>
		public virtual string SkillDetails { get { return ""; } }
		/// <summary>
		/// One is the level ceiling unless a subclass overrides it; the base itself never reads
		/// this value.
		/// </summary>
		public virtual int MaxSkillLevel { get { return 1; } }
		/// <summary>
		/// Subclasses must override this to be usable in camp, because the base never returns true.
		/// </summary>
		public virtual bool IsUsableCamp { get { return false; } } // キャンプで使用できるとtrue
		/// <summary>
		/// Abstract because the base owns no instance fields, so each concrete subclass must decide
		/// what its own copy contains.
		/// </summary>
		public abstract object Clone();

		/// <summary>
		/// The header layout is an int32 version, an int32 category and an int32 kind: 12 bytes in
		/// all, little-endian as BinaryWriter writes them. ReadCreate consumes exactly these three
		/// values before any subclass reads, so an override that adds its own data has to write it
		/// after this header.
		/// </summary>
		public virtual void Write( BinaryWriter w )
		{
			// The version number must stay in step with the check in ReadCreate. Writing any value
			// other than 1 here would make every record saved from then on fail to load with the
			// version-mismatch exception.
			int version = 1;
			w.Write( version );

			// The enums are cast to int, and ReadCreate casts them back without checking that the
			// number is defined.
			w.Write( (int)SkillCategory );
			w.Write( (int)Skillkind );
		}
		/// <summary>
		/// The base payload is empty. ReadCreate has already read the header before any instance
		/// exists, so Read is entered with the stream just past the kind value. Calling Read on a
		/// stream that still begins with the header would leave the header unread and misalign what
		/// the subclass reads.
		/// </summary>
		public virtual void Read( BinaryReader r )
		{
		}

		/// <summary>
		/// Steps, in order: read and check the version, read the category and the kind, then build
		/// the object. Weapon, armor and shield categories go to their typed factories. Every other
		/// category, including Unknown and undefined numbers, goes to the kind dispatcher. The
		/// stream advances 12 bytes before the chosen subclass reads anything further.
		/// </summary>
		public static SkillParameter ReadCreate( BinaryReader r )
		{
			// BinaryReader throws EndOfStreamException here if fewer than four bytes remain,
			// before any skill-specific check.
			int version = r.ReadInt32();
			// Any version other than 1 is rejected, including 0, with a plain Exception carrying a
			// fixed message. By then the four version bytes are consumed, so the caller cannot
			// retry on the same stream without moving it back.
			if ( version != 1 )
			{
				throw new Exception( "バージョンの不一致 SkillParameter" );
			}

			// Casting an int to an enum does not validate it. A stored 99 becomes
			// (SkillCategories)99, matches no case in the switch below, and leaves the choice to
			// the kind.
			int skillcat = r.ReadInt32();
			SkillParameter.SkillCategories sc
				= (SkillParameter.SkillCategories)skillcat;
			int skillkind = r.ReadInt32();
			SkillParameter.SkillKinds skillk
				= (SkillParameter.SkillKinds)skillkind;

			// Only these three categories select a class by category. Each of them needs the kind
			// passed into a constructor because one class covers several kinds.
			switch ( sc )
			{
				case SkillCategories.Weapon:  // 武器
					return ReadCreateWeapon( r, skillk );
				case SkillCategories.Armor:  // 鎧
					return ReadCreateArmor( r, skillk );
				case SkillCategories.Shield:  // 盾
					return ReadCreateShield( r, skillk );
			}
			// Kinds from any other category, and weapon, armor or shield kinds saved with some
			// other category, are resolved here by kind alone. Those weapon, armor and shield
			// kinds have no case in the dispatcher and so throw.
			return ReadCreate( r, skillk );
		}

		/// <summary>
		/// The weapon class is built with the stored kind and then reads its own payload from where
		/// the header ended. It is public, so a caller that has already consumed the header itself
		/// can use it directly.
		/// </summary>
		public static SkillParamWeapon ReadCreateWeapon
			( BinaryReader r, SkillKinds sk )
		{
			SkillParamWeapon newsk = new SkillParamWeapon( sk );
			newsk.Read( r );
			return newsk;
		}
		/// <summary>
		/// Same pattern as ReadCreateWeapon for the six armor kinds: construct with the kind, then
		/// read the remaining data from the stream.
		/// </summary>
		public static SkillParamArmor ReadCreateArmor
			( BinaryReader r, SkillKinds sk )
		{
			SkillParamArmor newsk = new SkillParamArmor( sk );
			newsk.Read( r );
			return newsk;
		}
		/// <summary>
		/// Same pattern for the three shield kinds. The kind is not checked against the shield
		/// range before the constructor receives it.
		/// </summary>
		public static SkillParamShield ReadCreateShield
			( BinaryReader r, SkillKinds sk )
		{
			SkillParamShield newsk = new SkillParamShield( sk );
			newsk.Read( r );
			return newsk;
		}
		/// <summary>
		/// Each case passes only the reader to a static ReadCreate on the matching class, so the
		/// kind value is not handed on. Kinds with no case, including Unknown, the Wp, Am and Shd
		/// kinds, and the unhandled kinds noted in the enum, reach the default and throw.
		/// </summary>
		public static SkillParameter ReadCreate( BinaryReader r, SkillKinds sk )
		{
			switch ( sk )
			{
				case SkillKinds.CC_AntiImpediment:  // 敵の妨害メッセージのキャンセル
					return SkillParamCCAntiImpediment.ReadCreate( r );
				case SkillKinds.CC_DefenceDamageReduction:  // 防御ダメージリダクション
					return SkillParamCCDefenceDamageReduction.ReadCreate( r );
				case SkillKinds.CC_Forestalling:  // 先制攻撃
					return SkillParamCCForestalling.ReadCreate( r );
				case SkillKinds.CC_Impediment:  // 妨害
					return SkillParamCCImpediment.ReadCreate( r );
				case SkillKinds.CC_MagicResist:  // マジックレジスト
					return SkillParamMagicResistance.ReadCreate( r );
				case SkillKinds.CF_AntiImpedimentSwapStr:  // 妨害無効化を筋力で行う
					return SkillParamCFAntiImpedimentSwapStr.ReadCreate( r );
				case SkillKinds.CF_AttackSwapStr:  // 攻撃を筋力で行う
					return SkillParamCFAttackSwapStr.ReadCreate( r );
				case SkillKinds.CF_CriticalProbability:  // クリティカル確率
					return SkillParamCFCriticalProbability.ReadCreate( r );
				case SkillKinds.CF_CriticalRate:  // クリティカル倍率
					return SkillParamCFCriticalRate.ReadCreate( r );
				case SkillKinds.CF_CombinationAttack:  // 連撃
					return SkillParamCFCombinationAttack.ReadCreate( r );
				case SkillKinds.CF_CounterAttack:  // 反撃
					return SkillParamCFCounterAttack.ReadCreate( r );
				case SkillKinds.CF_DefenceAction:  // 防御
					return SkillParamCFDefenceAction.ReadCreate( r );
				case SkillKinds.CF_DefenceAntiImpediment:  // 防御妨害の無効化
					return SkillParamCFDefenceAntiImpediment.ReadCreate( r );
				case SkillKinds.CF_Evasion:  // 回避
					return SkillParamCFEvasion.ReadCreate( r );
				case SkillKinds.CF_HitPoint:  // ファイター : ヒットポイント
					return SkillParamCFHitPoint.ReadCreate( r );
				case SkillKinds.CF_Parry:  // パリィ
					return SkillParamCFParry.ReadCreate( r );
				case SkillKinds.CF_ShieldDamageReduction:  // シールドダメージリダクション
					return SkillParamCFShieldDamageReduction.ReadCreate( r );
				case SkillKinds.CF_Strength:  // ストレングス
					return SkillParamCFStrength.ReadCreate( r );
				case SkillKinds.CF_TwoHandedFighting:  // 両手使い
					return SkillParamCFTwoHandedFighting.ReadCreate( r );
				case SkillKinds.CF_TwoWeaponFighting:  // 二刀流
					return SkillParamCFTwoWeaponFighting.ReadCreate( r );
				// The eight status-enhancement kinds fall through to one loader. Since sk is not
				// forwarded, which of the eight a loaded object represents is up to
				// SkillParamCOMmgkEnhanceStatus.ReadCreate and the stream contents.
				case SkillKinds.COMmgk_EnhanceStrength:  // 筋力強化
				case SkillKinds.COMmgk_EnhanceAgility:  // 敏捷強化
				case SkillKinds.COMmgk_EnhanceDexterity:  // 器用強化
				case SkillKinds.COMmgk_EnhanceVitality:  // 生命強化
				case SkillKinds.COMmgk_EnhanceIntelligence:  // 知性強化
				case SkillKinds.COMmgk_EnhanceSpiritual:  // 精神強化
				case SkillKinds.COMmgk_EnhanceCharisma:  // 魅力強化
				case SkillKinds.COMmgk_EnhanceLuck:  // 幸運強化
					return SkillParamCOMmgkEnhanceStatus.ReadCreate( r );
				// The eight All variants likewise share
				// SkillParamCOMmgkEnhanceStatusAll.ReadCreate without receiving the kind.
				case SkillKinds.COMmgk_EnhanceStrengthAll:  // 筋力強化A
				case SkillKinds.COMmgk_EnhanceAgilityAll:  // 敏捷強化A
				case SkillKinds.COMmgk_EnhanceDexterityAll:  // 器用強化A
				case SkillKinds.COMmgk_EnhanceVitalityAll:  // 生命強化A
				case SkillKinds.COMmgk_EnhanceIntelligenceAll:  // 知性強化A
				case SkillKinds.COMmgk_EnhanceSpiritualAll:  // 精神強化A
				case SkillKinds.COMmgk_EnhanceCharismaAll:  // 魅力強化A
				case SkillKinds.COMmgk_EnhanceLuckAll:  // 幸運強化A
					return SkillParamCOMmgkEnhanceStatusAll.ReadCreate( r );
				case SkillKinds.COMmgk_ResistCold:  // レジストコールド
					return SkillParamCOMmgkResistCold.ReadCreate( r );
				case SkillKinds.COMmgk_ResistColdAll:  // レジストコールドA
					return SkillParamCOMmgkResistColdAll.ReadCreate( r );
				case SkillKinds.COMmgk_ResistFire:  // レジストファイアー
					return SkillParamCOMmgkResistFire.ReadCreate( r );
				case SkillKinds.COMmgk_ResistFireAll:  // レジストファイアーA
					return SkillParamCOMmgkResistFireAll.ReadCreate( r );
				case SkillKinds.COMmgk_ResistMagic:  // レジストマジック
					return SkillParamCOMmgkResistMagic.ReadCreate( r );
				case SkillKinds.COMmgk_ResistMagicAll:  // レジストマジックA
					return SkillParamCOMmgkResistMagicAll.ReadCreate( r );
				case SkillKinds.COMmgk_ResistNegativeEnergy:  // ネガエナリジスト
					return SkillParamCOMmgkResistNegativeEnergy.ReadCreate( r );
				case SkillKinds.COMmgk_ResistNegativeEnergyAll:  // ネガエナリジストA
					return SkillParamCOMmgkResistNegativeEnergyAll.ReadCreate( r );
				case SkillKinds.CP_EnhanceMagicCure:  // プリースト : エンハンスマジックキュアー
					return SkillParamCPEnhanceMagicCure.ReadCreate( r );
				case SkillKinds.CP_HitPoint:  // プリースト ヒットポイント
					return SkillParamCPHitPoint.ReadCreate( r );
				case SkillKinds.CP_Spiritual:  // スピリチュアル
					return SkillParamCPSpiritual.ReadCreate( r );
				case SkillKinds.CT_Agility:  // アジリティ
					return SkillParamCTAgility.ReadCreate( r );
				case SkillKinds.CT_Dexterity:  // デクスタリティ
					return SkillParamCTDexterity.ReadCreate( r );
				case SkillKinds.CT_Escape:  // エスケイプ
					return SkillParamCTEscape.ReadCreate( r );
				case SkillKinds.CT_Hide:  // ハイド
					return SkillParamCTHide.ReadCreate( r );
				case SkillKinds.CT_HitPoint:  // シーフ : ヒットポイント
					return SkillParamCTHitPoint.ReadCreate( r );
				case SkillKinds.CT_Release:  // リリース:敵の補助魔法を解除
					return SkillParamCTRelease.ReadCreate( r );
				case SkillKinds.CT_Sense:  // センス
					return SkillParamCTSense.ReadCreate( r );
				case SkillKinds.CW_EnhanceMagicCold:  // コールドマジック威力差
					return SkillParamCWEnhanceMagicCold.ReadCreate( r );
				case SkillKinds.CW_EnhanceMagicFire:  // ファイアーマジック威力差
					return SkillParamCWEnhanceMagicFire.ReadCreate( r );
				case SkillKinds.CW_HitPoint:  // メイジ : ヒットポイント
					return SkillParamCWHitPoint.ReadCreate( r );
				case SkillKinds.CW_Intelligence:  // インテリジェンス
					return SkillParamCWIntelligence.ReadCreate( r );
				case SkillKinds.Nmgk_ControlUndead:  // コントロールアンデッド
					return SkillParamNmgkControlUndead.ReadCreate( r );
				case SkillKinds.Nmgk_ControlUndeadAll:  // コントロールアンデッドA
					return SkillParamNmgkControlUndeadAll.ReadCreate( r );
				case SkillKinds.Nmgk_Curse:  // カース
					return SkillParamNmgkCurse.ReadCreate( r );
				case SkillKinds.Nmgk_CurseAll:  // カースA
					return SkillParamNmgkCurseAll.ReadCreate( r );
				case SkillKinds.Nmgk_DeadToUndead:  // デッドトゥアンデッド
					return SkillParamNmgkDeadToUndead.ReadCreate( r );
				case SkillKinds.Nmgk_Death:  // デス
					return SkillParamNmgkDeath.ReadCreate( r );
				case SkillKinds.Nmgk_DeathAll:  // デスA
					return SkillParamNmgkDeathAll.ReadCreate( r );
				case SkillKinds.Nmgk_Fear:  // フィアー
					return SkillParamNmgkFear.ReadCreate( r );
				case SkillKinds.Nmgk_NecroTouch:  // ネクロタッチ
					return SkillParamNmgkNecroTouch.ReadCreate( r );
				case SkillKinds.Nmgk_Paralyze:  // パラライズ
					return SkillParamNmgkParalyze.ReadCreate( r );
				case SkillKinds.Nmgk_ParalyzeAll:  // パラライズA
					return SkillParamNmgkParalyzeAll.ReadCreate( r );
				case SkillKinds.Nmgk_MutateLich:  // ミュートゥラリッチ
					return SkillParamNmgkMutateLich.ReadCreate( r );
				// Pmgk_Cure1, Pmgk_Cure2 and Pmgk_Cure3 share one loader, and Pmgk_CureAll1 to
				// Pmgk_CureAll3 share another just below. Neither loader receives sk.
				case SkillKinds.Pmgk_Cure1:  // キュアー１
				case SkillKinds.Pmgk_Cure2:  // キュアー２
				case SkillKinds.Pmgk_Cure3:  // キュアー３
					return SkillParamPmgkCure.ReadCreate( r );
				case SkillKinds.Pmgk_CureAll1:  // キュアーA１
				case SkillKinds.Pmgk_CureAll2:  // キュアーA２
				case SkillKinds.Pmgk_CureAll3:  // キュアーA３
					return SkillParamPmgkCureAll.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceAttack:  // アタックライズ
					return SkillParamPmgkEnhanceAttack.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceAttackAll:  // アタックライズA
					return SkillParamPmgkEnhanceAttackAll.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceDamage:  // ダメージライズ
					return SkillParamPmgkEnhanceDamage.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceDamageAll:  // ダメージライズA
					return SkillParamPmgkEnhanceDamageAll.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceDamageReduction:  // ダメージリダクションライズ
					return SkillParamPmgkEnhanceDamageReduction.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceDamageReductionAll:  // ダメージリダクションライズA
					return SkillParamPmgkEnhanceDamageReductionAll.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceDefense:	// ディフェンスライズ
					return SkillParamPmgkEnhanceDefense.ReadCreate( r );
				case SkillKinds.Pmgk_EnhanceDefenseAll:  // ディフェンスライズA
					return SkillParamPmgkEnhanceDefenseAll.ReadCreate( r );
				case SkillKinds.Pmgk_ParalyzeUndead:  // ターンアンデッド
					return SkillParamPmgkParalyzeUndead.ReadCreate( r );
				case SkillKinds.Pmgk_ParalyzeUndeadAll:  // ターンアンデッドA
					return SkillParamPmgkParalyzeUndeadAll.ReadCreate( r );
				case SkillKinds.Pmgk_PurifySoul:  // ピュリファイソウル
					return SkillParamPmgkPurifySoul.ReadCreate( r );
				case SkillKinds.Pmgk_PurifySoulAll:  // ピュリファイソウルA
					return SkillParamPmgkPurifySoulAll.ReadCreate( r );
				case SkillKinds.Pmgk_Raise:  // レイズ
					return SkillParamPmgkRaise.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveBadConditions:  // キュアーバッドコンディション
					return SkillParamPmgkRemoveBadConditions.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveBadConditionsAll:  // キュアーバッドコンディションA
					return SkillParamPmgkRemoveBadConditionsAll.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveCurse:  // リムーブカース
					return SkillParamPmgkRemoveCurse.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveCurseAll:  // リムーブカースA
					return SkillParamPmgkRemoveCurseAll.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveDisease:  // キュアーディシーズ
					return SkillParamPmgkRemoveDisease.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveDiseaseAll:  // キュアーディシーズA
					return SkillParamPmgkRemoveDiseaseAll.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveFear:  // リムーブフィアー
					return SkillParamPmgkRemoveFear.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveFearAll:  // リムーブフィアーA
					return SkillParamPmgkRemoveFearAll.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveParalysis:  // キュアーパラリシス
					return SkillParamPmgkRemoveParalysis.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveParalysisAll:  // キュアーパラリシスA
					return SkillParamPmgkRemoveParalysisAll.ReadCreate( r );
				case SkillKinds.Pmgk_RemovePoison:  // キュアーポイズン
					return SkillParamPmgkRemovePoison.ReadCreate( r );
				case SkillKinds.Pmgk_RemovePoisonAll:  // キュアーポイズンA
					return SkillParamPmgkRemovePoisonAll.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveStone:  // キュアーストーン
					return SkillParamPmgkRemoveStone.ReadCreate( r );
				case SkillKinds.Pmgk_RemoveStoneAll:  // キュアーストーンA
					return SkillParamPmgkRemoveStoneAll.ReadCreate( r );
				case SkillKinds.Pmgk_ReturnToDust:  // リターントゥダスト
					return SkillParamPmgkReturnToDust.ReadCreate( r );
				case SkillKinds.Pmgk_ReturnToDustAll:  // リターントゥダストA
					return SkillParamPmgkReturnToDustAll.ReadCreate( r );
				case SkillKinds.Pmgk_ParalyzeDemon:	// 悪魔封印
					return SkillParamPmgkParalyzeDemon.ReadCreate( r );
				case SkillKinds.Pmgk_ParalyzeDemonAll:	// 悪魔封印A
					return SkillParamPmgkParalyzeDemonAll.ReadCreate( r );
				case SkillKinds.Pmgk_ReturnToHell:	// 地獄送
					return SkillParamPmgkReturnToHell.ReadCreate( r );
				case SkillKinds.Pmgk_ReturnToHellAll:	// 地獄送A
					return SkillParamPmgkReturnToHellAll.ReadCreate( r );
				case SkillKinds.RDwf_Dexterity:  // ドワーフ : デクスタリティ
					return SkillParamRDwfDexterity.ReadCreate( r );
				case SkillKinds.RDwf_HitPoint:  // ヒットポイント
					return SkillParamRDwfHitPoint.ReadCreate( r );
				case SkillKinds.RDwf_Strength:  // ドワーフ : ストレングス
					return SkillParamRDwfStrength.ReadCreate( r );
				case SkillKinds.RDwf_Vitality:  // ドワーフ : バイタリティ
					return SkillParamRDwfVitality.ReadCreate( r );
				case SkillKinds.RElf_Agility:  // エルフ : アジリティ
					return SkillParamRElfAgility.ReadCreate( r );
				case SkillKinds.RElf_Charisma:  // エルフ : チャリズマ
					return SkillParamRElfCharisma.ReadCreate( r );
				case SkillKinds.RElf_DecreaseArmorMagicPenalty:  // エルフ : アーマーマジックペナルティーデクリース
					return SkillParamRElfDecreaseArmorMagicPenalty.ReadCreate( r );
				case SkillKinds.RElf_HitPoint:  // エルフ : ヒットポイント
					return SkillParamRElfHitPoint.ReadCreate( r );
				case SkillKinds.RElf_Intelligence:  // エルフ : インテリジェンス
					return SkillParamRElfIntelligence.ReadCreate( r );
				case SkillKinds.RElf_NightVision:  // エルフ : ナイトビジョン
					return SkillParamRElfNightVision.ReadCreate( r );
				case SkillKinds.RElf_SleepResist:  // エルフ : スリープレジスト
					return SkillParamRElfSleepResist.ReadCreate( r );
				case SkillKinds.RHum_Agility:  // ヒューマン : アジリティ
					return SkillParamRHumAgility.ReadCreate( r );
				case SkillKinds.RHum_Charisma:  // ヒューマン : チャリズマ
					return SkillParamRHumCharisma.ReadCreate( r );
				case SkillKinds.RHum_Dexterity:  // ヒューマン : デクスタリティ
					return SkillParamRHumDexterity.ReadCreate( r );
				case SkillKinds.RHum_HitPoint:  // ヒューマン : ヒットポイント
					return SkillParamRHumHitPoint.ReadCreate( r );
				case SkillKinds.RHum_Intelligence:  // ヒューマン : インテリジェンス
					return SkillParamRHumIntelligence.ReadCreate( r );
				case SkillKinds.RHum_Luck:  // ヒューマン : ラック
					return SkillParamRHumLuck.ReadCreate( r );
				case SkillKinds.RHum_Spiritual:  // ヒューマン : スピリチュアル
					return SkillParamRHumSpiritual.ReadCreate( r );
				case SkillKinds.RHum_Strength:  // ヒューマン : ストレングス
					return SkillParamRHumStrength.ReadCreate( r );
				case SkillKinds.RHum_Vitality:  // ヒューマン : バイタリティ
					return SkillParamRHumVitality.ReadCreate( r );
				case SkillKinds.RMino_DamageReduction:  // ミノタウロス: ダメージリダクション
					return SkillParamRMinoDamageReduction.ReadCreate( r );
				case SkillKinds.RMino_HitPoint:  // ミノタウロス: ヒットポイント
					return SkillParamRMinoHitPoint.ReadCreate( r );
				case SkillKinds.RMino_Strength:  // ミノタウロス: ストレングス
					return SkillParamRMinoStrength.ReadCreate( r );
				case SkillKinds.RMino_Vitality:  // ミノタウロス: バイタリティ
					return SkillParamRMinoVitality.ReadCreate( r );
				case SkillKinds.RS_Agility:   // 種族特殊 : アジリティ
					return SkillParamRSAgility.ReadCreate( r );
				case SkillKinds.RS_Attack:   // 種族特殊 : アタック
					return SkillParamRSAttack.ReadCreate( r );
				case SkillKinds.RS_Charisma:  // 種族特殊 : チャリズマ
					return SkillParamRSCharisma.ReadCreate( r );
				case SkillKinds.RS_Damage:  // 種族特殊 : ダメージ
					return SkillParamRSDamage.ReadCreate( r );
				case SkillKinds.RS_DamageReduction:  // 種族特殊 : ダメージリダクション
					return SkillParamRSDamageReduction.ReadCreate( r );
				case SkillKinds.RS_Defense:  // 種族特殊 : ディフェンス
					return SkillParamRSDefense.ReadCreate( r );
				case SkillKinds.RS_Dexterity:  // 種族特殊 : デクスタリティ
					return SkillParamRSDexterity.ReadCreate( r );
				case SkillKinds.RS_HitPoint:  // 種族特殊 : ヒットポイント
					return SkillParamRSHitPoint.ReadCreate( r );
				case SkillKinds.RS_Intelligence:  // 種族特殊 : インテリジェンス
					return SkillParamRSIntelligence.ReadCreate( r );
				case SkillKinds.RS_Luck:  // 種族特殊 : ラック
					return SkillParamRSLuck.ReadCreate( r );
				case SkillKinds.RS_Spiritual:  // 種族特殊 : スピリチュアル
					return SkillParamRSSpiritual.ReadCreate( r );
				case SkillKinds.RS_Strength:  // 種族特殊 : ストレングス
					return SkillParamRSStrength.ReadCreate( r );
				case SkillKinds.RS_Vitality:  // 種族特殊 : バイタリティ
					return SkillParamRSVitality.ReadCreate( r );
				case SkillKinds.Wmgk_Brainwash:  // ブレインウォッシュ
					return SkillParamWmgkBrainwash.ReadCreate( r );
				case SkillKinds.Wmgk_BrainwashAll:  // ブレインウォッシュA
					return SkillParamWmgkBrainwashAll.ReadCreate( r );
				case SkillKinds.Wmgk_Charm:  // チャーム
					return SkillParamWmgkCharm.ReadCreate( r );
				case SkillKinds.Wmgk_CharmAll:  // チャームA
					return SkillParamWmgkCharmAll.ReadCreate( r );
				case SkillKinds.Wmgk_ColdRay:  // コールドレイ
					return SkillParamWmgkColdRay.ReadCreate( r );
				case SkillKinds.Wmgk_DustStrom:  // ダストストーム
					return SkillParamWmgkDustStrom.ReadCreate( r );
				case SkillKinds.Wmgk_EnchantWeaponCold:  // エンチャントウェポンコールド
					return SkillParamWmgkEnchantWeaponCold.ReadCreate( r );
				case SkillKinds.Wmgk_EnchantWeaponFire:  // エンチャントウェポンファイアー
					return SkillParamWmgkEnchantWeaponFire.ReadCreate( r );
				case SkillKinds.Wmgk_FireBall:  // ファイアーボール
					return SkillParamWmgkFireBall.ReadCreate( r );
				case SkillKinds.Wmgk_FireShot:  // ファイアーショット
					return SkillParamWmgkFireShot.ReadCreate( r );
				case SkillKinds.Wmgk_FireStorm:  // ファイアーストーム
					return SkillParamWmgkFireStorm.ReadCreate( r );
				case SkillKinds.Wmgk_Fog:  // フォグ
					return SkillParamWmgkFog.ReadCreate( r );
				case SkillKinds.Wmgk_ForceMissile:  // フォースミサイル
					return SkillParamWmgkForceMissile.ReadCreate( r );
				case SkillKinds.Wmgk_IceShot:  // アイスショット
					return SkillParamWmgkIceShot.ReadCreate( r );
				case SkillKinds.Wmgk_IceStorm:  // アイスストーム
					return SkillParamWmgkIceStorm.ReadCreate( r );
				case SkillKinds.Wmgk_MagicGoggle:  // ゴーグル
					return SkillParamWmgkMagicGoggle.ReadCreate( r );
				case SkillKinds.Wmgk_MagicGoggleAll:  // ゴーグルA
					return SkillParamWmgkMagicGoggleAll.ReadCreate( r );
				case SkillKinds.Wmgk_MagicShot:  // マジックショット
					return SkillParamWmgkMagicShot.ReadCreate( r );
				case SkillKinds.Wmgk_Mirage:  // ミラージュ
					return SkillParamWmgkMirage.ReadCreate( r );
				case SkillKinds.Wmgk_NightScope:  // ナイトスコープ
					return SkillParamWmgkNightScope.ReadCreate( r );
				case SkillKinds.Wmgk_NightScopeAll:  // ナイトスコープA
					return SkillParamWmgkNightScopeAll.ReadCreate( r );
				case SkillKinds.Wmgk_PsychoDominate:  // サイコドミネート
					return SkillParamWmgkPsychoDominate.ReadCreate( r );
				case SkillKinds.Wmgk_PsychoDominateAll:  // サイコドミネートA
					return SkillParamWmgkPsychoDominateAll.ReadCreate( r );
				case SkillKinds.Wmgk_ReflectionOfPhysicalDamage:  // リフレクションオブフィジカルダメージ
					return SkillParamWmgkReflectionOfPhysicalDamage.ReadCreate( r );
				case SkillKinds.Wmgk_Sleep:  // スリープ
					return SkillParamWmgkSleep.ReadCreate( r );
				case SkillKinds.Wmgk_MutateStone:  // ミュートゥストーン
					return SkillParamWmgkMutateStone.ReadCreate( r );
				// CB_Berserk is placed last in this switch, matching its place at the end of the
				// enum.
				case SkillKinds.CB_Berserk: // バーサーク
					return SkillParamCBBerserk.ReadCreate( r );
				// The message appends sk.ToString(). For a defined member that is its name. For an
				// undefined value such as (SkillKinds)5000 it is the plain number, so the text
				// shows what was actually stored.
				default:
					throw new Exception( "読み込みエラー 不明なSkillParameter " + sk.ToString() );
			}
		}

		/// <summary>
		/// The result is whatever the subclass returns from SkillName, so it carries no category
		/// prefix, unlike GetSkillName.
		/// </summary>
		public override string ToString()
		{
			return SkillName;
		}

		/// <summary>
		/// Maps each of the sixteen defined categories to its static display string. Anything
		/// outside the enum gets the literal "Unknown". Unknown itself gets CategoryNameUnknown, so
		/// these two cases produce different text.
		/// </summary>
		public static string GetSkillCategoryName(SkillCategories sc)
		{
			switch (sc)
			{
				case SkillCategories.Unknown:  // スキルカテゴリーの初期値
					return CategoryNameUnknown;
				case SkillCategories.Weapon:  // 武器
					return CategoryNameWeapon;
				case SkillCategories.Armor:  // 鎧
					return CategoryNameArmor;
				case SkillCategories.Shield:  // 盾
					return CategoryNameShield;
				case SkillCategories.ClassCommon:  // クラス共通
					return CategoryNameClassCommon;
				case SkillCategories.ClassFighter:  // 戦士
					return CategoryNameClassFighter;
				case SkillCategories.ClassThief:  // 盗賊
					return CategoryNameClassThief;
				case SkillCategories.ClassWizard:  // ウィザード
					return CategoryNameClassWizard;
				case SkillCategories.ClassPriest:  // プリースト
					return CategoryNameClassPriest;
				case SkillCategories.ClassSpecial:  // クラス特殊
					return CategoryNameClassSpecial;
				case SkillCategories.RaceCommon:  // 種族共通
					return CategoryNameRaceCommon;
				case SkillCategories.RaceHuman:  // 人間
					return CategoryNameRaceHuman;
				case SkillCategories.RaceElf:  // エルフ
					return CategoryNameRaceElf;
				case SkillCategories.RaceDwarf:  // ドワーフ
					return CategoryNameRaceDwarf;
				case SkillCategories.RaceMinotaur:  // ミノタウロス
					return CategoryNameRaceMinotaur;
				case SkillCategories.RaceSpecial:  // 種族特殊
					return CategoryNameRaceSpecial;
				// Reached only by undefined numbers, for example (SkillCategories)16 cast from a
				// stored int. Every defined member has its own case above.
				default:
					return "Unknown";
			}
		}

		/// <summary>
		/// Each case sets a display text and a category; after the switch, the category name and
		/// the text are joined with " : ". The category is derived from the kind alone, never from
		/// an instance. GetSkillName never selects ClassSpecial, RaceCommon or RaceSpecial.
		/// </summary>
		public static string GetSkillName(SkillKinds sk)
		{
			// These defaults survive when no case matches. For example, RS_Strength has no case
			// here, so the result is CategoryNameUnknown + " : unknuwn".
			string prefixname = "unknuwn";
			SkillCategories sc = SkillCategories.Unknown;
			switch ( sk )
			{
				#region 武器
				// 武器
				case SkillKinds.WpDagger:  // ダガー
				case SkillKinds.WpStaff:  // スタッフ
				case SkillKinds.WpMace:  // メイス
				case SkillKinds.WpClub:  // クラブ
				case SkillKinds.WpGreatClub:  // グレートクラブ
				case SkillKinds.WpShortSword:  // ショートソード
				case SkillKinds.WpLongSword:  // ロングソード
				case SkillKinds.WpGreatSword:  // グレートソード
				case SkillKinds.WpRapier:  // レイピア
				case SkillKinds.WpAxe:  // アックス
				case SkillKinds.WpBattleAxe:  // バトルアックス
				case SkillKinds.WpGreatAxe:  // グレートアックス
				case SkillKinds.WpHammer:  // ハンマー
				case SkillKinds.WpGreatHammer:  // グレートハンマー
				case SkillKinds.WpThrowing:  // スロウィング
				case SkillKinds.WpBow:  // ボウ
				case SkillKinds.WpGreatBow:  // グレートボウ
				case SkillKinds.WpCrossBow:  // クロスボウ
				case SkillKinds.WpGreatCrossBow:  // グレートクロスボウ
				case SkillKinds.WpClaw:  // クロー
				case SkillKinds.WpFang:  // ファング
				case SkillKinds.WpDashOneself:  // 自爆
					// One weapon class covers 22 kinds, so its SName takes the kind to pick the
					// matching text. Armor, shield, cure and status-enhancement lookups below pass
					// the kind for the same reason.
					prefixname = SkillParamWeapon.SName( sk );
					sc = SkillCategories.Weapon;
					break;
				#endregion
				#region 鎧
				// 鎧
				case SkillKinds.AmRobe:  // ローブ
				case SkillKinds.AmCloth:  // クロス
				case SkillKinds.AmLeather:  // レザー
				case SkillKinds.AmChain:  // チェイン
				case SkillKinds.AmScale:  // スケール
				case SkillKinds.AmPlate:  // プレート
					prefixname = SkillParamArmor.SName( sk );
					sc = SkillCategories.Armor;
					break;
				#endregion 鎧
				#region 盾
				// 盾
				case SkillKinds.ShdSmall:  // スモール
				case SkillKinds.ShdLarge:  // ラージシールド
				case SkillKinds.ShdGreat:  // グレートシールド
					prefixname = SkillParamShield.SName( sk );
					sc = SkillCategories.Shield;
					break;
				#endregion
				// CC_MagicResist is handled ahead of the priest block but gets ClassCommon, the
				// same as the other CC kinds further down.
				case SkillKinds.CC_MagicResist:  // マジックレジスト
					prefixname = SkillParamMagicResistance.SName;
					sc = SkillCategories.ClassCommon;
					break;
				#region プリーストの魔法
				// プリーストの魔法
				case SkillKinds.Pmgk_Cure1:  // キュアー1
				case SkillKinds.Pmgk_Cure2:  // キュアー2
				case SkillKinds.Pmgk_Cure3:  // キュアー3
					// Cure1 to Cure3 share a class, and SName receives the kind to tell the three
					// apart.
					prefixname = SkillParamPmgkCure.SName( sk );
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_CureAll1:  // キュアーAll1
				case SkillKinds.Pmgk_CureAll2:  // キュアーAll2
				case SkillKinds.Pmgk_CureAll3:  // キュアーAll3
					prefixname = SkillParamPmgkCureAll.SName( sk );
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemovePoison:  // キュアポイズン
					prefixname = SkillParamPmgkRemovePoison.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveParalysis:  // キュアパラリシス
					prefixname = SkillParamPmgkRemoveParalysis.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveDisease:  // キュアディシーズ
					prefixname = SkillParamPmgkRemoveDisease.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveStone:  // キュアストーン
					prefixname = SkillParamPmgkRemoveStone.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveFear:  // キュアフィアー
					prefixname = SkillParamPmgkRemoveFear.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_Raise:  // レイズ
					prefixname = SkillParamPmgkRaise.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceAttack:  // アタックライズ
					prefixname = SkillParamPmgkEnhanceAttack.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceDefense:  // ディフェンスライズ
					prefixname = SkillParamPmgkEnhanceDefense.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceAttackAll:  // アタックライズA
					prefixname = SkillParamPmgkEnhanceAttackAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceDefenseAll:  // ディフェンスライズA
					prefixname = SkillParamPmgkEnhanceDefenseAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceDamage:  // ダメージライズ
					prefixname = SkillParamPmgkEnhanceDamage.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceDamageReduction:  // ダメージリダクションライズ
					prefixname = SkillParamPmgkEnhanceDamageReduction.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceDamageAll:  // ダメージライズA
					prefixname = SkillParamPmgkEnhanceDamageAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_EnhanceDamageReductionAll:  // ダメージリダクションライズA
					prefixname = SkillParamPmgkEnhanceDamageReductionAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ParalyzeUndead:  // ターンアンデッド
					prefixname = SkillParamPmgkParalyzeUndead.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ParalyzeUndeadAll:  // ターンアンデッドA
					prefixname = SkillParamPmgkParalyzeUndeadAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveCurse:  // リムーブカース
					prefixname = SkillParamPmgkRemoveCurse.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ReturnToDust:  // リターントゥダスト
					prefixname = SkillParamPmgkReturnToDust.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveCurseAll:  // リムーブカースA
					prefixname = SkillParamPmgkRemoveCurseAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemovePoisonAll:  // キュアーポイズンA
					prefixname = SkillParamPmgkRemovePoisonAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveParalysisAll:  // キュアーパラリシスA
					prefixname = SkillParamPmgkRemoveParalysisAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveDiseaseAll:  // キュアーディシーズA
					prefixname = SkillParamPmgkRemoveDiseaseAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveStoneAll:  // キュアーストーンA
					prefixname = SkillParamPmgkRemoveStoneAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveFearAll:  // キュアーフィアーA
					prefixname = SkillParamPmgkRemoveFearAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveBadConditions:  // キュアーバッドコンディション
					prefixname = SkillParamPmgkRemoveBadConditions.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ReturnToDustAll:  // リターントゥダストA
					prefixname = SkillParamPmgkReturnToDustAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_PurifySoul:  // ピュリファイソウル
					prefixname = SkillParamPmgkPurifySoul.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ParalyzeDemon:  // 悪魔封印
					prefixname = SkillParamPmgkParalyzeDemon.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_RemoveBadConditionsAll:  // キュアーバッドコンディションA
					prefixname = SkillParamPmgkRemoveBadConditionsAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_PurifySoulAll:  // ピュリファイソウルA
					prefixname = SkillParamPmgkPurifySoulAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ParalyzeDemonAll:  // 悪魔封印A
					prefixname = SkillParamPmgkParalyzeDemonAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ReturnToHell:  // 地獄送
					prefixname = SkillParamPmgkReturnToHell.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.Pmgk_ReturnToHellAll:  // 地獄送A
					prefixname = SkillParamPmgkReturnToHellAll.SName;
					sc = SkillCategories.ClassPriest;
					break;
				#endregion
				#region ウィザードの魔法
				// ウィザードの魔法
				case SkillKinds.Wmgk_MagicShot:  // マジックショット
					// Trace: Wmgk_MagicShot sets the text from SkillParamWmgkMagicShot.SName and
					// the category ClassWizard. The result is CategoryNameClassWizard, then " : ",
					// then that text.
					prefixname = SkillParamWmgkMagicShot.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_FireShot:  // ファイアーショット
					prefixname = SkillParamWmgkFireShot.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_IceShot:  // アイスショット
					prefixname = SkillParamWmgkIceShot.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_FireBall:  // ファイアーボール
					prefixname = SkillParamWmgkFireBall.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_ColdRay:  // コールドレイ
					prefixname = SkillParamWmgkColdRay.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_ForceMissile:  // フォースミサイル
					prefixname = SkillParamWmgkForceMissile.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_FireStorm:  // ファイアーストーム
					prefixname = SkillParamWmgkFireStorm.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_IceStorm:  // アイスストーム
					prefixname = SkillParamWmgkIceStorm.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_Sleep:  // スリープ
					prefixname = SkillParamWmgkSleep.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_ReflectionOfPhysicalDamage:  // リフレクションオブフィジカルダメージ
					prefixname = SkillParamWmgkReflectionOfPhysicalDamage.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_Fog:  // フォグ
					prefixname = SkillParamWmgkFog.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_DustStrom:  // ダストストーム
					prefixname = SkillParamWmgkDustStrom.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_Mirage:  // ミラージュ
					prefixname = SkillParamWmgkMirage.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_NightScope:  // ナイトスコープ
					prefixname = SkillParamWmgkNightScope.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_NightScopeAll:  // ナイトスコープA
					prefixname = SkillParamWmgkNightScopeAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_MagicGoggle:  // マジックゴーグル
					prefixname = SkillParamWmgkMagicGoggle.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_MagicGoggleAll:  // マジックゴーグルA
					prefixname = SkillParamWmgkMagicGoggleAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_Charm:  // チャーム
					prefixname = SkillParamWmgkCharm.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_CharmAll:  // チャームA
					prefixname = SkillParamWmgkCharmAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_PsychoDominate:  // サイコドミネート
					prefixname = SkillParamWmgkPsychoDominate.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_PsychoDominateAll:  // サイコドミネートA
					prefixname = SkillParamWmgkPsychoDominateAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_Brainwash:  // ブレインウォッシュ
					prefixname = SkillParamWmgkBrainwash.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_BrainwashAll:  // ブレインウオッシュA
					prefixname = SkillParamWmgkBrainwashAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_MutateStone:  // ミュートゥストーン
					prefixname = SkillParamWmgkMutateStone.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_EnchantWeaponFire:  // エンチャントウェポンファイアー
					prefixname = SkillParamWmgkEnchantWeaponFire.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Wmgk_EnchantWeaponCold:  // エンチャントウェポンコールド
					prefixname = SkillParamWmgkEnchantWeaponCold.SName;
					sc = SkillCategories.ClassWizard;
					break;
				// The Nmgk kinds from here on all receive ClassWizard, so their names carry the
				// same prefix as the Wmgk spells.
				case SkillKinds.Nmgk_NecroTouch:  // ネクロタッチ
					prefixname = SkillParamNmgkNecroTouch.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_Fear:  // フィアー
					prefixname = SkillParamNmgkFear.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_Paralyze:  // パラライズ
					prefixname = SkillParamNmgkParalyze.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_ParalyzeAll:  // パラライズA
					prefixname = SkillParamNmgkParalyzeAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_Curse:  // カース
					prefixname = SkillParamNmgkCurse.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_CurseAll:  // カースA
					prefixname = SkillParamNmgkCurseAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_Death:  // デス
					prefixname = SkillParamNmgkDeath.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_DeathAll:  // デスA
					prefixname = SkillParamNmgkDeathAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_ControlUndead:  // コントロールアンデッド
					prefixname = SkillParamNmgkControlUndead.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_ControlUndeadAll:  // コントロールアンデッドA
					prefixname = SkillParamNmgkControlUndeadAll.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_DeadToUndead:  // デッドトゥアンデッド
					prefixname = SkillParamNmgkDeadToUndead.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.Nmgk_MutateLich:  // ミュートゥラリッチ
					prefixname = SkillParamNmgkMutateLich.SName;
					sc = SkillCategories.ClassWizard;
					break;
				#endregion
				#region 共通魔法
				// 共通魔法
				case SkillKinds.COMmgk_EnhanceStrength:  // 筋力強化
				case SkillKinds.COMmgk_EnhanceAgility:  // 敏捷強化
				case SkillKinds.COMmgk_EnhanceDexterity:  // 器用強化
				case SkillKinds.COMmgk_EnhanceVitality:  // 生命強化
				case SkillKinds.COMmgk_EnhanceIntelligence:  // 知性強化
				case SkillKinds.COMmgk_EnhanceSpiritual:  // 精神強化
				case SkillKinds.COMmgk_EnhanceCharisma:  // 魅力強化
				case SkillKinds.COMmgk_EnhanceLuck:  // 幸運強化
					// The shared status-enhancement class receives the kind, so each of the eight
					// gets its own name even though they load through one class.
					prefixname = SkillParamCOMmgkEnhanceStatus.SName( sk );
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_EnhanceStrengthAll:  // 筋力強化A
				case SkillKinds.COMmgk_EnhanceAgilityAll:  // 敏捷強化A
				case SkillKinds.COMmgk_EnhanceDexterityAll:  // 器用強化A
				case SkillKinds.COMmgk_EnhanceVitalityAll:  // 生命強化A
				case SkillKinds.COMmgk_EnhanceIntelligenceAll:  // 知性強化A
				case SkillKinds.COMmgk_EnhanceSpiritualAll:  // 精神強化A
				case SkillKinds.COMmgk_EnhanceCharismaAll:  // 魅力強化A
				case SkillKinds.COMmgk_EnhanceLuckAll:  // 幸運強化A
					prefixname = SkillParamCOMmgkEnhanceStatusAll.SName( sk );
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistFire:  // レジストファイアー
					prefixname = SkillParamCOMmgkResistFire.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistCold:  // レジストコールド
					prefixname = SkillParamCOMmgkResistCold.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistMagic:  // レジストマジック
					prefixname = SkillParamCOMmgkResistMagic.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistFireAll:  // レジストファイアーA
					prefixname = SkillParamCOMmgkResistFireAll.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistColdAll:  // レジストコールドA
					prefixname = SkillParamCOMmgkResistColdAll.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistMagicAll:  // レジストマジックA
					prefixname = SkillParamCOMmgkResistMagicAll.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistNegativeEnergy:  // ネガティブエナジーリジスト
					prefixname = SkillParamCOMmgkResistNegativeEnergy.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.COMmgk_ResistNegativeEnergyAll:  // ネガティブエナジーリジストA
					prefixname = SkillParamCOMmgkResistNegativeEnergyAll.SName;
					sc = SkillCategories.ClassCommon;
					break;
				#endregion
				#region 戦士
				// 戦士
				case SkillKinds.CF_HitPoint:  // ファイター : ヒットポイント
					// Trace: CF_HitPoint gives CategoryNameClassFighter + " : " +
					// SkillParamCFHitPoint.SName.
					prefixname = SkillParamCFHitPoint.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_AttackSwapStr:  // 攻撃を筋力で行う
					prefixname = SkillParamCFAttackSwapStr.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_AntiImpedimentSwapStr:  // 妨害無効化を筋力で行う
					prefixname = SkillParamCFAntiImpedimentSwapStr.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_TwoHandedFighting:  // 両手使い
					prefixname = SkillParamCFTwoHandedFighting.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_TwoWeaponFighting:  // 二刀流
					prefixname = SkillParamCFTwoWeaponFighting.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_ShieldDamageReduction:  // シールドダメージリダクション
					prefixname = SkillParamCFShieldDamageReduction.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_Evasion:  // 回避
					prefixname = SkillParamCFEvasion.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_Parry:  // パリィ
					prefixname = SkillParamCFParry.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_CriticalProbability:  // クリティカル確率
					prefixname = SkillParamCFCriticalProbability.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_CriticalRate:  // クリティカル倍率
					prefixname = SkillParamCFCriticalRate.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_CombinationAttack:  // 連撃
					prefixname = SkillParamCFCombinationAttack.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_CounterAttack:  // 反撃
					prefixname = SkillParamCFCounterAttack.SName;
					sc = SkillCategories.ClassFighter;
					break;
				// These two cases return at once with a fixed string that already contains the
				// category text, so the concatenation after the switch never runs for them.
				case SkillKinds.CF_PowerAttack:  // 強打
					return "戦士 : 強打";
				case SkillKinds.CF_PrecisionAttack:  // 精密な攻撃
					return "戦士 : 精密な攻撃";
				case SkillKinds.CF_Strength:  // ストレングス
					prefixname = SkillParamCFStrength.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_DefenceAction:  // 防御
					prefixname = SkillParamCFDefenceAction.SName;
					sc = SkillCategories.ClassFighter;
					break;
				case SkillKinds.CF_DefenceAntiImpediment:  // 防御妨害無効化
					prefixname = SkillParamCFDefenceAntiImpediment.SName;
					sc = SkillCategories.ClassFighter;
					break;
				#endregion
				#region 盗賊
				// 盗賊
				case SkillKinds.CT_HitPoint:  // シーフ : ヒットポイント
					prefixname = SkillParamCTHitPoint.SName;
					sc = SkillCategories.ClassThief;
					break;
				case SkillKinds.CT_Agility:  // アジリティ
					prefixname = SkillParamCTAgility.SName;
					sc = SkillCategories.ClassThief;
					break;
				case SkillKinds.CT_Dexterity:  // デクスタリティ
					prefixname = SkillParamCTDexterity.SName;
					sc = SkillCategories.ClassThief;
					break;
				case SkillKinds.CT_Release:  // リリース
					prefixname = SkillParamCTRelease.SName;
					sc = SkillCategories.ClassThief;
					break;
				case SkillKinds.CT_Sense:  // センス
					prefixname = SkillParamCTSense.SName;
					sc = SkillCategories.ClassThief;
					break;
				case SkillKinds.CT_Hide:  // ハイド
					prefixname = SkillParamCTHide.SName;
					sc = SkillCategories.ClassThief;
					break;
				case SkillKinds.CT_Escape:  // エスケイプ
					prefixname = SkillParamCTEscape.SName;
					sc = SkillCategories.ClassThief;
					break;
				#endregion
				#region ウイザード
				// ウイザード
				case SkillKinds.CW_HitPoint:  // ウイザード : ヒットポイント
					prefixname = SkillParamCWHitPoint.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.CW_Intelligence:  // インテリジェンス
					prefixname = SkillParamCWIntelligence.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.CW_EnhanceMagicFire:  // ウイザード : エンハンスマジックファイアー
					prefixname = SkillParamCWEnhanceMagicFire.SName;
					sc = SkillCategories.ClassWizard;
					break;
				case SkillKinds.CW_EnhanceMagicCold:  // ウイザード : エンハンスマジックコールド
					prefixname = SkillParamCWEnhanceMagicCold.SName;
					sc = SkillCategories.ClassWizard;
					break;
				#endregion
				#region プリースト
				// プリースト
				case SkillKinds.CP_HitPoint:  // プリースト ヒットポイント
					prefixname = SkillParamCPHitPoint.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.CP_Spiritual:  // スピリチュアル
					prefixname = SkillParamCPSpiritual.SName;
					sc = SkillCategories.ClassPriest;
					break;
				case SkillKinds.CP_EnhanceMagicCure:  // プリースト : エンハンスマジックキュアー
					prefixname = SkillParamCPEnhanceMagicCure.SName;
					sc = SkillCategories.ClassPriest;
					break;
				#endregion プリースト
				#region 種族共通
				// 種族共通
				case SkillKinds.CC_AntiImpediment:  // 敵の妨害メッセージのキャンセル
					// All four CC kinds in this block get ClassCommon, not RaceCommon, even though
					// they sit in the race-common region.
					prefixname = SkillParamCCAntiImpediment.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.CC_Impediment:  // 妨害
					prefixname = SkillParamCCImpediment.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.CC_Forestalling:  // 先制攻撃
					prefixname = SkillParamCCForestalling.SName;
					sc = SkillCategories.ClassCommon;
					break;
				case SkillKinds.CC_DefenceDamageReduction:  // 防御ダメージリダクション
					prefixname = SkillParamCCDefenceDamageReduction.SName;
					sc = SkillCategories.ClassCommon;
					break;
				#endregion 種族共通
				#region 人間
				// 人間
				case SkillKinds.RHum_HitPoint:  // ヒューマン : ヒットポイント
					prefixname = SkillParamRHumHitPoint.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Strength:  // ヒューマン : ストレングス
					prefixname = SkillParamRHumStrength.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Agility:  // ヒューマン : アジリティ
					prefixname = SkillParamRHumAgility.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Dexterity:  // ヒューマン : デクスタリティ
					prefixname = SkillParamRHumDexterity.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Vitality:  // ヒューマン : バイタリティ
					prefixname = SkillParamRHumVitality.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Intelligence:  // ヒューマン : インテリジェンス
					prefixname = SkillParamRHumIntelligence.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Spiritual:  // ヒューマン : スピリチュアル
					prefixname = SkillParamRHumSpiritual.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Charisma:  // ヒューマン : チャリズマ
					prefixname = SkillParamRHumCharisma.SName;
					sc = SkillCategories.RaceHuman;
					break;
				case SkillKinds.RHum_Luck:  // ヒューマン : ラック
					prefixname = SkillParamRHumLuck.SName;
					sc = SkillCategories.RaceHuman;
					break;
				#endregion 人間
				#region エルフ
				// エルフ
				case SkillKinds.RElf_HitPoint:  // エルフ : ヒットポイント
					prefixname = SkillParamRElfHitPoint.SName;
					sc = SkillCategories.RaceElf;
					break;
				case SkillKinds.RElf_Agility:  // エルフ : アジリティ
					prefixname = SkillParamRElfAgility.SName;
					sc = SkillCategories.RaceElf;
					break;
				case SkillKinds.RElf_Intelligence:  // エルフ : インテリジェンス
					prefixname = SkillParamRElfIntelligence.SName;
					sc = SkillCategories.RaceElf;
					break;
				case SkillKinds.RElf_Charisma:  // エルフ : チャリズマ
					prefixname = SkillParamRElfCharisma.SName;
					sc = SkillCategories.RaceElf;
					break;
				case SkillKinds.RElf_DecreaseArmorMagicPenalty:  // エルフ : アーマーマジックペナルティーデクリース
					prefixname = SkillParamRElfDecreaseArmorMagicPenalty.SName;
					sc = SkillCategories.RaceElf;
					break;
				case SkillKinds.RElf_SleepResist:  // エルフ : スリープレジスト
					prefixname = SkillParamRElfSleepResist.SName;
					sc = SkillCategories.RaceElf;
					break;
				case SkillKinds.RElf_NightVision:  // エルフ : ナイトビジョン
					prefixname = SkillParamRElfNightVision.SName;
					sc = SkillCategories.RaceElf;
					break;
				#endregion エルフ
				#region ドワーフ
				// ドワーフ
				case SkillKinds.RDwf_HitPoint:  // ドワーフ : ヒットポイント
					prefixname = SkillParamRDwfHitPoint.SName;
					sc = SkillCategories.RaceDwarf;
					break;
				case SkillKinds.RDwf_Strength:  // ドワーフ : ストレングス
					prefixname = SkillParamRDwfStrength.SName;
					sc = SkillCategories.RaceDwarf;
					break;
				case SkillKinds.RDwf_Dexterity:  // ドワーフ : デクスタリティ
					prefixname = SkillParamRDwfDexterity.SName;
					sc = SkillCategories.RaceDwarf;
					break;
				case SkillKinds.RDwf_Vitality:  // ドワーフ : バイタリティ
					prefixname = SkillParamRDwfVitality.SName;
					sc = SkillCategories.RaceDwarf;
					break;
				#endregion ドワーフ
				#region ミノタウロス
				// ミノタウロス
				case SkillKinds.RMino_HitPoint:  // ミノタウロス: ヒットポイント
					prefixname = SkillParamRMinoHitPoint.SName;
					sc = SkillCategories.RaceMinotaur;
					break;
				case SkillKinds.RMino_Strength:  // ミノタウロス: ストレングス
					prefixname = SkillParamRMinoStrength.SName;
					sc = SkillCategories.RaceMinotaur;
					break;
				case SkillKinds.RMino_Vitality:  // ミノタウロス: バイタリティ
					prefixname = SkillParamRMinoVitality.SName;
					sc = SkillCategories.RaceMinotaur;
					break;
				case SkillKinds.RMino_DamageReduction:  // ミノタウロス: ダメージリダクション
					prefixname = SkillParamRMinoDamageReduction.SName;
					sc = SkillCategories.RaceMinotaur;
					break;
				#endregion ミノタウロス
				#region バーバリアン
				// CB_Berserk is filed under ClassFighter; no category in SkillCategories is
				// dedicated to it.
				case SkillKinds.CB_Berserk: // バーサーク
					prefixname = SkillParamCBBerserk.SName;
					sc = SkillCategories.ClassFighter;
					break;
				#endregion バーバリアン
			}
			// For unmatched kinds this joins CategoryNameUnknown with "unknuwn". Only the two CF
			// literal cases above skip this line.
			return GetSkillCategoryName( sc ) + " : " + prefixname;
		}

		/// <summary>
		/// Mirrors GetSkillName case by case but returns only the details text, with no category
		/// prefix. Kinds without a case return "unknuwn".
		/// </summary>
		public static string GetSkillDetails( SkillKinds sk )
		{
			// Default returned for any kind without a case, including Unknown and the RS kinds.
			string prefixname = "unknuwn";
			switch ( sk )
			{
				#region 武器
				// 武器
				case SkillKinds.WpDagger:  // ダガー
				case SkillKinds.WpStaff:  // スタッフ
				case SkillKinds.WpMace:  // メイス
				case SkillKinds.WpClub:  // クラブ
				case SkillKinds.WpGreatClub:  // グレートクラブ
				case SkillKinds.WpShortSword:  // ショートソード
				case SkillKinds.WpLongSword:  // ロングソード
				case SkillKinds.WpGreatSword:  // グレートソード
				case SkillKinds.WpRapier:  // レイピア
				case SkillKinds.WpAxe:  // アックス
				case SkillKinds.WpBattleAxe:  // バトルアックス
				case SkillKinds.WpGreatAxe:  // グレートアックス
				case SkillKinds.WpHammer:  // ハンマー
				case SkillKinds.WpGreatHammer:  // グレートハンマー
				case SkillKinds.WpThrowing:  // スロウィング
				case SkillKinds.WpBow:  // ボウ
				case SkillKinds.WpGreatBow:  // グレートボウ
				case SkillKinds.WpCrossBow:  // クロスボウ
				case SkillKinds.WpGreatCrossBow:  // グレートクロスボウ
				case SkillKinds.WpClaw:  // クロー
				case SkillKinds.WpFang:  // ファング
				case SkillKinds.WpDashOneself:  // 自爆
					// As in GetSkillName, the weapon class takes the kind, because one class
					// serves all 22 weapon kinds.
					prefixname = SkillParamWeapon.SDetails( sk );
					break;
				#endregion
				#region 鎧
				// 鎧
				case SkillKinds.AmRobe:  // ローブ
				case SkillKinds.AmCloth:  // クロス
				case SkillKinds.AmLeather:  // レザー
				case SkillKinds.AmChain:  // チェイン
				case SkillKinds.AmScale:  // スケール
				case SkillKinds.AmPlate:  // プレート
					prefixname = SkillParamArmor.SDetails( sk );
					break;
				#endregion 鎧
				#region 盾
				// 盾
				case SkillKinds.ShdSmall:  // スモール
				case SkillKinds.ShdLarge:  // ラージシールド
				case SkillKinds.ShdGreat:  // グレートシールド
					prefixname = SkillParamShield.SDetails( sk );
					break;
				#endregion
				case SkillKinds.CC_MagicResist:  // マジックレジスト
					prefixname = SkillParamMagicResistance.SDetails;
					break;
				#region プリーストの魔法
				// プリーストの魔法
				case SkillKinds.Pmgk_Cure1:  // キュアー1
				case SkillKinds.Pmgk_Cure2:  // キュアー2
				case SkillKinds.Pmgk_Cure3:  // キュアー3
					// SDetails is read here without the kind, so Cure1, Cure2 and Cure3 all get
					// the same details text, even though their names differ.
					prefixname = SkillParamPmgkCure.SDetails;
					break;
				case SkillKinds.Pmgk_CureAll1:  // キュアーAll1
				case SkillKinds.Pmgk_CureAll2:  // キュアーAll2
				case SkillKinds.Pmgk_CureAll3:  // キュアーAll3
					// The same holds for CureAll1 to CureAll3: one shared details value, while
					// their names are looked up per kind.
					prefixname = SkillParamPmgkCureAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemovePoison:  // キュアポイズン
					prefixname = SkillParamPmgkRemovePoison.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveParalysis:  // キュアパラリシス
					prefixname = SkillParamPmgkRemoveParalysis.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveDisease:  // キュアディシーズ
					prefixname = SkillParamPmgkRemoveDisease.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveStone:  // キュアストーン
					prefixname = SkillParamPmgkRemoveStone.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveFear:  // キュアフィアー
					prefixname = SkillParamPmgkRemoveFear.SDetails;
					break;
				case SkillKinds.Pmgk_Raise:  // レイズ
					prefixname = SkillParamPmgkRaise.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceAttack:  // アタックライズ
					prefixname = SkillParamPmgkEnhanceAttack.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceDefense:  // ディフェンスライズ
					prefixname = SkillParamPmgkEnhanceDefense.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceAttackAll:  // アタックライズA
					prefixname = SkillParamPmgkEnhanceAttackAll.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceDefenseAll:  // ディフェンスライズA
					prefixname = SkillParamPmgkEnhanceDefenseAll.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceDamage:  // ダメージライズ
					prefixname = SkillParamPmgkEnhanceDamage.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceDamageReduction:  // ダメージリダクションライズ
					prefixname = SkillParamPmgkEnhanceDamageReduction.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceDamageAll:  // ダメージライズA
					prefixname = SkillParamPmgkEnhanceDamageAll.SDetails;
					break;
				case SkillKinds.Pmgk_EnhanceDamageReductionAll:  // ダメージリダクションライズA
					prefixname = SkillParamPmgkEnhanceDamageReductionAll.SDetails;
					break;
				case SkillKinds.Pmgk_ParalyzeUndead:  // ターンアンデッド
					prefixname = SkillParamPmgkParalyzeUndead.SDetails;
					break;
				case SkillKinds.Pmgk_ParalyzeUndeadAll:  // ターンアンデッドA
					prefixname = SkillParamPmgkParalyzeUndeadAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveCurse:  // リムーブカース
					prefixname = SkillParamPmgkRemoveCurse.SDetails;
					break;
				case SkillKinds.Pmgk_ReturnToDust:  // リターントゥダスト
					prefixname = SkillParamPmgkReturnToDust.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveCurseAll:  // リムーブカースA
					prefixname = SkillParamPmgkRemoveCurseAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemovePoisonAll:  // キュアーポイズンA
					prefixname = SkillParamPmgkRemovePoisonAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveParalysisAll:  // キュアーパラリシスA
					prefixname = SkillParamPmgkRemoveParalysisAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveDiseaseAll:  // キュアーディシーズA
					prefixname = SkillParamPmgkRemoveDiseaseAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveStoneAll:  // キュアーストーンA
					prefixname = SkillParamPmgkRemoveStoneAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveFearAll:  // キュアーフィアーA
					prefixname = SkillParamPmgkRemoveFearAll.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveBadConditions:  // キュアーバッドコンディション
					prefixname = SkillParamPmgkRemoveBadConditions.SDetails;
					break;
				case SkillKinds.Pmgk_ReturnToDustAll:  // リターントゥダストA
					prefixname = SkillParamPmgkReturnToDustAll.SDetails;
					break;
				case SkillKinds.Pmgk_PurifySoul:  // ピュリファイソウル
					prefixname = SkillParamPmgkPurifySoul.SDetails;
					break;
				case SkillKinds.Pmgk_ParalyzeDemon:  // 悪魔封印
					prefixname = SkillParamPmgkParalyzeDemon.SDetails;
					break;
				case SkillKinds.Pmgk_RemoveBadConditionsAll:  // キュアーバッドコンディションA
					prefixname = SkillParamPmgkRemoveBadConditionsAll.SDetails;
					break;
				case SkillKinds.Pmgk_PurifySoulAll:  // ピュリファイソウルA
					prefixname = SkillParamPmgkPurifySoulAll.SDetails;
					break;
				case SkillKinds.Pmgk_ParalyzeDemonAll:  // 悪魔封印A
					prefixname = SkillParamPmgkParalyzeDemonAll.SDetails;
					break;
				case SkillKinds.Pmgk_ReturnToHell:  // 地獄送
					prefixname = SkillParamPmgkReturnToHell.SDetails;
					break;
				case SkillKinds.Pmgk_ReturnToHellAll:  // 地獄送A
					prefixname = SkillParamPmgkReturnToHellAll.SDetails;
					break;
				#endregion
				#region ウィザードの魔法
				// ウィザードの魔法
				case SkillKinds.Wmgk_MagicShot:  // マジックショット
					prefixname = SkillParamWmgkMagicShot.SDetails;
					break;
				case SkillKinds.Wmgk_FireShot:  // ファイアーショット
					prefixname = SkillParamWmgkFireShot.SDetails;
					break;
				case SkillKinds.Wmgk_IceShot:  // アイスショット
					prefixname = SkillParamWmgkIceShot.SDetails;
					break;
				case SkillKinds.Wmgk_FireBall:  // ファイアーボール
					prefixname = SkillParamWmgkFireBall.SDetails;
					break;
				case SkillKinds.Wmgk_ColdRay:  // コールドレイ
					prefixname = SkillParamWmgkColdRay.SDetails;
					break;
				case SkillKinds.Wmgk_ForceMissile:  // フォースミサイル
					prefixname = SkillParamWmgkForceMissile.SDetails;
					break;
				case SkillKinds.Wmgk_FireStorm:  // ファイアーストーム
					prefixname = SkillParamWmgkFireStorm.SDetails;
					break;
				case SkillKinds.Wmgk_IceStorm:  // アイスストーム
					prefixname = SkillParamWmgkIceStorm.SDetails;
					break;
				case SkillKinds.Wmgk_Sleep:  // スリープ
					prefixname = SkillParamWmgkSleep.SDetails;
					break;
				case SkillKinds.Wmgk_ReflectionOfPhysicalDamage:  // リフレクションオブフィジカルダメージ
					prefixname = SkillParamWmgkReflectionOfPhysicalDamage.SDetails;
					break;
				case SkillKinds.Wmgk_Fog:  // フォグ
					prefixname = SkillParamWmgkFog.SDetails;
					break;
				case SkillKinds.Wmgk_DustStrom:  // ダストストーム
					prefixname = SkillParamWmgkDustStrom.SDetails;
					break;
				case SkillKinds.Wmgk_Mirage:  // ミラージュ
					prefixname = SkillParamWmgkMirage.SDetails;
					break;
				case SkillKinds.Wmgk_NightScope:  // ナイトスコープ
					prefixname = SkillParamWmgkNightScope.SDetails;
					break;
				case SkillKinds.Wmgk_NightScopeAll:  // ナイトスコープA
					prefixname = SkillParamWmgkNightScopeAll.SDetails;
					break;
				case SkillKinds.Wmgk_MagicGoggle:  // マジックゴーグル
					prefixname = SkillParamWmgkMagicGoggle.SDetails;
					break;
				case SkillKinds.Wmgk_MagicGoggleAll:  // マジックゴーグルA
					prefixname = SkillParamWmgkMagicGoggleAll.SDetails;
					break;
				case SkillKinds.Wmgk_Charm:  // チャーム
					prefixname = SkillParamWmgkCharm.SDetails;
					break;
				case SkillKinds.Wmgk_CharmAll:  // チャームA
					prefixname = SkillParamWmgkCharmAll.SDetails;
					break;
				case SkillKinds.Wmgk_PsychoDominate:  // サイコドミネート
					prefixname = SkillParamWmgkPsychoDominate.SDetails;
					break;
				case SkillKinds.Wmgk_PsychoDominateAll:  // サイコドミネートA
					prefixname = SkillParamWmgkPsychoDominateAll.SDetails;
					break;
				case SkillKinds.Wmgk_Brainwash:  // ブレインウォッシュ
					prefixname = SkillParamWmgkBrainwash.SDetails;
					break;
				case SkillKinds.Wmgk_BrainwashAll:  // ブレインウオッシュA
					prefixname = SkillParamWmgkBrainwashAll.SDetails;
					break;
				case SkillKinds.Wmgk_MutateStone:  // ミュートゥストーン
					prefixname = SkillParamWmgkMutateStone.SDetails;
					break;
				case SkillKinds.Wmgk_EnchantWeaponFire:  // エンチャントウェポンファイアー
					prefixname = SkillParamWmgkEnchantWeaponFire.SDetails;
					break;
				case SkillKinds.Wmgk_EnchantWeaponCold:  // エンチャントウェポンコールド
					prefixname = SkillParamWmgkEnchantWeaponCold.SDetails;
					break;
				case SkillKinds.Nmgk_NecroTouch:  // ネクロタッチ
					prefixname = SkillParamNmgkNecroTouch.SDetails;
					break;
				case SkillKinds.Nmgk_Fear:  // フィアー
					prefixname = SkillParamNmgkFear.SDetails;
					break;
				case SkillKinds.Nmgk_Paralyze:  // パラライズ
					prefixname = SkillParamNmgkParalyze.SDetails;
					break;
				case SkillKinds.Nmgk_ParalyzeAll:  // パラライズA
					prefixname = SkillParamNmgkParalyzeAll.SDetails;
					break;
				case SkillKinds.Nmgk_Curse:  // カース
					prefixname = SkillParamNmgkCurse.SDetails;
					break;
				case SkillKinds.Nmgk_CurseAll:  // カースA
					prefixname = SkillParamNmgkCurseAll.SDetails;
					break;
				case SkillKinds.Nmgk_Death:  // デス
					prefixname = SkillParamNmgkDeath.SDetails;
					break;
				case SkillKinds.Nmgk_DeathAll:  // デスA
					prefixname = SkillParamNmgkDeathAll.SDetails;
					break;
				case SkillKinds.Nmgk_ControlUndead:  // コントロールアンデッド
					prefixname = SkillParamNmgkControlUndead.SDetails;
					break;
				case SkillKinds.Nmgk_ControlUndeadAll:  // コントロールアンデッドA
					prefixname = SkillParamNmgkControlUndeadAll.SDetails;
					break;
				case SkillKinds.Nmgk_DeadToUndead:  // デッドトゥアンデッド
					prefixname = SkillParamNmgkDeadToUndead.SDetails;
					break;
				case SkillKinds.Nmgk_MutateLich:  // ミュートゥラリッチ
					prefixname = SkillParamNmgkMutateLich.SDetails;
					break;
				#endregion
				#region 共通魔法
				// 共通魔法
				case SkillKinds.COMmgk_EnhanceStrength:  // 筋力強化
				case SkillKinds.COMmgk_EnhanceAgility:  // 敏捷強化
				case SkillKinds.COMmgk_EnhanceDexterity:  // 器用強化
				case SkillKinds.COMmgk_EnhanceVitality:  // 生命強化
				case SkillKinds.COMmgk_EnhanceIntelligence:  // 知性強化
				case SkillKinds.COMmgk_EnhanceSpiritual:  // 精神強化
				case SkillKinds.COMmgk_EnhanceCharisma:  // 魅力強化
				case SkillKinds.COMmgk_EnhanceLuck:  // 幸運強化
					// Unlike the cure spells, the status-enhancement details lookup takes the
					// kind, so each of the eight gets its own text.
					prefixname = SkillParamCOMmgkEnhanceStatus.SDetails( sk );
					break;
				case SkillKinds.COMmgk_EnhanceStrengthAll:  // 筋力強化A
				case SkillKinds.COMmgk_EnhanceAgilityAll:  // 敏捷強化A
				case SkillKinds.COMmgk_EnhanceDexterityAll:  // 器用強化A
				case SkillKinds.COMmgk_EnhanceVitalityAll:  // 生命強化A
				case SkillKinds.COMmgk_EnhanceIntelligenceAll:  // 知性強化A
				case SkillKinds.COMmgk_EnhanceSpiritualAll:  // 精神強化A
				case SkillKinds.COMmgk_EnhanceCharismaAll:  // 魅力強化A
				case SkillKinds.COMmgk_EnhanceLuckAll:  // 幸運強化A
					prefixname = SkillParamCOMmgkEnhanceStatusAll.SDetails( sk );
					break;
				case SkillKinds.COMmgk_ResistFire:  // レジストファイアー
					prefixname = SkillParamCOMmgkResistFire.SDetails;
					break;
				case SkillKinds.COMmgk_ResistCold:  // レジストコールド
					prefixname = SkillParamCOMmgkResistCold.SDetails;
					break;
				case SkillKinds.COMmgk_ResistMagic:  // レジストマジック
					prefixname = SkillParamCOMmgkResistMagic.SDetails;
					break;
				case SkillKinds.COMmgk_ResistFireAll:  // レジストファイアーA
					prefixname = SkillParamCOMmgkResistFireAll.SDetails;
					break;
				case SkillKinds.COMmgk_ResistColdAll:  // レジストコールドA
					prefixname = SkillParamCOMmgkResistColdAll.SDetails;
					break;
				case SkillKinds.COMmgk_ResistMagicAll:  // レジストマジックA
					prefixname = SkillParamCOMmgkResistMagicAll.SDetails;
					break;
				case SkillKinds.COMmgk_ResistNegativeEnergy:  // ネガティブエナジーリジスト
					prefixname = SkillParamCOMmgkResistNegativeEnergy.SDetails;
					break;
				case SkillKinds.COMmgk_ResistNegativeEnergyAll:  // ネガティブエナジーリジストA
					prefixname = SkillParamCOMmgkResistNegativeEnergyAll.SDetails;
					break;
				#endregion
				#region 戦士
				// 戦士
				case SkillKinds.CF_HitPoint:  // ファイター : ヒットポイント
					prefixname = SkillParamCFHitPoint.SDetails;
					break;
				case SkillKinds.CF_AttackSwapStr:  // 攻撃を筋力で行う
					prefixname = SkillParamCFAttackSwapStr.SDetails;
					break;
				case SkillKinds.CF_AntiImpedimentSwapStr:  // 妨害無効化を筋力で行う
					prefixname = SkillParamCFAntiImpedimentSwapStr.SDetails;
					break;
				case SkillKinds.CF_TwoHandedFighting:  // 両手使い
					prefixname = SkillParamCFTwoHandedFighting.SDetails;
					break;
				case SkillKinds.CF_TwoWeaponFighting:  // 二刀流
					prefixname = SkillParamCFTwoWeaponFighting.SDetails;
					break;
				case SkillKinds.CF_ShieldDamageReduction:  // シールドダメージリダクション
					prefixname = SkillParamCFShieldDamageReduction.SDetails;
					break;
				case SkillKinds.CF_Evasion:  // 回避
					prefixname = SkillParamCFEvasion.SDetails;
					break;
				case SkillKinds.CF_Parry:  // パリィ
					prefixname = SkillParamCFParry.SDetails;
					break;
				case SkillKinds.CF_CriticalProbability:  // クリティカル確率
					prefixname = SkillParamCFCriticalProbability.SDetails;
					break;
				case SkillKinds.CF_CriticalRate:  // クリティカル倍率
					prefixname = SkillParamCFCriticalRate.SDetails;
					break;
				case SkillKinds.CF_CombinationAttack:  // 連撃
					prefixname = SkillParamCFCombinationAttack.SDetails;
					break;
				case SkillKinds.CF_CounterAttack:  // 反撃
					prefixname = SkillParamCFCounterAttack.SDetails;
					break;
				case SkillKinds.CF_PowerAttack:  // 強打
					// These two return the same literal strings as in GetSkillName, so for them
					// the name and the details are identical.
					return "戦士 : 強打";
				case SkillKinds.CF_PrecisionAttack:  // 精密な攻撃
					return "戦士 : 精密な攻撃";
				case SkillKinds.CF_Strength:  // ストレングス
					prefixname = SkillParamCFStrength.SDetails;
					break;
				case SkillKinds.CF_DefenceAction:  // 防御
					prefixname = SkillParamCFDefenceAction.SDetails;
					break;
				case SkillKinds.CF_DefenceAntiImpediment:  // 防御妨害無効化
					prefixname = SkillParamCFDefenceAntiImpediment.SDetails;
					break;
				#endregion
				#region 盗賊
				// 盗賊
				case SkillKinds.CT_HitPoint:  // シーフ : ヒットポイント
					prefixname = SkillParamCTHitPoint.SDetails;
					break;
				case SkillKinds.CT_Agility:  // アジリティ
					prefixname = SkillParamCTAgility.SDetails;
					break;
				case SkillKinds.CT_Dexterity:  // デクスタリティ
					prefixname = SkillParamCTDexterity.SDetails;
					break;
				case SkillKinds.CT_Release:  // リリース
					prefixname = SkillParamCTRelease.SDetails;
					break;
				case SkillKinds.CT_Sense:  // センス
					prefixname = SkillParamCTSense.SDetails;
					break;
				case SkillKinds.CT_Hide:  // ハイド
					prefixname = SkillParamCTHide.SDetails;
					break;
				case SkillKinds.CT_Escape:  // エスケイプ
					prefixname = SkillParamCTEscape.SDetails;
					break;
				#endregion
				#region ウイザード
				// ウイザード
				case SkillKinds.CW_HitPoint:  // ウイザード : ヒットポイント
					prefixname = SkillParamCWHitPoint.SDetails;
					break;
				case SkillKinds.CW_Intelligence:  // インテリジェンス
					prefixname = SkillParamCWIntelligence.SDetails;
					break;
				case SkillKinds.CW_EnhanceMagicFire:  // ウイザード : エンハンスマジックファイアー
					prefixname = SkillParamCWEnhanceMagicFire.SDetails;
					break;
				case SkillKinds.CW_EnhanceMagicCold:  // ウイザード : エンハンスマジックコールド
					prefixname = SkillParamCWEnhanceMagicCold.SDetails;
					break;
				#endregion
				#region プリースト
				// プリースト
				case SkillKinds.CP_HitPoint:  // プリースト ヒットポイント
					prefixname = SkillParamCPHitPoint.SDetails;
					break;
				case SkillKinds.CP_Spiritual:  // スピリチュアル
					prefixname = SkillParamCPSpiritual.SDetails;
					break;
				case SkillKinds.CP_EnhanceMagicCure:  // プリースト : エンハンスマジックキュアー
					prefixname = SkillParamCPEnhanceMagicCure.SDetails;
					break;
				#endregion プリースト
				#region 種族共通
				// 種族共通
				case SkillKinds.CC_AntiImpediment:  // 敵の妨害メッセージのキャンセル
					prefixname = SkillParamCCAntiImpediment.SDetails;
					break;
				case SkillKinds.CC_Impediment:  // 妨害
					prefixname = SkillParamCCImpediment.SDetails;
					break;
				case SkillKinds.CC_Forestalling:  // 先制攻撃
					prefixname = SkillParamCCForestalling.SDetails;
					break;
				case SkillKinds.CC_DefenceDamageReduction:  // 防御ダメージリダクション
					prefixname = SkillParamCCDefenceDamageReduction.SDetails;
					break;
				#endregion 種族共通
				#region 人間
				// 人間
				case SkillKinds.RHum_HitPoint:  // ヒューマン : ヒットポイント
					prefixname = SkillParamRHumHitPoint.SDetails;
					break;
				case SkillKinds.RHum_Strength:  // ヒューマン : ストレングス
					prefixname = SkillParamRHumStrength.SDetails;
					break;
				case SkillKinds.RHum_Agility:  // ヒューマン : アジリティ
					prefixname = SkillParamRHumAgility.SDetails;
					break;
				case SkillKinds.RHum_Dexterity:  // ヒューマン : デクスタリティ
					prefixname = SkillParamRHumDexterity.SDetails;
					break;
				case SkillKinds.RHum_Vitality:  // ヒューマン : バイタリティ
					prefixname = SkillParamRHumVitality.SDetails;
					break;
				case SkillKinds.RHum_Intelligence:  // ヒューマン : インテリジェンス
					prefixname = SkillParamRHumIntelligence.SDetails;
					break;
				case SkillKinds.RHum_Spiritual:  // ヒューマン : スピリチュアル
					prefixname = SkillParamRHumSpiritual.SDetails;
					break;
				case SkillKinds.RHum_Charisma:  // ヒューマン : チャリズマ
					prefixname = SkillParamRHumCharisma.SDetails;
					break;
				case SkillKinds.RHum_Luck:  // ヒューマン : ラック
					prefixname = SkillParamRHumLuck.SDetails;
					break;
				#endregion 人間
				#region エルフ
				// エルフ
				case SkillKinds.RElf_HitPoint:  // エルフ : ヒットポイント
					prefixname = SkillParamRElfHitPoint.SDetails;
					break;
				case SkillKinds.RElf_Agility:  // エルフ : アジリティ
					prefixname = SkillParamRElfAgility.SDetails;
					break;
				case SkillKinds.RElf_Intelligence:  // エルフ : インテリジェンス
					prefixname = SkillParamRElfIntelligence.SDetails;
					break;
				case SkillKinds.RElf_Charisma:  // エルフ : チャリズマ
					prefixname = SkillParamRElfCharisma.SDetails;
					break;
				case SkillKinds.RElf_DecreaseArmorMagicPenalty:  // エルフ : アーマーマジックペナルティーデクリース
					prefixname = SkillParamRElfDecreaseArmorMagicPenalty.SDetails;
					break;
				case SkillKinds.RElf_SleepResist:  // エルフ : スリープレジスト
					prefixname = SkillParamRElfSleepResist.SDetails;
					break;
				case SkillKinds.RElf_NightVision:  // エルフ : ナイトビジョン
					prefixname = SkillParamRElfNightVision.SDetails;
					break;
				#endregion エルフ
				#region ドワーフ
				// ドワーフ
				case SkillKinds.RDwf_HitPoint:  // ドワーフ : ヒットポイント
					prefixname = SkillParamRDwfHitPoint.SDetails;
					break;
				case SkillKinds.RDwf_Strength:  // ドワーフ : ストレングス
					prefixname = SkillParamRDwfStrength.SDetails;
					break;
				case SkillKinds.RDwf_Dexterity:  // ドワーフ : デクスタリティ
					prefixname = SkillParamRDwfDexterity.SDetails;
					break;
				case SkillKinds.RDwf_Vitality:  // ドワーフ : バイタリティ
					prefixname = SkillParamRDwfVitality.SDetails;
					break;
				#endregion ドワーフ
				#region ミノタウロス
				// ミノタウロス
				case SkillKinds.RMino_HitPoint:  // ミノタウロス: ヒットポイント
					prefixname = SkillParamRMinoHitPoint.SDetails;
					break;
				case SkillKinds.RMino_Strength:  // ミノタウロス: ストレングス
					prefixname = SkillParamRMinoStrength.SDetails;
					break;
				case SkillKinds.RMino_Vitality:  // ミノタウロス: バイタリティ
					prefixname = SkillParamRMinoVitality.SDetails;
					break;
				case SkillKinds.RMino_DamageReduction:  // ミノタウロス: ダメージリダクション
					prefixname = SkillParamRMinoDamageReduction.SDetails;
					break;
				#endregion ミノタウロス
				#region バーバリアン
				case SkillKinds.CB_Berserk: // バーサーク
					prefixname = SkillParamCBBerserk.SDetails;
					break;
				#endregion バーバリアン
			}
			// When a subclass returns an empty string, that empty string is returned here
			// unchanged; only an unmatched kind yields "unknuwn".
			return prefixname;
		}
	}
	#endregion
}
