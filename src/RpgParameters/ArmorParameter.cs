/*
 * Models one piece of armor as a kind, a quality and up to two attached annex effects, plus the
 * combat values derived from them. Armors are normally built through the CreateArmor overloads.
 * These set kind, quality and annexes, fill base values with SetDefaultParam, build the display
 * name with MakeName, then add annex bonuses with SetSpecAnnex. The level-driven overloads pick
 * annexes by rank from the static AnnexLevelList, so CreateAnnexLevelList must run before them.
 * Price and UnderLevel are recomputed from quality and annex ranks on every read. Write stores
 * only kind, quality and the annex list, and both ReadCreateArmor and Clone rebuild through
 * CreateArmor, so derived values come back from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace RpgParameters {
    // 防具
    public class ArmorParameter : ItemParameter {
        // 防具の付加
        public enum ArmorAnnexTypes {
            /// <summary>
            /// Members are written to the stream as their int values and looked up by rank in
            /// Annex2Rank. Reordering or inserting members changes what saved data reads back as.
            /// CreateAnnexLevelList and its bucket loop run from Nothing to EnhanceStatusLuck1, so
            /// a member added after EnhanceStatusLuck1 is skipped unless those loop bounds move
            /// too.
            /// </summary>
            Nothing = 0,
            Antique1,
            Antique2,
            Antique3,
            Artistic1,
            Artistic2,
            Artistic3,
            ResistFear,
            ResistPoison,
            ResistDisease,
            ResistTiredness,
            ResistCurse,
            ResistParalysis,
            ResistStone,
            ResistBlindness,
            ResistNegativeEnergy,
            ResistFire1,
            ResistFire2,
            ResistFire3,
            ResistCold1,
            ResistCold2,
            ResistCold3,
            ResistMagic1,
            ResistMagic2,
            ResistMagic3,
            EnhanceDefense1,
            EnhanceDefense2,
            EnhanceDefense3,
            EnhanceDamageReduction1,
            EnhanceDamageReduction2,
            EnhanceDamageReduction3,
            EnhanceStatusStrength1,
            EnhanceStatusAgility1,
            EnhanceStatusDexterity1,
            EnhanceStatusVitality1,
            EnhanceStatusIntelligence1,
            EnhanceStatusSpiritual1,
            EnhanceStatusCharisma1,
            EnhanceStatusLuck1,
        } // end of enum ArmorAnnexTypes
        // 防具の種別
        public enum ArmorKinds {
            /// <summary>
            /// The int values are persisted by Write and used by the random CreateArmor overload,
            /// which picks rnd.Next(5) + 1, i.e. indices 1 to 5 (Robe through PlateArmor), so
            /// ClothArmor at index 0 is never chosen there.
            /// </summary>
            ClothArmor,
            Robe,
            LeatherArmor,
            ChainMail,
            ScaleArmor,
            PlateArmor,
        }; // end of armor_type
        // 防具の質の種別
        public enum QualityTypes {
            /// <summary>
            /// The level-driven CreateArmor casts an int from 0 to 3 straight to this type, so the
            /// order Cheap, Normal, Quality, HighQuality must stay aligned with those numbers and
            /// with Quality2Rank.
            /// </summary>
            Cheap,
            Normal,
            Quality,
            HighQuality,
        }; // end of quality_type

        // 付加のレベルごとのリスト
        public static List<List<ArmorAnnexTypes>> AnnexLevelList;
        // 防具の種別
        protected ArmorKinds armor_kind;
        // 基本防御
        protected int armor_defense = 10;
        // ダメージリダクション
        protected int damage_reduction = 1;
        // 敏捷性修正閾値
        protected int agl_limit = 120;
        // 敏捷性修正補正値
        protected int agl_penalty_rate = 20;
        // 器用さ修正閾値
        protected int dex_limit = 120;
        // 器用さ修正補正値
        protected int dex_penalty_rate = 20;
        // 回避値修正閾値
        protected int eva_limit = 120;
        // 回避値修正補正値
        protected int eva_penalty_rate = 20;
        // 魔法使用時ペナルティ
        protected int use_magic_penalty = 0;
        // 質
        protected QualityTypes quality_type = QualityTypes.Normal;
        // 付加リスト
        protected List<ArmorAnnexTypes> annex_lst;
        // 将来の拡張のために必要な数値
        protected int wp_weight = 100;

        // コンストラクタ
        public ArmorParameter() {
        } // end of ArmorParameter

        // アイテムの種別
        public override ItemTypes ItemType {
            get {
                return ItemTypes.Equipable;
            } // end of get
        } // end of ItemType

        // アイテムの大分類
        public override ItemKinds ItemKind {
            get {
                return ItemKinds.Armor;
            } // end of get
        } // end of ItemKind

        // 必要な副官レベル
        public override int UnderLevel {
            // Sums the quality rank and every annex rank, then adds one. Example: HighQuality (3)
            // with Antique3 (5) and EnhanceDamageReduction1 (2) gives 3 + 5 + 2 + 1 = 11.
            get {
                // 基本の副官レベル(質に依存する)
                int und_lvl = Quality2Rank(Quality);
                // 付加の値の計算
                int annex_und_lvl = 0;
                // A null AnnexList, as left by CreateArmor when both annexes are Nothing, just
                // contributes no annex ranks.
                if (AnnexList != null) {
                    foreach (ArmorAnnexTypes annex in AnnexList) {
                        annex_und_lvl += Annex2Rank(annex);
                    }
                }
                // The +1 makes the lowest result 1: a Cheap armor with no annexes has rank 0 + 0
                // and returns 1.
                return und_lvl + annex_und_lvl + 1;
            } // end of get
        } // end of UnderLevel

        // 値段 
        public override int Price {
            get {
                // Nothing is cached; each read recomputes through GetExpensive, so changes to
                // kind, quality or annexes show up at once.
                return GetExpensive();
            } // end of get
        } // end of Price

        // 防具の種別
        public ArmorKinds ArmorKind {
            get {
                return armor_kind;
            } // end of get
            set {
                // Changing the kind here does not rerun SetDefaultParam or MakeName, so defense,
                // penalties and ItemName keep the values of the old kind.
                armor_kind = value;
            } // end of set
        } // end of ArmorKind

        // 基本防御
        public int ArmorDefense {
            get {
                return armor_defense;
            } // end of get
            set {
                armor_defense = value;
            } // end of set
        } // end of ArmorDefense

        // ダメージリダクション
        public int DamageReduction {
            get {
                return damage_reduction;
            } // end of get
            set {
                damage_reduction = value;
            } // end of set
        } // end of DamageReduction

        // 敏捷性修正閾値
        public int AglLimit {
            get {
                return agl_limit;
            } // end of get
            set {
                agl_limit = value;
            } // end of set
        } // end of AglLimit

        // 敏捷性修正補正値
        public int AglPenaltyRate {
            get {
                return agl_penalty_rate;
            } // end of get
            set {
                agl_penalty_rate = value;
            } // end of set
        } // end of AglPenaltyRate

        // 器用さ修正閾値
        public int DexLimit {
            get {
                return dex_limit;
            } // end of get
            set {
                dex_limit = value;
            } // end of set
        } // end of DexLimit

        // 器用さ修正補正値
        public int DexPenaltyRate {
            get {
                return dex_penalty_rate;
            } // end of get
            set {
                dex_penalty_rate = value;
            } // end of set
        } // end of DexPenaltyRate

        // 回避値修正閾値
        public int EvasionLimit {
            get {
                return eva_limit;
            } // end of get
            set {
                eva_limit = value;
            } // end of set
        } // end of EvasionLimit

        // 回避値修正補正値
        public int EvasionPenaltyRate {
            get {
                return eva_penalty_rate;
            } // end of get
            set {
                eva_penalty_rate = value;
            } // end of set
        } // end of EvasionPenaltyRate

        // 魔法使用時ペナルティ
        public int UseMagicPenalty {
            get {
                return use_magic_penalty;
            } // end of get
            set {
                use_magic_penalty = value;
            } // end of set
        } // end of UseMagicPenalty

        // 質
        public QualityTypes Quality {
            get {
                return quality_type;
            } // end of get
            set {
                // Like ArmorKind, setting quality later leaves ArmorDefense and ItemName as they
                // were; Price and UnderLevel do follow it because they are computed on read.
                quality_type = value;
            } // end of set
        } // end of Quality

        // 付加のリスト
        public List<ArmorAnnexTypes> AnnexList {
            get {
                return annex_lst;
            } // end of get
            set {
                // The list is stored by reference, so later edits by the caller change this armor.
                // Assigning a list does not apply SetSpecAnnex bonuses or rebuild the name.
                annex_lst = value;
            } // end of set
        } // end of AnnexList

        // 値段 
        public virtual int GetExpensive() {
            // 値段は基本値db_price * （質＋１）＋（付加の値段の２乗 / ２）＊１０００
            int base_price = ArmorKinds2Expensive(ArmorKind);
            // Price = base price × (quality rank + 1) + Σ(rank² / 2) × 1000. Example: ChainMail
            // (500), Quality (rank 2), ResistFire2 (rank 3) and EnhanceDefense1 (rank 1) give 500
            // × 3 + (4 + 0) × 1000 = 5500.
            int qrank = Quality2Rank(Quality);
            int sum_annex_price = 0;
            if (AnnexList != null) {
                foreach (ArmorAnnexTypes annex in AnnexList) {
                    int annex_rank = Annex2Rank(annex);
                    // 付加のランクが高いほど高額(ランク*ランク/2
                    annex_rank *= annex_rank;
                    annex_rank /= 2;
                    sum_annex_price += annex_rank;
                } // end of foreach
            } // end of if
            // 質は+1する
            qrank++;

            // 計算
            base_price *= qrank;
            // Annex value dominates: one rank-3 annex (4000) already outweighs a HighQuality
            // PlateArmor body (2000 × 4 = 8000) at rank 4 and above.
            sum_annex_price *= 1000;
            int expensive = base_price + sum_annex_price;

            return expensive;
        } // end of GetExpensive

        // 防具の詳細を表示
        public virtual string Details() {
            string details = "";

            return details;
        } // end of Details

        // 入出力
        // 出力
        public override void Write(BinaryWriter w) {
            // 基本
            base.Write(w);
            // バージョン
            int ver = 1;
            // The version int goes after the base item data. ReadCreateArmor starts reading at
            // this field and rejects anything other than 1.
            w.Write(ver);
            // 種別
            w.Write((int)armor_kind);
            // 質
            w.Write((int)quality_type);
            // 付加リストの要素数
            if (annex_lst == null) {
                // With no list, a count of 0 ends the record. ReadCreateArmor then reads no
                // entries and builds an armor without annexes.
                w.Write(0);
                return;
            }
            // 普通は２つ
            w.Write(annex_lst.Count);
            // 要素
            foreach (ArmorAnnexTypes annex in annex_lst) {
                // Every entry is written, but ReadCreateArmor keeps only the first two.
                w.Write((int)annex);
            } // end of foreach

        } // end of Write
        // 入力して防具を作る
        public static ArmorParameter ReadCreateArmor(BinaryReader r) {
            // バージョン
            int ver = r.ReadInt32();
            // Any other version throws before more fields are read, leaving the reader positioned
            // just after the version int.
            if (ver != 1) {
                throw new Exception("バージョンの不一致 ArmorParameter");
            } // end of if
            // 種別
            int kind_index = r.ReadInt32();
            // An out-of-range int still casts to an ArmorKinds value. Such a value falls through
            // to the default branches, giving an empty kind name, base price 0 and untouched
            // default stats.
            ArmorKinds ak = (ArmorKinds)kind_index;
            // 質
            int quality_index = r.ReadInt32();
            QualityTypes qt = (QualityTypes)quality_index;
            // 付加の要素数
            int count = r.ReadInt32();
            // Both start as Nothing, so a stored count of 0 or 1 leaves the missing slot empty.
            // CreateArmor then builds a list of the right length from them.
            ArmorAnnexTypes ann1 = ArmorAnnexTypes.Nothing;
            ArmorAnnexTypes ann2 = ArmorAnnexTypes.Nothing;
            // The loop reads all count entries even past the second, so the reader ends at the end
            // of this record; only indices 0 and 1 are kept.
            for (int i = 0; i < count; i++) {
                int an = r.ReadInt32();
                if (i == 0) {
                    ann1 = (ArmorAnnexTypes)an;
                } else if (i == 1) {
                    ann2 = (ArmorAnnexTypes)an;
                } // end of if-else
            } // end of for

            // 防具を創る
            return CreateArmor(ak, qt, ann1, ann2);

        } // end of ReadCreateArmor

        // クローンを作る
        public override object Clone() {
            // The copy is rebuilt from kind, quality and the first two annexes through
            // CreateArmor. It gets a fresh list and recomputed defense, penalties and name, not
            // copies of this object's current field values.
            ArmorAnnexTypes anatype = ArmorAnnexTypes.Nothing;
            ArmorAnnexTypes anatype2 = ArmorAnnexTypes.Nothing;
            // A null or empty list leaves both slots Nothing, so the clone has a null AnnexList
            // just like the source would after CreateArmor.
            if (annex_lst != null && annex_lst.Count > 0) {
                anatype = annex_lst[0];
                if (annex_lst.Count > 1) {
                    anatype2 = annex_lst[1];
                }
            } // end of if
            // CreateArmor reapplies SetSpecAnnex, so annex defense and reduction bonuses are added
            // once to fresh defaults rather than stacked on this object's values.
            return CreateArmor(ArmorKind, Quality, anatype, anatype2);
        } // end of Clone

        // 防具の種別の名前を取得する
        public static string GetArmorKindName(ArmorKinds wk) {
            // Maps each kind to its display text for MakeName. An unknown value returns an empty
            // string, so the name then has no body word.
            switch (wk) {
                case ArmorKinds.ClothArmor:
                    return "布製の服";
                case ArmorKinds.LeatherArmor:
                    return "レザーアーマー";
                case ArmorKinds.ChainMail:
                    return "チェインメール";
                case ArmorKinds.ScaleArmor:
                    return "スケールアーマー";
                case ArmorKinds.PlateArmor:
                    return "プレートアーマー";
                case ArmorKinds.Robe:
                    return "ローブ";
                default:
                    return "";
            } // end of switch
        } // end of GetArmorKindName

        // 防具の質の名前を取得
        public static string GetQualityName(QualityTypes qt) {
            // Returns the quality prefix for MakeName. An empty result makes MakeName skip the
            // prefix and its space.
            switch (qt) {
                case QualityTypes.Cheap:
                    return "チープ";
                case QualityTypes.Normal:
                    // Normal has no prefix, so a normal armor is named by its annexes and kind
                    // alone.
                    return "";
                case QualityTypes.Quality:
                    return "クオリティ";
                case QualityTypes.HighQuality:
                    return "ハイクオリティ";
                default:
                    return "";
            } // end of switch
        } // end of GetQualityName

        // 付加の名前を取得する
        public static string GetAnnexName(ArmorAnnexTypes wp) {
            // Returns the display text of an annex, used by MakeName as the prefix for the first
            // entry and the suffix for the second. Nothing and unknown values give an empty
            // string.
            switch (wp) {
                case ArmorAnnexTypes.Nothing:
                    return "";
                case ArmorAnnexTypes.Antique1:
                    return "アンティーク1";
                case ArmorAnnexTypes.Antique2:
                    return "アンティーク2";
                case ArmorAnnexTypes.Antique3:
                    return "アンティーク3";
                case ArmorAnnexTypes.Artistic1:
                    return "アーティスティック1";
                case ArmorAnnexTypes.Artistic2:
                    return "アーティスティック2";
                case ArmorAnnexTypes.Artistic3:
                    return "アーティスティック3";
                case ArmorAnnexTypes.ResistFear:
                    return "レジストフィアー";
                case ArmorAnnexTypes.ResistPoison:
                    return "レジストポイゾン";
                case ArmorAnnexTypes.ResistDisease:
                    return "レジストディジーズ";
                case ArmorAnnexTypes.ResistTiredness:
                    return "レジストタイアドネス";
                case ArmorAnnexTypes.ResistCurse:
                    return "レジストカース";
                case ArmorAnnexTypes.ResistParalysis:
                    return "レジストパラライズ";
                case ArmorAnnexTypes.ResistStone:
                    return "レジストストーン";
                case ArmorAnnexTypes.ResistBlindness:
                    return "レジストブラインドネス";
                case ArmorAnnexTypes.ResistNegativeEnergy:
                    return "レジストネガティブエナジー";
                case ArmorAnnexTypes.ResistFire1:
                    return "レジストファイヤー1";
                case ArmorAnnexTypes.ResistFire2:
                    return "レジストファイヤー2";
                case ArmorAnnexTypes.ResistFire3:
                    return "レジストファイヤー3";
                case ArmorAnnexTypes.ResistCold1:
                    return "レジストコールド1";
                case ArmorAnnexTypes.ResistCold2:
                    return "レジストコールド2";
                case ArmorAnnexTypes.ResistCold3:
                    return "レジストコールド3";
                case ArmorAnnexTypes.ResistMagic1:
                    return "レジストマジック1";
                case ArmorAnnexTypes.ResistMagic2:
                    return "レジストマジック2";
                case ArmorAnnexTypes.ResistMagic3:
                    return "レジストマジック3";
                case ArmorAnnexTypes.EnhanceDefense1:
                    return "ディフェンス1";
                case ArmorAnnexTypes.EnhanceDefense2:
                    return "ディフェンス2";
                case ArmorAnnexTypes.EnhanceDefense3:
                    return "ディフェンス3";
                case ArmorAnnexTypes.EnhanceDamageReduction1:
                    return "ダメージリダクション1";
                case ArmorAnnexTypes.EnhanceDamageReduction2:
                    return "ダメージリダクション2";
                case ArmorAnnexTypes.EnhanceDamageReduction3:
                    return "ダメージリダクション3";
                case ArmorAnnexTypes.EnhanceStatusStrength1:
                    return "ストレングス1";
                case ArmorAnnexTypes.EnhanceStatusAgility1:
                    return "アジリティ1";
                case ArmorAnnexTypes.EnhanceStatusDexterity1:
                    return "デクステリティ1";
                case ArmorAnnexTypes.EnhanceStatusVitality1:
                    return "バイタリティ1";
                case ArmorAnnexTypes.EnhanceStatusIntelligence1:
                    return "インテリジェンス1";
                case ArmorAnnexTypes.EnhanceStatusSpiritual1:
                    return "スピリチュアル1";
                case ArmorAnnexTypes.EnhanceStatusCharisma1:
                    return "カリスマ1";
                case ArmorAnnexTypes.EnhanceStatusLuck1:
                    return "ラック1";
                default:
                    return "";
            } // end of switch
        } // end of GetAnnexName

        // 付加の説明
        public static string GetAnnexDetails(ArmorAnnexTypes wp) {
            // Returns the description text of an annex. Tiered annexes (1, 2, 3) share one text
            // per family, so the tier shows only in GetAnnexName.
            switch (wp) {
                case ArmorAnnexTypes.Nothing:
                    return "";
                // The Antique and Artistic families share one text; their only effect in this
                // class is through Annex2Rank, which raises price and UnderLevel.
                case ArmorAnnexTypes.Antique1:
                case ArmorAnnexTypes.Antique2:
                case ArmorAnnexTypes.Antique3:
                case ArmorAnnexTypes.Artistic1:
                case ArmorAnnexTypes.Artistic2:
                case ArmorAnnexTypes.Artistic3:
                    return "価値が上がる";
                case ArmorAnnexTypes.ResistFear:
                    return "恐怖を無効化する";
                case ArmorAnnexTypes.ResistPoison:
                    return "毒を無効化する";
                case ArmorAnnexTypes.ResistDisease:
                    return "病気を無効化する";
                case ArmorAnnexTypes.ResistTiredness:
                    return "疲労を無効化する";
                case ArmorAnnexTypes.ResistCurse:
                    return "呪いを無効化する";
                case ArmorAnnexTypes.ResistParalysis:
                    return "麻痺を無効化する";
                case ArmorAnnexTypes.ResistStone:
                    return "石化を無効化する";
                case ArmorAnnexTypes.ResistBlindness:
                    return "盲目を無効化する";
                case ArmorAnnexTypes.ResistNegativeEnergy:
                    return "死霊魔法の一部を無効化する";
                case ArmorAnnexTypes.ResistFire1:
                case ArmorAnnexTypes.ResistFire2:
                case ArmorAnnexTypes.ResistFire3:
                    return "炎によるダメージを軽減する";
                case ArmorAnnexTypes.ResistCold1:
                case ArmorAnnexTypes.ResistCold2:
                case ArmorAnnexTypes.ResistCold3:
                    return "冷気によるダメージを軽減する";
                case ArmorAnnexTypes.ResistMagic1:
                case ArmorAnnexTypes.ResistMagic2:
                case ArmorAnnexTypes.ResistMagic3:
                    return "一部の魔法を受けにくくする";
                case ArmorAnnexTypes.EnhanceDefense1:
                case ArmorAnnexTypes.EnhanceDefense2:
                case ArmorAnnexTypes.EnhanceDefense3:
                    return "防御力が上がる";
                case ArmorAnnexTypes.EnhanceDamageReduction1:
                case ArmorAnnexTypes.EnhanceDamageReduction2:
                case ArmorAnnexTypes.EnhanceDamageReduction3:
                    return "受けるダメージを軽減する";
                case ArmorAnnexTypes.EnhanceStatusStrength1:
                    return "力強さが増大する";
                case ArmorAnnexTypes.EnhanceStatusAgility1:
                    return "敏捷さが増大する";
                case ArmorAnnexTypes.EnhanceStatusDexterity1:
                    return "器用さが増大する";
                case ArmorAnnexTypes.EnhanceStatusVitality1:
                    return "生命力が増大する";
                case ArmorAnnexTypes.EnhanceStatusIntelligence1:
                    return "知能が増大する";
                case ArmorAnnexTypes.EnhanceStatusSpiritual1:
                    return "精神力が増大する";
                case ArmorAnnexTypes.EnhanceStatusCharisma1:
                    return "魅力が増大する";
                case ArmorAnnexTypes.EnhanceStatusLuck1:
                    return "運が増大する";
                default:
                    return "";
            } // end of switch
        } // end of GetAnnexDetails

        // 実際に使われる名前を作る
        public static string MakeName(ArmorParameter ap) {
            // Builds "[quality ][first annex ]kind[ オブ second annex]". Example: Quality,
            // ResistFire1 and EnhanceDefense2 on ChainMail give the quality text, then the
            // fire-resist name, then the chain mail name, then " オブ " and the defense name.
            StringBuilder nsb = new StringBuilder();
            // 質
            string qn = GetQualityName(ap.quality_type);
            // Normal and unknown qualities return an empty name, so neither the prefix nor its
            // space is added.
            if (!string.IsNullOrEmpty(qn)) {
                nsb.Append(qn);
                nsb.Append(" ");
            }
            // 接頭表示
            if (ap.annex_lst != null && ap.annex_lst.Count >= 1) {
                // The first list entry is always the prefix. When CreateArmor gets only at2, that
                // annex sits at index 0 and is shown as a prefix.
                nsb.Append(GetAnnexName(ap.annex_lst[0]));
                nsb.Append(" ");
            } // end of if
            // 本体
            nsb.Append(GetArmorKindName(ap.ArmorKind));
            // 接尾表示
            if (ap.annex_lst != null && ap.annex_lst.Count >= 2) {
                // The second entry is shown after the kind as a suffix joined by " オブ ".
                nsb.Append(" オブ ");
                nsb.Append(GetAnnexName(ap.annex_lst[1]));
            }
            return nsb.ToString();
        } // end of MakeName

        // 種別、質によるデフォルトパラメータを設定する
        public static void SetDefaultParam(ArmorParameter ap) {
            // 品質によるボーナス
            int qp_bns = 0;
            // Quality bonus added to defense: Cheap and unknown get 0, Normal 5, Quality 10,
            // HighQuality 15.
            switch (ap.quality_type) {
                case QualityTypes.Normal: qp_bns = 5; break;
                case QualityTypes.Quality: qp_bns = 10; break;
                case QualityTypes.HighQuality: qp_bns = 15; break;
                default: break;
            } // end of swtich
            // Every listed case assigns every stat, so these values fully replace field defaults
            // and any earlier annex bonus. This is why CreateArmor runs this step before
            // SetSpecAnnex.
            switch (ap.ArmorKind) {
                case ArmorKinds.Robe:
                    ap.ArmorDefense = 1 + qp_bns;
                    ap.DamageReduction = 1;
                    ap.AglLimit = 0;
                    ap.AglPenaltyRate = 0;
                    ap.DexLimit = 0;
                    ap.DexPenaltyRate = 0;
                    ap.EvasionLimit = 0;
                    ap.EvasionPenaltyRate = 0;
                    ap.use_magic_penalty = 0;
                    break;
                // ClothArmor gets a flat defense of 5 and ignores the quality bonus, unlike Robe,
                // which gets 1 + bonus.
                case ArmorKinds.ClothArmor:
                    ap.ArmorDefense = 5;
                    ap.DamageReduction = 1;
                    ap.AglLimit = 0;
                    ap.AglPenaltyRate = 0;
                    ap.DexLimit = 0;
                    ap.DexPenaltyRate = 0;
                    ap.EvasionLimit = 0;
                    ap.EvasionPenaltyRate = 0;
                    ap.use_magic_penalty = 0;
                    break;
                case ArmorKinds.LeatherArmor:
                    // From here the body armors scale together: heavier kinds get more defense and
                    // reduction, lower agility, evasion and dexterity limits, higher penalty rates
                    // and a larger magic penalty.
                    ap.ArmorDefense = 10 + qp_bns;
                    ap.DamageReduction = 2;
                    ap.AglLimit = 100;
                    ap.AglPenaltyRate = 30;
                    ap.EvasionLimit = 50;
                    ap.EvasionPenaltyRate = 30;
                    ap.DexLimit = 120;
                    ap.DexPenaltyRate = 10;
                    ap.use_magic_penalty = 20;
                    break;
                case ArmorKinds.ChainMail:
                    ap.ArmorDefense = 20 + qp_bns;
                    ap.DamageReduction = 3;
                    ap.AglLimit = 90;
                    ap.AglPenaltyRate = 50;
                    ap.EvasionLimit = 40;
                    ap.EvasionPenaltyRate = 40;
                    ap.DexLimit = 110;
                    ap.DexPenaltyRate = 20;
                    ap.use_magic_penalty = 40;
                    break;
                case ArmorKinds.ScaleArmor:
                    ap.ArmorDefense = 30 + qp_bns;
                    ap.DamageReduction = 4;
                    ap.AglLimit = 80;
                    ap.AglPenaltyRate = 60;
                    ap.EvasionLimit = 30;
                    ap.EvasionPenaltyRate = 50;
                    ap.DexLimit = 100;
                    ap.DexPenaltyRate = 30;
                    ap.use_magic_penalty = 50;
                    break;
                case ArmorKinds.PlateArmor:
                    // Example: a HighQuality PlateArmor gets defense 40 + 15 = 55 before any
                    // EnhanceDefense annex.
                    ap.ArmorDefense = 40 + qp_bns;
                    ap.DamageReduction = 5;
                    ap.AglLimit = 60;
                    ap.AglPenaltyRate = 70;
                    ap.EvasionLimit = 10;
                    ap.EvasionPenaltyRate = 60;
                    ap.DexLimit = 90;
                    ap.DexPenaltyRate = 40;
                    ap.use_magic_penalty = 70;
                    break;
                // An unknown kind keeps whatever values the object already had, which for a new
                // object are the field initializers.
                default: break;
            } // end of swtich
        } // end of SetDefaultParam

        // 防具の種別から基本値段を得る
        public static int ArmorKinds2Expensive(ArmorKinds ak) {
            // Base price used by GetExpensive before the quality multiplier. An unknown kind
            // returns 0, so its price comes only from annexes.
            switch (ak) {
                case ArmorKinds.Robe:
                    return 30;
                case ArmorKinds.ClothArmor:
                    return 30;
                case ArmorKinds.LeatherArmor:
                    return 100;
                case ArmorKinds.ChainMail:
                    return 500;
                case ArmorKinds.ScaleArmor:
                    return 800;
                case ArmorKinds.PlateArmor:
                    return 2000;
                default:
                    return 0;
            } // end of switch
        } // end of ArmorKinds2Expensive

        // 質から副官レベル得る
        public static int Quality2Rank(QualityTypes qt) {
            // Rank used by both UnderLevel and GetExpensive, where it is incremented so that Cheap
            // (0) still multiplies the base price by 1.
            switch (qt) {
                case QualityTypes.Cheap: return 0;
                case QualityTypes.Normal: return 1;
                case QualityTypes.Quality: return 2;
                case QualityTypes.HighQuality: return 3;
                default:
                    return 0;
            } // end of switch
        } // end of Quality2Rank

        // 付加から副官レベルを得る
        public static int Annex2Rank(ArmorAnnexTypes at) {
            // Each annex's rank drives three things: it is added to UnderLevel, squared and halved
            // for price, and used as the bucket index in AnnexLevelList. Ranks run from 0 to 6,
            // with only Nothing at 0 and every bucket 1 to 6 holding at least one annex.
            switch (at) {
                case ArmorAnnexTypes.Nothing:
                    return 0;
                case ArmorAnnexTypes.Antique1:
                    return 1;
                case ArmorAnnexTypes.Antique2:
                    return 3;
                case ArmorAnnexTypes.Antique3:
                    return 5;
                case ArmorAnnexTypes.Artistic1:
                    return 2;
                case ArmorAnnexTypes.Artistic2:
                    return 4;
                case ArmorAnnexTypes.Artistic3:
                    return 6;
                case ArmorAnnexTypes.ResistFear:
                    return 3;
                case ArmorAnnexTypes.ResistPoison:
                    return 3;
                case ArmorAnnexTypes.ResistDisease:
                    return 3;
                case ArmorAnnexTypes.ResistTiredness:
                    return 3;
                case ArmorAnnexTypes.ResistCurse:
                    return 4;
                case ArmorAnnexTypes.ResistParalysis:
                    return 5;
                case ArmorAnnexTypes.ResistStone:
                    return 6;
                case ArmorAnnexTypes.ResistBlindness:
                    return 6;
                case ArmorAnnexTypes.ResistNegativeEnergy:
                    return 6;
                case ArmorAnnexTypes.ResistFire1:
                    return 1;
                case ArmorAnnexTypes.ResistFire2:
                    return 3;
                case ArmorAnnexTypes.ResistFire3:
                    return 5;
                case ArmorAnnexTypes.ResistCold1:
                    return 1;
                case ArmorAnnexTypes.ResistCold2:
                    return 3;
                case ArmorAnnexTypes.ResistCold3:
                    return 5;
                case ArmorAnnexTypes.ResistMagic1:
                    return 1;
                case ArmorAnnexTypes.ResistMagic2:
                    return 3;
                case ArmorAnnexTypes.ResistMagic3:
                    return 5;
                case ArmorAnnexTypes.EnhanceDefense1:
                    return 1;
                case ArmorAnnexTypes.EnhanceDefense2:
                    return 3;
                case ArmorAnnexTypes.EnhanceDefense3:
                    return 5;
                case ArmorAnnexTypes.EnhanceDamageReduction1:
                    return 2;
                case ArmorAnnexTypes.EnhanceDamageReduction2:
                    return 4;
                case ArmorAnnexTypes.EnhanceDamageReduction3:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusStrength1:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusAgility1:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusDexterity1:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusVitality1:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusIntelligence1:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusSpiritual1:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusCharisma1:
                    return 6;
                case ArmorAnnexTypes.EnhanceStatusLuck1:
                    return 6;
                default:
                    return 0;
            } // end of switch
        } // end of Annex2Rank

        // 全付加のレベルのリストを作る
        public static void CreateAnnexLevelList() {
            // すでに作っていたら何もしない
            if (AnnexLevelList != null)
                return;
            // 付加のランク最大値を調べる
            int anex_rank_max = 0;
            // The first pass finds the highest rank (6 with the current table) so the bucket list
            // can be sized before filling.
            for (ArmorAnnexTypes ann = ArmorAnnexTypes.Nothing; ann <= ArmorAnnexTypes.EnhanceStatusLuck1; ann++) {
                int rnk = Annex2Rank(ann);
                if (rnk > anex_rank_max)
                    anex_rank_max = rnk;
            } // end of for
            // One bucket per rank from 0 to the maximum, so the list holds 7 buckets and rank
            // values can be used directly as indices.
            AnnexLevelList = new List<List<ArmorAnnexTypes>>(anex_rank_max + 1);
            // ランク最大値のサイズに必要な数だけ作る
            for (int i = 0; i < anex_rank_max + 1; i++) {
                AnnexLevelList.Add(new List<ArmorAnnexTypes>());
            } // end of for i
            // 付加をAnnexLevelListに入れる
            for (ArmorAnnexTypes ann = ArmorAnnexTypes.Nothing; ann <= ArmorAnnexTypes.EnhanceStatusLuck1; ann++) {
                int rnk = Annex2Rank(ann);
                // Bucket 0 receives only Nothing. The level-driven CreateArmor searches buckets
                // from its target down to 1, so it never picks from bucket 0.
                AnnexLevelList[rnk].Add(ann);
            } // end of for
        } // end of CreateAnnexLevelList

        // 防具を作る
        public static ArmorParameter CreateArmor(ArmorKinds ak, QualityTypes qt, ArmorAnnexTypes at1 = ArmorAnnexTypes.Nothing, ArmorAnnexTypes at2 = ArmorAnnexTypes.Nothing) {
            // A new object with the field defaults is configured in a fixed order: kind and
            // quality, annex list, default stats, name, then annex bonuses.
            ArmorParameter ap = new ArmorParameter();
            // 種別を設定
            ap.ArmorKind = ak;
            // 質を設定
            ap.Quality = qt;
            // 付加リストを設定
            if (at1 != ArmorAnnexTypes.Nothing && at2 != ArmorAnnexTypes.Nothing) {
                // The list holds only real annexes. If both are Nothing, AnnexList stays null,
                // which the readers of the list treat as no annexes.
                ap.AnnexList = new List<ArmorAnnexTypes>(2);
                ap.AnnexList.Add(at1);
                ap.AnnexList.Add(at2);
            } else if (at1 != ArmorAnnexTypes.Nothing) {
                ap.AnnexList = new List<ArmorAnnexTypes>(1);
                ap.AnnexList.Add(at1);
            } else if (at2 != ArmorAnnexTypes.Nothing) {
                // A lone at2 is stored at index 0, so MakeName shows it as a prefix rather than a
                // suffix.
                ap.AnnexList = new List<ArmorAnnexTypes>(1);
                ap.AnnexList.Add(at2);
            } // end of if-else
            // 種別,質から基本パラメータ設定
            SetDefaultParam(ap);
            // 名前を設定
            ap.ItemName = MakeName(ap);
            // 特殊付加だったら値を設定
            SetSpecAnnex(ap, at1);
            // Runs after SetDefaultParam so the bonuses are added to fresh defaults and not
            // overwritten. Nothing and non-stat annexes fall to the default branch and change
            // nothing.
            SetSpecAnnex(ap, at2);
            return ap;
        } // end of CreateArmor

        // 種別から自動で作る
        public static ArmorParameter CreateArmor(ArmorKinds sk, int lvl, System.Random rnd = null) {
            // レベル0は付加なしのチープな防具
            if (lvl == 0)
                return CreateArmor(sk, QualityTypes.Cheap);
            // 乱数の初期化
            if (rnd == null)
                rnd = item_rnd;
            // 3 (HighQuality) is the result for levels 15 and above, where none of the branches
            // below runs.
            int qlt = 3;
            // LV      0, 1,  2,  3,  4,  5,  6,  7,  8,  9, 10, 11, 12, 13, 14,  15
            // 質の上限Chp,Nop,Nop,Nop,Nop,Cty,Cty,Cty,Cty,Cty,Hqj,Hqj,Hqj,Hqj,Hqj,Hqj
            // 防具の質
            if (lvl < 5) {
                // For levels 1 to 4 the bound is min(lvl, 2). Level 1 gives Next(1) + 1 = 1
                // (Normal); levels 2 to 4 give 1 or 2 (Normal or Quality). A negative lvl passes a
                // negative bound to Random.Next, which throws.
                int lq = lvl;
                if (lq > 2) {
                    lq = 2;
                }
                qlt = rnd.Next(lq) + 1;
            } else if (lvl < 10) {
                int lq = lvl;
                if (lq > 3) {
                    lq = 3;
                }
                // For levels 5 to 9 the bound is 3, so the quality is 1 to 3, Normal to
                // HighQuality.
                qlt = rnd.Next(lq) + 1;
            } else if (lvl < 15) {
                int lq = lvl;
                if (lq > 2) {
                    lq = 2;
                }
                // For levels 10 to 14 the bound is 2 plus an offset of 2, so the quality is 2 or
                // 3, Quality or HighQuality.
                qlt = rnd.Next(lq) + 2;
            }
            // 標準付加の副官レベル（ビッグ版）
            int and_lvl1 = lvl - qlt;
            // 付加１のレベル
            int andl_lvl1 = and_lvl1;
            // Whatever level remains after quality is split across the two annexes, each capped at
            // the highest bucket index. Example: lvl 20 and quality 3 leave 17, giving 6 for the
            // first, 6 for the second and 5 left over. AnnexLevelList must already exist here.
            if (andl_lvl1 > AnnexLevelList.Count - 1)
                andl_lvl1 = AnnexLevelList.Count - 1;
            // 付加１を減らす
            and_lvl1 -= andl_lvl1;
            // 付加２のレベル
            int andl_lvl2 = and_lvl1;
            if (andl_lvl2 > AnnexLevelList.Count - 1)
                andl_lvl2 = AnnexLevelList.Count - 1;
            // 付加２を減らす
            and_lvl1 -= andl_lvl2;
            // 付加のタイプ
            ArmorAnnexTypes annex1 = ArmorAnnexTypes.Nothing;
            // 付加１を計算してから付加２を計算する
            if (andl_lvl1 > 0) {
                // The target rank is random below the first annex's budget plus half the leftover.
                // For the lvl 20 example it is Next(6) + 5 / 2, i.e. 2 to 7, clamped to 6. A
                // target of 0 skips the search and leaves no first annex.
                int v = rnd.Next(andl_lvl1) + and_lvl1 / 2;
                if (v > AnnexLevelList.Count - 1) {
                    v = AnnexLevelList.Count - 1;
                } // end of if 
                // 指定レベルから1まで探す
                for (int i = v; i > 0; i--) {
                    // Every bucket 1 to 6 is currently non-empty, so the first bucket tried is
                    // used and the downward search matters only if a rank bucket were empty.
                    if (AnnexLevelList[i].Count > 0) {
                        int a_lvl1 = rnd.Next(AnnexLevelList[i].Count);
                        annex1 = AnnexLevelList[i][a_lvl1];
                        break; // レベルが見つからなかったら付加１はなし
                    } // end of if
                } // end of for i 
            } // end of if andl_lvl1 
            // 付加の２
            ArmorAnnexTypes annex2 = ArmorAnnexTypes.Nothing;
            // 付加２を計算
            if (andl_lvl2 > 0) {
                // Uses the same leftover half as the first annex, with its own budget andl_lvl2.
                // It stays Nothing whenever the level left nothing after the first annex, e.g. lvl
                // 8 with quality 2 gives budgets 6 and 0.
                int v = rnd.Next(andl_lvl2) + and_lvl1 / 2;
                if (v > AnnexLevelList.Count - 1) {
                    v = AnnexLevelList.Count - 1;
                } // end of if
                // 指定レベルから1まで探す
                for (int i = v; i > 0; i--) {
                    if (AnnexLevelList[i].Count > 0) {
                        int a_lvl2 = rnd.Next(AnnexLevelList[i].Count);
                        annex2 = AnnexLevelList[i][a_lvl2];
                        // A repeat of the first annex is dropped rather than redrawn, so the armor
                        // can end up with one annex even when both budgets were positive.
                        if (annex2 == annex1) {
                            annex2 = ArmorAnnexTypes.Nothing;// 同じだったらなしにする
                        }
                        break;// レベルが見つからなかったら付加２はなし
                    } // end of if
                } // end of for i
            } // end of if andl_lvl2 
            // 防具を作成する
            return CreateArmor(sk, (QualityTypes)qlt, annex1, annex2);
        } // end of CreateArmor

        // ランダムで防具を創る
        public static ArmorParameter CreateArmor(int lvl, System.Random rnd = null) {
            // 乱数の初期化
            if (rnd == null)
                rnd = item_rnd;
            // Next(5) + 1 yields 1 to 5, so the kind is Robe through PlateArmor; the level-driven
            // overload then sets quality and annexes.
            int akn = rnd.Next(5) + 1;
            ArmorKinds ak = (ArmorKinds)akn;
            return CreateArmor(ak, lvl, rnd);
        } // end of CreateArmor

        // 防御値取得系の関数
        public static bool GetResistFear(ArmorParameter ap) {
            // Each flag helper returns true only for a non-null armor whose annex list contains
            // the matching annex. A null armor or null list reads as false.
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistFear))
                return true;
            return false;
        } // end of GetResistFear
        public static bool GetResistPoison(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistPoison))
                return true;
            return false;
        } // end of GetResistPoison
        public static bool GetResistDisease(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistDisease))
                return true;
            return false;
        } // end of GetResistDisease
        public static bool GetResistTiredness(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistTiredness))
                return true;
            return false;
        } // end of GetResistTiredness
        public static bool GetResistCurse(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistCurse))
                return true;
            return false;
        } // end of GetResistCurse
        public static bool GetResistParalyze(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistParalysis))
                return true;
            return false;
        } // end of GetResistParalyze
        public static bool GetResistStone(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistStone))
                return true;
            return false;
        } // end of GetResistStone

        public static bool GetResistBlindness(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistBlindness))
                return true;
            return false;
        } // end of GetResistBlindness

        public static bool GetResistNegativeEnergy(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.ResistNegativeEnergy))
                return true;
            return false;
        } // end of GetResistNegativeEnergy

        /// <summary>
        /// Tiers are tested lowest first, so the first tier found wins: an armor holding
        /// ResistFire1 returns 10 even if ResistFire3 is also in the list. The cold and magic
        /// helpers below work the same way.
        /// </summary>
        public static int GetResistFire(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null) {
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistFire1))
                    return 10;
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistFire2))
                    return 20;
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistFire3))
                    return 30;
            }
            return 0;
        } // end of GetResistFire

        public static int GetResistCold(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null) {
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistCold1))
                    return 10;
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistCold2))
                    return 20;
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistCold3))
                    return 30;
            }
            return 0;
        } // end of GetResistCold

        public static int GetResistMagic(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null) {
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistMagic1))
                    return 10;
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistMagic2))
                    return 20;
                if (ap.AnnexList.Contains(ArmorAnnexTypes.ResistMagic3))
                    return 30;
            }
            return 0;
        } // end of GetResistMagic

        /// <summary>
        /// The stat helpers return a flat bonus of 10 when the matching EnhanceStatus annex is
        /// present and 0 otherwise, including for a null armor or list.
        /// </summary>
        public static int GetStrength(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusStrength1))
                return 10;
            return 0;
        } // end of GetStrength

        public static int GetAgility(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusAgility1))
                return 10;
            return 0;
        } // end of GetAgility

        public static int GetDexterity(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusDexterity1))
                return 10;
            return 0;
        } // end of GetDexterity

        public static int GetVitality(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusVitality1))
                return 10;
            return 0;
        } // end of GetVitality

        public static int GetIntelligence(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusIntelligence1))
                return 10;
            return 0;
        } // end of GetIntelligence

        public static int GetSpiritual(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusSpiritual1))
                return 10;
            return 0;
        } // end of GetSpiritual

        public static int GetCharisma(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusCharisma1))
                return 10;
            return 0;
        } // end of GetCharisma

        public static int GetLuck(ArmorParameter ap) {
            if (ap != null && ap.AnnexList != null && ap.AnnexList.Contains(ArmorAnnexTypes.EnhanceStatusLuck1))
                return 10;
            return 0;
        } // end of GetLuck

        // 特殊付加に対する値設定
        public static void SetSpecAnnex(ArmorParameter ap, ArmorAnnexTypes at) {
            // Adds the annex's bonus to the stats already on ap, so calling it twice for the same
            // annex doubles the bonus. CreateArmor calls it once per slot right after
            // SetDefaultParam.
            switch (at) {
                case ArmorAnnexTypes.EnhanceDefense1:
                    ap.ArmorDefense += 10;
                    break;
                case ArmorAnnexTypes.EnhanceDefense2:
                    ap.ArmorDefense += 20;
                    break;
                case ArmorAnnexTypes.EnhanceDefense3:
                    ap.ArmorDefense += 30;
                    break;
                case ArmorAnnexTypes.EnhanceDamageReduction1:
                    ap.DamageReduction += 1;
                    break;
                case ArmorAnnexTypes.EnhanceDamageReduction2:
                    ap.DamageReduction += 2;
                    break;
                case ArmorAnnexTypes.EnhanceDamageReduction3:
                    ap.DamageReduction += 3;
                    break;
                default:
                    break;
            } // end of switch
        }  // end of SetSpecAnnex


    } // end of class ArmorParameter
} // end of namespace RpgParameters
