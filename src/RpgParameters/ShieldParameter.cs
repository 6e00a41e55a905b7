/*
 * Models a shield item as a kind, a quality and up to two annexes, and derives its defense,
 * penalties, price, rank, display name and resistances from those three inputs. Shields are built
 * through CreateShield, which fills in defaults with SetDefaultParam, names the item with MakeName
 * and then applies stat-changing annexes with SetSpecAnnex. The level-driven overloads first roll
 * a quality and annex ranks, then draw annexes from the static AnnexLevelList, so
 * CreateAnnexLevelList must have run before they are called with a non-zero level. Write stores
 * only kind, quality and the annex list, and ReadCreateShield and Clone rebuild through
 * CreateShield, so derived stats are recomputed rather than copied. Static getters let other code
 * query a shield's resistances and stat bonuses without checking for a null shield first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// Per-instance stats live in protected fields. The defense and damage-reduction properties add
    /// annex bonuses when read, while their setters store raw values.
    /// </summary>
    public class ShieldParameter : ItemParameter
    {
        /// <summary>
        /// Kinds are written to streams as their int value, and CreateShield(int, Random) casts
        /// Random.Next(3) to this type, so Small, Large and Great must stay at 0, 1 and 2.
        /// </summary>
        public enum ShieldKinds
        {
            Small,
            Large,
            Great,
        }

        /// <summary>
        /// The trailing numbers match the defense bonus SetDefaultParam adds for each quality.
        /// Values are serialized as ints, and the level-driven CreateShield casts a rolled rank of
        /// 1 to 3 straight to this enum, so the order Cheap to HighQuality must be kept.
        /// </summary>
        public enum QualityTypes
        {
            Cheap,// 0
            Normal,// 5
            Quality,// 10
            HighQuality,// +15
        }

        /// <summary>
        /// The trailing numbers are the ranks Annex2Rank returns. CreateAnnexLevelList walks the
        /// values from Nothing up to EnhanceStatusLuck1, so a value declared after
        /// EnhanceStatusLuck1 would never reach any rank bucket. Values are also serialized as
        /// ints, so inserting one in the middle shifts the meaning of saved data.
        /// </summary>
        public enum ShieldAnnexTypes
        {
            /// <summary>
            /// Rank 0 and an empty name. CreateShield treats it as "no annex" and does not store it
            /// in AnnexList.
            /// </summary>
            Nothing,

            /// <summary>
            /// These raise price and UnderLevel only: GetRank skips them and SetSpecAnnex has no
            /// case for them.
            /// </summary>
            Antique1, Antique2, Antique3,// 1, 3, 5
            Artistic1, Artistic2, Artistic3,// 2, 4, 6

            ResistFear,// 3
            ResistPoison,// 3
            ResistDisease,// 3
            ResistTiredness,// 3
            ResistCurse,// 4
            ResistParalysis,// 5
            ResistStone,// 6
            ResistBlindness,// 6
            ResistNegativeEnergy,// 6

            /// <summary>
            /// Tiered resistances. GetResistFire, GetResistCold and GetResistMagic turn tier 1, 2
            /// or 3 into 10, 20 or 30.
            /// </summary>
            ResistFire1, ResistFire2, ResistFire3,// 1,3,5
            ResistCold1, ResistCold2, ResistCold3,// 1,3,5
            ResistMagic1, ResistMagic2, ResistMagic3,// 1,3,5

            /// <summary>
            /// These are the only annexes SetSpecAnnex adds to the stored stats. GetAnnexDefense
            /// and GetAnnexDR read the same tiers again whenever ShieldDefense and DamageReduction
            /// are read.
            /// </summary>
            EnhanceDefense1, EnhanceDefense2, EnhanceDefense3,// 1,3,5
            EnhanceDamageReduction1, EnhanceDamageReduction2, EnhanceDamageReduction3,// 2, 4, 6

            /// <summary>
            /// Each status annex has a single tier, and its getter (GetStrength and the rest)
            /// returns 10 when the annex is present.
            /// </summary>
            EnhanceStatusStrength1,//6
            EnhanceStatusAgility1,//6
            EnhanceStatusDexterity1,//6
            EnhanceStatusVitality1,//6
            EnhanceStatusIntelligence1,//6
            EnhanceStatusSpiritual1,//6
            EnhanceStatusCharisma1,//6
            EnhanceStatusLuck1,//6
        }

        /// <summary>
        /// The index is an annex rank, and each inner list holds every annex of that rank. It stays
        /// null until CreateAnnexLevelList fills it, and the level-driven CreateShield reads it
        /// directly.
        /// </summary>
        public static List<List<ShieldAnnexTypes>> AnnexLevelList;

        /// <summary>
        /// These initializers hold only until SetDefaultParam, which CreateShield calls, overwrites
        /// defense, reductions and penalties for any of the three defined kinds.
        /// </summary>
        protected ShieldKinds shield_kind = ShieldKinds.Large;

        /// <summary>
        /// Raw defense before the read-time annex bonus. SetDefaultParam sets it from kind and
        /// quality, and SetSpecAnnex adds to it.
        /// </summary>
        protected int shield_defense = 20;
        protected int damage_reduction = 1;
        protected int defense_damage_reduction = 2;
        /// <summary>
        /// The penalties are plain stored values with no annex adjustment. SetDefaultParam sets
        /// agility, dexterity and magic penalties per kind: Small 5/0/10, Large 10/5/20, Great
        /// 25/20/40.
        /// </summary>
        protected int agl_penalty = 10;
        protected int dex_penalty = 10;
        protected int use_magic_penalty = 0;
        protected QualityTypes quality_type = QualityTypes.Normal;
        /// <summary>
        /// Null means no annexes, and every reader in this class checks for null. CreateShield
        /// either leaves it null or fills it with one or two entries in argument order.
        /// </summary>
        protected List<ShieldAnnexTypes> annex_lst;
        protected int wp_weight = 100;

        /// <summary>
        /// Leaves every field at its initializer. CreateShield is the path that fills in defaults,
        /// name and annex effects.
        /// </summary>
        public ShieldParameter()
        {
        }

        /// <summary>
        /// Fixed classification: every shield reports Equipable and Shield whatever its state.
        /// </summary>
        public override ItemTypes ItemType
        {
            get { return ItemTypes.Equipable; }
        }

        public override ItemKinds ItemKind
        {
            get { return ItemKinds.Shield; }
        }

        /// <summary>
        /// Adds the quality rank, every annex rank and one. For example, Quality (rank 2) with
        /// ResistFire2 (rank 3) gives 2 + 3 + 1 = 6, and a Cheap shield with no annexes gives 1.
        /// Unlike GetRank, it counts Antique and Artistic annexes and ignores the shield kind.
        /// </summary>
        public override int UnderLevel
        {
            get
            {
                int under = Quality2Rank(this.Quality);

                int annxlv = 0;
                if (this.AnnexList != null)
                {
                    foreach (ShieldAnnexTypes at in AnnexList)
                    {
                        annxlv += Annex2Rank(at);
                    }
                }
                return under + annxlv + 1;
            }
        }

        /// <summary>
        /// Recomputed on every read from kind, quality and annexes through the overridable
        /// GetExpensive.
        /// </summary>
        public override int Price
        {
            get { return GetExpensive(); }
        }

        public ShieldKinds ShieldKind
        {
            get { return shield_kind; }
            set { shield_kind = value; }
        }

        /// <summary>
        /// The getter returns the stored value plus GetAnnexDefense, but the setter stores exactly
        /// what it is given. Writing back a value that was read therefore folds the annex bonus
        /// into the stored field.
        /// </summary>
        public int ShieldDefense
        {
            get { return shield_defense + this.GetAnnexDefense(); }
            set { shield_defense = value; }
        }

        /// <summary>
        /// Same asymmetry as ShieldDefense: reads add GetAnnexDR, writes store the raw value.
        /// </summary>
        public int DamageReduction
        {
            get { return damage_reduction + this.GetAnnexDR(); }
            set { damage_reduction = value; }
        }

        /// <summary>
        /// GetAnnexDefenseDR returns 0, so this reads back the stored value unchanged.
        /// </summary>
        public int DefenseDamageReduction
        {
            get { return defense_damage_reduction + this.GetAnnexDefenseDR(); }
            set { defense_damage_reduction = value; }
        }

        public int AglPenalty
        {
            get { return agl_penalty; }
            set { agl_penalty = value; }
        }

        public int DexPenalty
        {
            get { return dex_penalty; }
            set { dex_penalty = value; }
        }

        public int UseMagicPenalty
        {
            get { return use_magic_penalty; }
            set { use_magic_penalty = value; }
        }

        public QualityTypes Quality
        {
            get { return quality_type; }
            set { quality_type = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it show up on the next read of
        /// Price, UnderLevel and the annex-adjusted stats. ItemName and any bonuses already applied
        /// by SetSpecAnnex stay as they were.
        /// </summary>
        public List<ShieldAnnexTypes> AnnexList
        {
            get { return this.annex_lst; }
            set { this.annex_lst = value; }
        }

        /// <summary>
        /// Checks tiers in the order 1, 2, 3 and returns the bonus of the first one found (5, 10 or
        /// 15). A list holding both EnhanceDefense1 and EnhanceDefense3 therefore yields 5. A null
        /// list or a list without a defense tier gives 0.
        /// </summary>
        public int GetAnnexDefense()
        {
            if (annex_lst == null)
            {
                return 0;
            }

            if (this.annex_lst.Contains(ShieldAnnexTypes.EnhanceDefense1))
            {
                return 5;
            }
            else if (this.annex_lst.Contains(ShieldAnnexTypes.EnhanceDefense2))
            {
                return 10;
            }
            else if (this.annex_lst.Contains(ShieldAnnexTypes.EnhanceDefense3))
            {
                return 15;
            }

            return 0;
        }

        /// <summary>
        /// Same first-match lookup for the damage-reduction tiers, returning 1, 2 or 3.
        /// </summary>
        public int GetAnnexDR()
        {
            if (annex_lst == null)
            {
                return 0;
            }

            if (this.annex_lst.Contains(ShieldAnnexTypes.EnhanceDamageReduction1))
            {
                return 1;
            }
            else if (this.annex_lst.Contains(ShieldAnnexTypes.EnhanceDamageReduction2))
            {
                return 2;
            }
            else if (this.annex_lst.Contains(ShieldAnnexTypes.EnhanceDamageReduction3))
            {
                return 3;
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 for every shield.
        /// </summary>
        public int GetAnnexDefenseDR()
        {
            return 0;
        }

        /// <summary>
        /// Price is kind base × (quality rank + 1) + 1000 × the sum of rank² / 2 over all annexes,
        /// using integer division per annex. Example: a Large (200) Quality (rank 2) shield with
        /// ResistFire2 (rank 3) gives 200 × 3 = 600, plus 9 / 2 = 4, × 1000 = 4000, total 4600. A
        /// Cheap shield with no annexes costs exactly its kind base.
        /// </summary>
        public virtual int GetExpensive()
        {
            int exp = ShieldKinds2Expensive(this.ShieldKind);
            int q = Quality2Rank(this.Quality);
            int annex = 0;
            if (this.annex_lst != null)
            {
                foreach (ShieldAnnexTypes at in annex_lst)
                {
                    // Squaring and then halving makes high ranks dominate. Rank 6 adds 18, rank 5
                    // adds 12, rank 3 adds 4, and rank 1 adds 0 because 1 / 2 truncates.
                    int youin = Annex2Rank(at);
                    youin *= youin;
                    youin /= 2;
                    annex += youin;
                }
            }

            // The quality multiplier is rank + 1: Cheap ×1, Normal ×2, Quality ×3, HighQuality ×4.
            q += 1;
            exp *= q;
            annex *= 1000;

            return exp + annex;
        }

        /// <summary>
        /// Adds the kind rank, the quality rank and the ranks of every annex except Antique and
        /// Artistic ones, which add value but no rank. Example: Great (5), HighQuality (3),
        /// Artistic3 (skipped) and ResistStone (6) gives 5 + 3 + 6 = 14.
        /// </summary>
        public virtual int GetRank()
        {
            int ret = ShieldKinds2Rank(this.ShieldKind);
            int q = Quality2Rank(this.Quality);
            int annex = 0;
            if (this.annex_lst != null)
            {
                foreach (ShieldAnnexTypes at in annex_lst)
                {
                    switch (at)
                    {
                        case ShieldAnnexTypes.Antique1:
                        case ShieldAnnexTypes.Antique2:
                        case ShieldAnnexTypes.Antique3:
                        case ShieldAnnexTypes.Artistic1:
                        case ShieldAnnexTypes.Artistic2:
                        case ShieldAnnexTypes.Artistic3:
                            break;
                        default:
                            annex += Annex2Rank(at);
                            break;
                    }
                }

            }
            ret += q;
            ret += annex;
            return ret;
        }

        /// <summary>
        /// The base implementation returns an empty string. The method is virtual and may be
        /// overridden.
        /// </summary>
        public virtual string Details()
        {
            return "";
        }

        /// <summary>
        /// After the base data, writes version 1, then kind, quality, annex count and each annex,
        /// all as 32-bit ints. Defense, reductions, penalties and name are not written; they are
        /// rebuilt when read back. The version written here must match the one ReadCreateShield
        /// accepts.
        /// </summary>
        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int versionno = 1;
            w.Write(versionno);
            w.Write((int)shield_kind);
            w.Write((int)quality_type);

            // A null list is written as count 0 and reads back as a shield with no annexes and a
            // null list.
            if (this.annex_lst == null)
            {
                w.Write(0);
            }
            else
            {
                w.Write(annex_lst.Count);
                foreach (ShieldAnnexTypes at in annex_lst)
                {
                    w.Write((int)at);
                }
            }
        }

        /// <summary>
        /// Reads the layout Write emits after the base data, starting at the version number, so the
        /// reader must already be past the base fields. Any version other than 1 throws. The shield
        /// is rebuilt by CreateShield, so its stats and name come from kind, quality and annexes
        /// rather than from the stream.
        /// </summary>
        public static ShieldParameter ReadCreateShield(BinaryReader r)
        {
            int versionno = r.ReadInt32();
            if (versionno != 1)
            {
                throw new Exception("バージョンの不一致 ShieldParameter");
            }

            // Enum casts do not validate. An out-of-range kind gets no defaults from
            // SetDefaultParam and an empty kind name, and an out-of-range quality ranks as 0.
            int wk = r.ReadInt32();
            ShieldKinds sk = (ShieldKinds)wk;

            int q = r.ReadInt32();
            QualityTypes qt = (QualityTypes)q;

            int num_of_annex = r.ReadInt32();
            ShieldAnnexTypes at1 = ShieldAnnexTypes.Nothing;
            ShieldAnnexTypes at2 = ShieldAnnexTypes.Nothing;
            // Every annex int is read, even past the second, so that whatever follows in the
            // stream starts at the right offset. Only the first two are kept.
            for (int i = 0; i < num_of_annex; i++)
            {
                int a = r.ReadInt32();
                if (i == 0)
                {
                    at1 = (ShieldAnnexTypes)a;
                }
                else if (i == 1)
                {
                    at2 = (ShieldAnnexTypes)a;
                }
            }

            return CreateShield(sk, qt, at1, at2);
        }

        /// <summary>
        /// Copies by rebuilding: kind, quality and the first two annexes go through CreateShield.
        /// Anything else set on this instance, such as changed stats, penalties or a custom name,
        /// is replaced by freshly derived values rather than carried over.
        /// </summary>
        public override object Clone()
        {
            ShieldAnnexTypes at1 = ShieldAnnexTypes.Nothing, at2 = ShieldParameter.ShieldAnnexTypes.Nothing;
            if (this.annex_lst != null && this.annex_lst.Count > 0)
            {
                at1 = annex_lst[0];
                if (this.annex_lst.Count > 1)
                {
                    at2 = annex_lst[1];
                }
            }

            ShieldParameter spr = CreateShield(this.ShieldKind, this.Quality, at1, at2);
            return spr;
        }

        /// <summary>
        /// An undefined kind gives an empty string, which MakeName then appends as nothing.
        /// </summary>
        public static string GetShieldKindName(ShieldKinds wk)
        {
            switch (wk)
            {
                case ShieldKinds.Small:
                    return "スモールシールド";
                case ShieldKinds.Large:
                    return "ラージシールド";
                case ShieldKinds.Great:
                    return "グレートシールド";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Normal has an empty name, which makes MakeName leave the quality prefix off entirely.
        /// </summary>
        public static string GetQualityName(QualityTypes qt)
        {
            switch (qt)
            {
                case QualityTypes.Cheap:
                    return "チープ";
                case QualityTypes.Normal:
                    return "";
                case QualityTypes.Quality:
                    return "クオリティ";
                case QualityTypes.HighQuality:
                    return "ハイクオリティ";
            }

            return "";
        }

        /// <summary>
        /// Every tier carries its number in the name. Nothing and undefined values give an empty
        /// string.
        /// </summary>
        public static string GetAnnexName(ShieldAnnexTypes wp)
        {
            switch (wp)
            {
                case ShieldAnnexTypes.Nothing:
                    return "";
                case ShieldAnnexTypes.Antique1:
                    return "アンティーク1";
                case ShieldAnnexTypes.Antique2:
                    return "アンティーク2";
                case ShieldAnnexTypes.Antique3:
                    return "アンティーク3";
                case ShieldAnnexTypes.Artistic1:
                    return "アーティスティック1";
                case ShieldAnnexTypes.Artistic2:
                    return "アーティスティック2";
                case ShieldAnnexTypes.Artistic3:
                    return "アーティスティック3";
                case ShieldAnnexTypes.ResistFear:
                    return "レジストフィアー";
                case ShieldAnnexTypes.ResistPoison:
                    return "レジストポイゾン";
                case ShieldAnnexTypes.ResistDisease:
                    return "レジストディジーズ";
                case ShieldAnnexTypes.ResistTiredness:
                    return "レジストタイアドネス";
                case ShieldAnnexTypes.ResistCurse:
                    return "レジストカース";
                case ShieldAnnexTypes.ResistParalysis:
                    return "レジストパラライズ";
                case ShieldAnnexTypes.ResistStone:
                    return "レジストストーン";
                case ShieldAnnexTypes.ResistBlindness:
                    return "レジストブラインドネス";
                case ShieldAnnexTypes.ResistNegativeEnergy:
                    return "レジストネガティブエナジー";
                case ShieldAnnexTypes.ResistFire1:
                    return "レジストファイヤー1";
                case ShieldAnnexTypes.ResistFire2:
                    return "レジストファイヤー2";
                case ShieldAnnexTypes.ResistFire3:
                    return "レジストファイヤー3";
                case ShieldAnnexTypes.ResistCold1:
                    return "レジストコールド1";
                case ShieldAnnexTypes.ResistCold2:
                    return "レジストコールド2";
                case ShieldAnnexTypes.ResistCold3:
                    return "レジストコールド3";
                case ShieldAnnexTypes.ResistMagic1:
                    return "レジストマジック1";
                case ShieldAnnexTypes.ResistMagic2:
                    return "レジストマジック2";
                case ShieldAnnexTypes.ResistMagic3:
                    return "レジストマジック3";
                case ShieldAnnexTypes.EnhanceDefense1:
                    return "ディフェンス1";
                case ShieldAnnexTypes.EnhanceDefense2:
                    return "ディフェンス2";
                case ShieldAnnexTypes.EnhanceDefense3:
                    return "ディフェンス3";
                case ShieldAnnexTypes.EnhanceDamageReduction1:
                    return "ダメージリダクション1";
                case ShieldAnnexTypes.EnhanceDamageReduction2:
                    return "ダメージリダクション2";
                case ShieldAnnexTypes.EnhanceDamageReduction3:
                    return "ダメージリダクション3";
                case ShieldAnnexTypes.EnhanceStatusStrength1:
                    return "ストレングス1";
                case ShieldAnnexTypes.EnhanceStatusAgility1:
                    return "アジリティ1";
                case ShieldAnnexTypes.EnhanceStatusDexterity1:
                    return "デクステリティ1";
                case ShieldAnnexTypes.EnhanceStatusVitality1:
                    return "バイタリティ1";
                case ShieldAnnexTypes.EnhanceStatusIntelligence1:
                    return "インテリジェンス1";
                case ShieldAnnexTypes.EnhanceStatusSpiritual1:
                    return "スピリチュアル1";
                case ShieldAnnexTypes.EnhanceStatusCharisma1:
                    return "カリスマ1";
                case ShieldAnnexTypes.EnhanceStatusLuck1:
                    return "ラック1";
            }

            return "";
        }

        /// <summary>
        /// Tiers of the same family share one description, so the tier number appears only in
        /// GetAnnexName.
        /// </summary>
        public static string GetAnnexDetails(ShieldAnnexTypes wp)
        {
            switch (wp)
            {
                case ShieldParameter.ShieldAnnexTypes.Nothing:
                    return "";
                case ShieldAnnexTypes.Antique1:
                case ShieldAnnexTypes.Antique2:
                case ShieldAnnexTypes.Antique3:
                case ShieldAnnexTypes.Artistic1:
                case ShieldAnnexTypes.Artistic2:
                case ShieldAnnexTypes.Artistic3:
                    return "価値が上がる";
                case ShieldAnnexTypes.ResistFear:
                    return "恐怖を無効化する";
                case ShieldAnnexTypes.ResistPoison:
                    return "毒を無効化する";
                case ShieldAnnexTypes.ResistDisease:
                    return "病気を無効化する";
                case ShieldAnnexTypes.ResistTiredness:
                    return "疲労を無効化する";
                case ShieldAnnexTypes.ResistCurse:
                    return "呪いを無効化する";
                case ShieldAnnexTypes.ResistParalysis:
                    return "麻痺を無効化する";
                case ShieldAnnexTypes.ResistStone:
                    return "石化を無効化する";
                case ShieldAnnexTypes.ResistBlindness:
                    return "盲目を無効化する";
                case ShieldAnnexTypes.ResistNegativeEnergy:
                    return "死霊魔法の一部を無効化する";
                case ShieldAnnexTypes.ResistFire1:
                case ShieldAnnexTypes.ResistFire2:
                case ShieldAnnexTypes.ResistFire3:
                    return "炎によるダメージを軽減する";
                case ShieldAnnexTypes.ResistCold1:
                case ShieldAnnexTypes.ResistCold2:
                case ShieldAnnexTypes.ResistCold3:
                    return "冷気によるダメージを軽減する";
                case ShieldAnnexTypes.ResistMagic1:
                case ShieldAnnexTypes.ResistMagic2:
                case ShieldAnnexTypes.ResistMagic3:
                    return "一部の魔法を受けにくくする";
                case ShieldAnnexTypes.EnhanceDefense1:
                case ShieldAnnexTypes.EnhanceDefense2:
                case ShieldAnnexTypes.EnhanceDefense3:
                    return "防御力が上がる";
                case ShieldAnnexTypes.EnhanceDamageReduction1:
                case ShieldAnnexTypes.EnhanceDamageReduction2:
                case ShieldAnnexTypes.EnhanceDamageReduction3:
                    return "受けるダメージを軽減する";
                case ShieldAnnexTypes.EnhanceStatusStrength1:
                    return "力強さが増大する";
                case ShieldAnnexTypes.EnhanceStatusAgility1:
                    return "敏捷さが増大する";
                case ShieldAnnexTypes.EnhanceStatusDexterity1:
                    return "器用さが増大する";
                case ShieldAnnexTypes.EnhanceStatusVitality1:
                    return "生命力が増大する";
                case ShieldAnnexTypes.EnhanceStatusIntelligence1:
                    return "知能が増大する";
                case ShieldAnnexTypes.EnhanceStatusSpiritual1:
                    return "精神力が増大する";
                case ShieldAnnexTypes.EnhanceStatusCharisma1:
                    return "魅力が増大する";
                case ShieldAnnexTypes.EnhanceStatusLuck1:
                    return "運が増大する";
            }

            return "";
        }

        /// <summary>
        /// Builds the name as optional quality plus space, optional first annex plus space, the
        /// kind name, then optionally a connector and the second annex. It reads the fields at call
        /// time, so CreateShield calls it only after kind, quality and AnnexList are set. Example:
        /// a Normal Small shield with only ResistFire1 becomes the ResistFire1 name, a space and
        /// the Small name.
        /// </summary>
        public static string MakeName(ShieldParameter sp)
        {
            StringBuilder sb = new StringBuilder();

            string q = GetQualityName(sp.quality_type);
            if (!String.IsNullOrEmpty(q))
            {
                sb.Append(q);
                sb.Append(" ");
            }

            // Only index 0 goes before the kind. When CreateShield was given only at2, that annex
            // sits at index 0 and so appears here as a prefix.
            if (sp.annex_lst != null && sp.annex_lst.Count >= 1)
            {
                sb.Append(GetAnnexName(sp.annex_lst[0]));
                sb.Append(" ");
            }

            sb.Append(GetShieldKindName(sp.ShieldKind));

            if (sp.annex_lst != null && sp.annex_lst.Count >= 2)
            {
                // The second annex follows the kind name after a connector word. Entries beyond
                // index 1 are never named.
                sb.Append(" オブ ");
                sb.Append(GetAnnexName(sp.annex_lst[1]));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Overwrites the stored defense, damage reduction, defense damage reduction and all three
        /// penalties from kind and quality. This discards any annex bonus already added to those
        /// fields, which is why CreateShield calls it before SetSpecAnnex. Quality adds 0, 5, 10 or
        /// 15 to the kind's base defense; for example, Large at Quality gives 20 + 10 = 30. A kind
        /// outside the three defined ones leaves every field unchanged.
        /// </summary>
        public static void SetDefaultParam(ShieldParameter sp)
        {
            int defq = 0;

            // Cheap has no case and keeps defq at 0.
            switch (sp.quality_type)
            {
                case QualityTypes.Normal:
                    defq = 5;
                    break;
                case QualityTypes.Quality:
                    defq = 10;
                    break;
                case QualityTypes.HighQuality:
                    defq = 15;
                    break;
            }

            switch (sp.ShieldKind)
            {
                case ShieldKinds.Small:
                    sp.ShieldDefense = 10 + defq;
                    sp.DamageReduction = 1;
                    sp.DefenseDamageReduction = 2;
                    sp.AglPenalty = 5;
                    sp.DexPenalty = 0;
                    sp.use_magic_penalty = 10;
                    break;
                case ShieldKinds.Large:
                    sp.ShieldDefense = 20 + defq;
                    sp.DamageReduction = 2;
                    sp.DefenseDamageReduction = 4;
                    sp.AglPenalty = 10;
                    sp.DexPenalty = 5;
                    sp.use_magic_penalty = 20;
                    break;
                case ShieldKinds.Great:
                    sp.ShieldDefense = 40 + defq;
                    sp.DamageReduction = 3;
                    sp.DefenseDamageReduction = 8;
                    sp.AglPenalty = 25;
                    sp.DexPenalty = 20;
                    sp.use_magic_penalty = 40;
                    break;
            }
        }

        /// <summary>
        /// Base price per kind, which GetExpensive multiplies by the quality factor. An undefined
        /// kind prices at 0.
        /// </summary>
        public static int ShieldKinds2Expensive(ShieldKinds sk)
        {
            switch (sk)
            {
                case ShieldKinds.Small:
                    return 50;
                case ShieldKinds.Large:
                    return 200;
                case ShieldKinds.Great:
                    return 500;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The kind's contribution to GetRank. An undefined kind gives 0.
        /// </summary>
        public static int ShieldKinds2Rank(ShieldKinds sk)
        {
            switch (sk)
            {
                case ShieldKinds.Small:
                    return 1;
                case ShieldKinds.Large:
                    return 3;
                case ShieldKinds.Great:
                    return 5;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// For the four defined qualities the returned rank equals the enum's int value. The
        /// level-driven CreateShield relies on that equality when it subtracts q from the level and
        /// then casts q back to QualityTypes.
        /// </summary>
        public static int Quality2Rank(QualityTypes qt)
        {
            switch(qt)
            {
                case QualityTypes.Cheap:
                    return 0;
                case QualityTypes.Normal:
                    return 1;
                case QualityTypes.Quality:
                    return 2;
                case QualityTypes.HighQuality:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gives the rank of each annex, matching the enum's trailing comments. It drives
        /// UnderLevel, price, GetRank and the AnnexLevelList bucket each annex lands in. The
        /// highest value it returns is 6, and that sets the bucket count.
        /// </summary>
        public static int Annex2Rank(ShieldAnnexTypes at)
        {
            switch (at)
            {
                case ShieldAnnexTypes.Nothing:
                    return 0;
                case ShieldAnnexTypes.Antique1:
                    return 1;
                case ShieldAnnexTypes.Antique2:
                    return 3;
                case ShieldAnnexTypes.Antique3:
                    return 5;
                case ShieldAnnexTypes.Artistic1:
                    return 2;
                case ShieldAnnexTypes.Artistic2:
                    return 4;
                case ShieldAnnexTypes.Artistic3:
                    return 6;
                case ShieldAnnexTypes.ResistFear:
                    return 3;
                case ShieldAnnexTypes.ResistPoison:
                    return 3;
                case ShieldAnnexTypes.ResistDisease:
                    return 3;
                case ShieldAnnexTypes.ResistTiredness:
                    return 3;
                case ShieldAnnexTypes.ResistCurse:
                    return 4;
                case ShieldAnnexTypes.ResistParalysis:
                    return 5;
                case ShieldAnnexTypes.ResistStone:
                    return 6;
                case ShieldAnnexTypes.ResistBlindness:
                    return 6;
                case ShieldAnnexTypes.ResistNegativeEnergy:
                    return 6;
                case ShieldAnnexTypes.ResistFire1:
                    return 1;
                case ShieldAnnexTypes.ResistFire2:
                    return 3;
                case ShieldAnnexTypes.ResistFire3:
                    return 5;
                case ShieldAnnexTypes.ResistCold1:
                    return 1;
                case ShieldAnnexTypes.ResistCold2:
                    return 3;
                case ShieldAnnexTypes.ResistCold3:
                    return 5;
                case ShieldAnnexTypes.ResistMagic1:
                    return 1;
                case ShieldAnnexTypes.ResistMagic2:
                    return 3;
                case ShieldAnnexTypes.ResistMagic3:
                    return 5;
                case ShieldAnnexTypes.EnhanceDefense1:
                    return 1;
                case ShieldAnnexTypes.EnhanceDefense2:
                    return 3;
                case ShieldAnnexTypes.EnhanceDefense3:
                    return 5;
                case ShieldAnnexTypes.EnhanceDamageReduction1:
                    return 2;
                case ShieldAnnexTypes.EnhanceDamageReduction2:
                    return 4;
                case ShieldAnnexTypes.EnhanceDamageReduction3:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusStrength1:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusAgility1:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusDexterity1:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusVitality1:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusIntelligence1:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusSpiritual1:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusCharisma1:
                    return 6;
                case ShieldAnnexTypes.EnhanceStatusLuck1:
                    return 6;
            }

            return 0;
        }

        /// <summary>
        /// Groups every annex by rank into AnnexLevelList. Later calls return at once because the
        /// list is already non-null. With the current ranks, max is 6, so seven buckets are made:
        /// bucket 0 holds only Nothing, and buckets 1 to 6 each hold at least two annexes.
        /// </summary>
        public static void CreateAnnexLevelList()
        {
            if (AnnexLevelList != null)
            {
                return;
            }

            int max = 0;

            // Incrementing the enum walks the declared values in order, bounded by the last
            // declared value.
            for (ShieldAnnexTypes at = ShieldAnnexTypes.Nothing; at <= ShieldAnnexTypes.EnhanceStatusLuck1; at++)
            {
                int lv = Annex2Rank(at);
                if (lv > max)
                {
                    max = lv;
                }
            }

            // There are max + 1 buckets so that a rank can index the list directly, rank 0
            // included.
            AnnexLevelList = new List<List<ShieldAnnexTypes>>(max + 1);

            for (int i = 0; i < max + 1; i++)
            {
                AnnexLevelList.Add(new List<ShieldAnnexTypes>());
            }

            for (ShieldAnnexTypes at = ShieldAnnexTypes.Nothing; at <= ShieldAnnexTypes.EnhanceStatusLuck1; at++)
            {
                int lv = Annex2Rank(at);

                AnnexLevelList[lv].Add(at);
            }
        }

        /// <summary>
        /// Builds a shield from explicit parts. Annexes other than Nothing are stored in argument
        /// order; if only at2 is given, it becomes the sole entry at index 0. When both are
        /// Nothing, AnnexList stays null. Passing the same annex twice stores it twice, and
        /// SetSpecAnnex then applies it twice.
        /// </summary>
        public static ShieldParameter CreateShield(ShieldKinds sk, QualityTypes qt, ShieldAnnexTypes at1 = ShieldAnnexTypes.Nothing, ShieldAnnexTypes at2 = ShieldAnnexTypes.Nothing)
        {
            ShieldParameter wpr = new ShieldParameter();
            wpr.ShieldKind = sk;
            wpr.Quality = qt;
            if (at1 != ShieldAnnexTypes.Nothing && at2 != ShieldAnnexTypes.Nothing)
            {
                wpr.AnnexList = new List<ShieldAnnexTypes>(2);
                wpr.AnnexList.Add(at1);
                wpr.AnnexList.Add(at2);
            }
            else if (at1 != ShieldAnnexTypes.Nothing)
            {
                wpr.AnnexList = new List<ShieldAnnexTypes>(1);
                wpr.AnnexList.Add(at1);
            }
            else if (at2 != ShieldAnnexTypes.Nothing)
            {
                wpr.AnnexList = new List<ShieldAnnexTypes>(1);
                wpr.AnnexList.Add(at2);
            }

            // Order matters. Defaults overwrite the stat fields first, the name is then built from
            // the stored list, and only then do the annex effects add to the defaults. Calling
            // SetSpecAnnex first would lose its bonus to the overwrite.
            ShieldParameter.SetDefaultParam(wpr);
            wpr.ItemName = MakeName(wpr);
            SetSpecAnnex(wpr, at1);
            SetSpecAnnex(wpr, at2);

            return wpr;
        }

        // 指定レベルで盾を作成する
        public static ShieldParameter CreateShield(ShieldKinds sk, int lvl, Random rnd = null)
        {
            // Level 0 yields a Cheap shield with no annexes and touches neither rnd nor
            // AnnexLevelList. Any other level splits into a quality rank and up to two annex
            // ranks. For those levels AnnexLevelList must already exist, or reading its Count
            // throws, and a negative level makes Random.Next throw ArgumentOutOfRangeException.
            if (lvl == 0)
            {
                return CreateShield(sk, QualityTypes.Cheap);
            }

            // Passing a seeded Random makes the result reproducible, since the same instance is
            // used for every roll below.
            if (rnd == null)
            {
                rnd = item_rnd;
            }

            // 品質ランダム決定
            int q = 3;
            // q serves both as the quality rank and, through the final cast, as the QualityTypes
            // value. Levels 15 and above keep q = 3 (HighQuality). Below 5, m = min(lvl, 2), so
            // level 1 always gives q = 1. This cap keeps q from exceeding the level, so lvl - q is
            // never negative. Cheap never comes out of these rolls; only level 0 produces it.
            if (lvl < 5)
            {
                int m = lvl;
                if (m > 2)
                {
                    m = 2;
                }
                q = rnd.Next(m) + 1; // 1-2
            }
            else if (lvl < 10)
            {
                // Level is at least 5 here, so the clamp always sets m to 3.
                int m = lvl;
                if (m > 3)
                {
                    m = 3;
                }
                q = rnd.Next(m) + 1; // 1-3
            }
            else if (lvl < 15)
            {
                // Level is at least 10 here, so m is always 2.
                int m = lvl;
                if (m > 2)
                {
                    m = 2;
                }
                q = rnd.Next(m) + 2; // 2-3
            }

            // 残りのレベルで付加する
            int annexlv = lvl - q;

            // The rank budget left after quality is split greedily. The first annex takes up to
            // max, the second takes up to max of what remains, and the overflow still left in
            // annexlv later adds half of itself to both target ranks. Example: level 20 with q = 3
            // leaves 17, split into 6 and 6 with 5 left over.
            int annexlv1 = annexlv;
            // The highest rank that has a bucket, which is 6 with the current ranks.
            int max = AnnexLevelList.Count - 1;
            if (annexlv1 > max)
            {
                annexlv1 = max;
            }
            annexlv -= annexlv1;

            int annexlv2 = annexlv;
            if (annexlv2 > max)
            {
                annexlv2 = max;
            }
            annexlv -= annexlv2;

            // 以下のループで 十分なレベルがあるのに一つもつかない場合はlevelが1でも付加があることに注意
            ShieldAnnexTypes at1 = ShieldAnnexTypes.Nothing;
            // The target rank is Next(annexlv1) plus half the overflow, clamped to max. Next can
            // return 0, so the first annex can be skipped: level 7 with q = 2 gives annexlv1 = 5
            // and a target of 0 to 4, and a target of 0 runs no loop pass and leaves Nothing. At
            // level 20 the target is Next(6) + 2, which is 2 to 7 and then clamped to 6.
            if (annexlv1 > 0)
            {
                int t1 = rnd.Next(annexlv1) + annexlv / 2;
                if (t1 > max)
                {
                    t1 = max;
                }

                // Walks down from the target rank to the first non-empty bucket and picks one
                // annex from it uniformly. Buckets 1 to 6 are all filled, so the first pass
                // already picks whenever the target is at least 1.
                for (int i = t1; i > 0; i--)
                {
                    int num = AnnexLevelList[i].Count;
                    if (num > 0)
                    {
                        int j = rnd.Next(num);
                        at1 = AnnexLevelList[i][j];
                        break;
                    }
                }
            }

            ShieldAnnexTypes at2 = ShieldAnnexTypes.Nothing;
            // The second annex is rolled the same way against its own budget. No level-7 shield
            // gets one, because lvl - q is at most 6 there. A budget of 1 with no overflow also
            // rolls a target of 0.
            if (annexlv2 > 0)
            {
                int t1 = rnd.Next(annexlv2) + annexlv / 2;
                if (t1 > max)
                {
                    t1 = max;
                }

                for (int i = t1; i > 0; i--)
                {
                    int num = AnnexLevelList[i].Count;
                    if (num > 0)
                    {
                        int j = rnd.Next(num);
                        at2 = AnnexLevelList[i][j];
                        // A repeat of at1 is dropped rather than rerolled, so in that case the
                        // shield ends up with a single annex.
                        if (at2 != at1)
                        {
                            break;
                        }
                        else
                        {
                            at2 = ShieldAnnexTypes.Nothing; // 重複する場合は付加なし
                            break;
                        }
                    }
                }

            }

            // q is 1 to 3 here, so the cast gives Normal, Quality or HighQuality.
            return CreateShield(sk, (QualityTypes)q, at1, at2);
        }

        // 指定レベルで盾を作成する
        public static ShieldParameter CreateShield(int lvl, Random rnd = null)
        {
            // Picks Small, Large or Great uniformly with Next(3) and passes the same Random on, so
            // one seeded generator determines kind, quality and annexes.
            if (rnd == null)
            {
                rnd = item_rnd;
            }

            int rint = rnd.Next(3);
            ShieldKinds wk = (ShieldKinds)rint;
            return CreateShield(wk, lvl, rnd);
        }

        /// <summary>
        /// Each boolean resist getter returns true only when that exact annex is in the shield's
        /// list. A null shield or a null list gives false, so callers need not check for null
        /// first.
        /// </summary>
        public static bool GetResistFear(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistFear))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistPoison(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistPoison))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistDisease(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistDisease))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistTiredness(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistTiredness))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistCurse(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistCurse))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistParalyze(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistParalysis))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistStone(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistStone))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistBlindness(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistBlindness))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetResistNegativeEnergy(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistNegativeEnergy))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the tiers in the order 1, 2, 3 and returns 10, 20 or 30 for the first one found.
        /// With no fire tier, a null shield or a null list, it returns 0.
        /// </summary>
        public static int GetResistFire(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistFire1))
                {
                    return 10;
                }
                else if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistFire2))
                {
                    return 20;
                }
                else if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistFire3))
                {
                    return 30;
                }
            }
            return 0;
        }

        /// <summary>
        /// The same first-match tier lookup as GetResistFire, applied to the cold tiers.
        /// </summary>
        public static int GetResistCold(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistCold1))
                {
                    return 10;
                }
                else if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistCold2))
                {
                    return 20;
                }
                else if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistCold3))
                {
                    return 30;
                }
            }
            return 0;
        }

        /// <summary>
        /// The same first-match tier lookup again, applied to the magic tiers.
        /// </summary>
        public static int GetResistMagic(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistMagic1))
                {
                    return 10;
                }
                else if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistMagic2))
                {
                    return 20;
                }
                else if (ap.AnnexList.Contains(ShieldAnnexTypes.ResistMagic3))
                {
                    return 30;
                }
            }
            return 0;
        }

        /// <summary>
        /// Each status getter returns a flat 10 when its single-tier annex is present and 0
        /// otherwise, tolerating null like the resist getters.
        /// </summary>
        public static int GetStrength(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusStrength1))
                {
                    return 10;
                }
            }
            return 0;
        }

        public static int GetAgility(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusAgility1))
                {
                    return 10;
                }
            }
            return 0;
        }

        public static int GetDexterity(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusDexterity1))
                {
                    return 10;
                }
            }
            return 0;
        }

        public static int GetVitality(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusVitality1))
                {
                    return 10;
                }
            }
            return 0;
        }

        public static int GetIntelligence(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusIntelligence1))
                {
                    return 10;
                }
            }
            return 0;
        }

        public static int GetSpiritual(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusSpiritual1))
                {
                    return 10;
                }
            }
            return 0;
        }

        public static int GetCharisma(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusCharisma1))
                {
                    return 10;
                }
            }
            return 0;
        }

        public static int GetLuck(ShieldParameter ap)
        {
            if (ap != null && ap.AnnexList != null)
            {
                if (ap.AnnexList.Contains(ShieldAnnexTypes.EnhanceStatusLuck1))
                {
                    return 10;
                }
            }
            return 0;
        }

        // atを盾に反映させる
        public static void SetSpecAnnex(ShieldParameter ap, ShieldAnnexTypes at)
        {
            // Adds the annex's effect directly to the stored fields: defense tiers add 10, 20 or
            // 30, and damage-reduction tiers add 1, 2 or 3. Every other annex, Nothing included,
            // has no case and changes nothing. Each call adds again, so calling it twice for one
            // annex doubles the bonus. Example: a Small Normal shield stores 15; with
            // EnhanceDefense1 this raises it to 25, and ShieldDefense then reads 25 + 5 = 30.
            switch (at)
            {
                case ShieldAnnexTypes.EnhanceDefense1:
                    ap.shield_defense += 10;
                    break;
                case ShieldAnnexTypes.EnhanceDefense2:
                    ap.shield_defense += 20;
                    break;
                case ShieldAnnexTypes.EnhanceDefense3:
                    ap.shield_defense += 30;
                    break;
                case ShieldAnnexTypes.EnhanceDamageReduction1:
                    ap.damage_reduction += 1;
                    break;
                case ShieldAnnexTypes.EnhanceDamageReduction2:
                    ap.damage_reduction += 2;
                    break;
                case ShieldAnnexTypes.EnhanceDamageReduction3:
                    ap.damage_reduction += 3;
                    break;
            }
        }
    }
}
