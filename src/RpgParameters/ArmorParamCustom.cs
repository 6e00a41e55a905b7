/*
 * Defines special armor identified by a CustomArmorIDs value, and builds randomly enchanted armor.
 * Three factory methods each build one fixed item. Clone and ReadCreateArmorCustom both route back
 * through those factories by custom_id, so a copied or loaded item takes its stats from its
 * factory rather than from stored fields. UnderLevel and Price switch on the same id. GetSkillHide
 * and GetSkillEscape let other code read the thief robe's bonuses from any ArmorParameter.
 * CreateAnnexLightArmor and CreateAnnexHeavyArmor pick an armor kind at random and pass it to
 * CreateAnnexArmor, which chooses up to two annexes and a quality from a level budget before
 * calling CreateArmor.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// カスタム識別の防具パラメータ
    /// </summary>
    public class ArmorParamCustom : ArmorParameter
    {
        /// <summary>
        /// カスタムID
        /// </summary>
        protected CustomArmorIDs custom_id;
        /// <summary>
        /// カスタムIDの種類
        /// </summary>
        public enum CustomArmorIDs : int
        {
            /// <summary>
            /// Unknown is the zero value, so custom_id holds it until a factory assigns an id.
            /// UnderLevel and Price fall to their default branches for it, Clone throws on it, and
            /// ReadCreateArmorCustom returns null for it.
            /// </summary>
            Unknown = 0,             //!<不明
            RobeHide30 = 1,          //!<盗賊のローブ

            /// <summary>
            /// Write stores these numbers as ints and ReadCreateArmorCustom casts them back, so
            /// renumbering an existing member changes what saved data loads as.
            /// </summary>
            EyeGuardRobe = 2,        //!<アイガード・ローブ
            NegativeEnergyBlockRobe = 3,     //!<耐死霊魔法ローブ
        }
        /// <summary>
        /// アイテム種別の取得
        /// </summary>
        public override ItemParameter.ItemKinds ItemKind
        {
            get { return ItemParameter.ItemKinds.ArmorCustom; }
        }
        /// <summary>
        /// 使用条件 (必要な最小の階級)
        /// </summary>
        public override int UnderLevel
        {
            get
            {
                // The thief robe needs rank 1 and both special robes need rank 5. Unknown or any
                // id without a case yields 100.
                switch (custom_id)
                {
                    case CustomArmorIDs.RobeHide30:
                        return 1;
                    case CustomArmorIDs.EyeGuardRobe:
                        return 5;
                    case CustomArmorIDs.NegativeEnergyBlockRobe:
                        return 5;
                    default:
                        return 100;     
                }
            }
        }
        /// <summary>
        /// 価格
        /// </summary>
        public override int Price
        {
            get
            {
                // Any id without a case, including Unknown, gets a price of 1.
                switch (custom_id)
                {
                    case CustomArmorIDs.RobeHide30:
                        return 100;
                    case CustomArmorIDs.EyeGuardRobe:
                        return 30000;
                    case CustomArmorIDs.NegativeEnergyBlockRobe:
                        return 30000;
                    default:
                        return 1;
                }
            }
        }
        /// <summary>
        /// ArmorCustom
        /// </summary>
        public ArmorParamCustom() :
            base()
        {

        }
        //---------------シリアライズと複製-------

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="w"></param>
        public override void Write(BinaryWriter w)
        {
            // Writes a header of version, name and item kind, followed by a second version and the
            // id. Only the id is used to rebuild the item, because every other value comes from
            // its factory.
            int ver = 1; //!<バージョン
            w.Write(ver);
            w.Write(ItemName);
            w.Write((int)ItemKind);
            int ver2 = 1;
            w.Write(ver2);
            w.Write((int)custom_id);
        }
        /// <summary>
        /// 読み込んで作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static ArmorParamCustom ReadCreateArmorCustom(BinaryReader r)
        {
            // Reads only the last two values that Write emits (the second version and the id), so
            // the reader must already be past the version, name and kind header.
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 ArmorParamCustom");
            }
            int iid = r.ReadInt32();
            CustomArmorIDs cID = (CustomArmorIDs)iid;
            switch (cID)
            {
                case CustomArmorIDs.RobeHide30:
                    return CreateHideRobe();
                case CustomArmorIDs.EyeGuardRobe:
                    return CreateEyeGuardRobe();
                case CustomArmorIDs.NegativeEnergyBlockRobe:
                    return CreateNegativeEnergyBlockRobe();
                // An unrecognised id returns null instead of throwing, so callers must check the
                // result.
                default:
                    return null;
            }
        }
        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Builds a fresh item from the factory for this id instead of copying fields. Any
            // change made to this instance after creation is therefore not carried into the copy.
            switch (custom_id)
            {
                case CustomArmorIDs.RobeHide30:
                    return CreateHideRobe();
                case CustomArmorIDs.EyeGuardRobe:
                    return CreateEyeGuardRobe();
                case CustomArmorIDs.NegativeEnergyBlockRobe:
                    return CreateNegativeEnergyBlockRobe();
                default:
                    // Unlike the read path, which returns null, cloning an Unknown or unlisted id
                    // throws.
                    throw new Exception("不明なID ArmorParamCustom");
            }
        }
        //-------盗賊のローブ-------------

        /// <summary>
        /// 盗賊のローブの作成
        /// </summary>
        /// <returns></returns>
        public static ArmorParamCustom CreateHideRobe()
        {
            ArmorParamCustom apc = new ArmorParamCustom();
            // Kind and quality are assigned before SetDefaultParam so that call receives them. The
            // name and custom_id are set only after it.
            apc.ArmorKind = ArmorKinds.Robe;
            apc.Quality = QualityTypes.Cheap;
            ArmorParameter.SetDefaultParam(apc);
            apc.ItemName = "盗賊のローブ";
            apc.custom_id = CustomArmorIDs.RobeHide30;
            return apc;
        }
        /// <summary>
        /// 盗賊のローブによる隠れる値上昇
        /// </summary>
        /// <param name="ap"></param>
        /// <returns></returns>
        public static int GetSkillHide(ArmorParameter ap)
        {
            // Returns 30 only when the armor is an ArmorParamCustom holding the thief robe id.
            // Null, other armor classes and other custom ids all give 0.
            if (ap == null) { return 0; }
            if (!(ap is ArmorParamCustom)) { return 0; }
            ArmorParamCustom apc = (ArmorParamCustom)ap;
            if (apc.custom_id == CustomArmorIDs.RobeHide30)
            {
                return 30;
            }
            return 0;
        }
        /// <summary>
        /// 盗賊のローブによる逃げる値上昇
        /// </summary>
        /// <param name="ap"></param>
        /// <returns></returns>
        public static int GetSkillEscape(ArmorParameter ap)
        {
            // Uses the same checks as GetSkillHide. The thief robe adds 20, and everything else
            // adds 0.
            if (ap == null) { return 0; }
            if (!(ap is ArmorParamCustom)) { return 0; }
            ArmorParamCustom apc = (ArmorParamCustom)ap;
            if (apc.custom_id == CustomArmorIDs.RobeHide30)
            {
                return 20;
            }
            return 0;
        }
        //--------特殊防具---------
        /// <summary>
        /// アイガードローブ作成
        /// </summary>
        /// <returns></returns>
        public static ArmorParamCustom CreateEyeGuardRobe()
        {
            ArmorParamCustom apc = new ArmorParamCustom();
            apc.quality_type = QualityTypes.Normal;
            apc.ArmorKind = ArmorKinds.Robe;
            ArmorParameter.SetDefaultParam(apc);
            // The annex list is replaced rather than appended to, so after this factory it holds
            // exactly one resistance.
            apc.AnnexList = new List<ArmorAnnexTypes>(1);
            apc.AnnexList.Add(ArmorAnnexTypes.ResistBlindness);
            apc.ItemName = "アイガード ローブ ";
            apc.custom_id = CustomArmorIDs.EyeGuardRobe;
            return apc;
        }
        /// <summary>
        /// 耐死霊魔法ローブ作成
        /// </summary>
        /// <returns></returns>
        public static ArmorParamCustom CreateNegativeEnergyBlockRobe()
        {
            ArmorParamCustom apc = new ArmorParamCustom();
            apc.quality_type = QualityTypes.Normal;
            apc.ArmorKind = ArmorKinds.Robe;
            ArmorParameter.SetDefaultParam(apc);
            apc.AnnexList = new List<ArmorAnnexTypes>(1);
            apc.AnnexList.Add(ArmorAnnexTypes.ResistNegativeEnergy);
            apc.ItemName = "耐死霊魔法 ローブ ";
            apc.custom_id = CustomArmorIDs.NegativeEnergyBlockRobe;
            return apc;
        }

        /// <summary>
        /// 呪文の付加のある軽装防具を作成する
        /// </summary>
        /// <param name="lvl"></param>
        /// <param name="rnd"></param>
        /// <param name="alst"></param>
        /// <returns></returns>
        public static ArmorParameter CreateAnnexLightArmor(int lvl, Random rnd,
            List<ArmorAnnexTypes> alst)
        {
            ArmorKinds ak = ArmorKinds.LeatherArmor;
            // Next(2) returns 0 or 1, which gives ChainMail and LeatherArmor an even chance.
            int kind = rnd.Next(2);
            if (kind == 0)
            {
                ak = ArmorKinds.ChainMail;
            }
            return CreateAnnexArmor(ak, lvl, rnd, alst);
        }
        /// <summary>
        /// 呪文の付加がある重装防具を作成する
        /// </summary>
        /// <param name="lvl"></param>
        /// <param name="rnd"></param>
        /// <param name="alst"></param>
        /// <returns></returns>
        public static ArmorParameter CreateAnnexHeavyArmor(int lvl, Random rnd,
            List<ArmorAnnexTypes> alst)
        {
            ArmorKinds ak = ArmorKinds.ScaleArmor;
            // Next(2) returns 0 or 1, which gives PlateArmor and ScaleArmor an even chance.
            int kind = rnd.Next(2);
            if (kind == 0)
            {
                ak = ArmorKinds.PlateArmor;
            }
            return CreateAnnexArmor(ak, lvl, rnd, alst);
        }
        /// <summary>
        /// 呪文の付加がある防具を作成する
        /// </summary>
        /// <param name="wk"></param>
        /// <param name="lvl"></param>
        /// <param name="rnd"></param>
        /// <param name="alst"></param>
        /// <returns></returns>
        public static ArmorParameter CreateAnnexArmor(ArmorKinds wk, int lvl, Random rnd,
            List<ArmorAnnexTypes> alst)
        {
            //レベル以下の範囲に抑え込む
            List<ArmorAnnexTypes> vlst = new List<ArmorAnnexTypes>(2);
            int apos;
            ArmorAnnexTypes atp;
            int wgt;
            // Draws annexes at random without replacement and keeps each one whose rank is below
            // lvl. It stops when two are kept or alst runs out. Drawn entries are removed from the
            // caller's list, so this call consumes alst.
            while (vlst.Count < 2)
            {
                apos = rnd.Next(alst.Count);
                atp = alst[apos];
                alst.RemoveAt(apos);
                wgt = Annex2Rank(atp);
                // Each annex is tested alone against lvl. The two ranks together are limited only
                // through the quality step below.
                if (wgt < lvl)
                {
                    vlst.Add(atp);
                }
                if (alst.Count == 0) { break; }
            }
            //品質を決める
            ArmorAnnexTypes atp1 = ArmorAnnexTypes.Nothing;
            ArmorAnnexTypes atp2 = ArmorAnnexTypes.Nothing;
            // A slot with no kept annex stays Nothing and still goes through Annex2Rank below.
            if (vlst.Count > 0)
            {
                atp1 = vlst[0];
            }
            if (vlst.Count > 1)
            {
                atp2 = vlst[1];
            }
            int wgt1 = Annex2Rank(atp1);
            int wgt2 = Annex2Rank(atp2);
            // Whatever is left of lvl after both annex ranks and one more point sets the base
            // quality. For example, lvl 6 with ranks 2 and 1 gives 6-2-1-1 = 2, which selects
            // Quality.
            int wgt0 = lvl - wgt1 - wgt2 - 1;//ベースとなる品質の重み
            QualityTypes qt = QualityTypes.Cheap;
            switch (wgt0)
            {
                case 1:
                    qt = QualityTypes.Normal;
                    break;
                case 2:
                    qt = QualityTypes.Quality;
                    break;
                // A remainder of zero or less leaves Cheap, and any remainder above 2 gives
                // HighQuality.
                default:
                    if (wgt0 > 2) { qt = QualityTypes.HighQuality; }
                    break;
            }
            //作成
            ArmorParameter ap = CreateArmor(wk, qt, atp1, atp2);
            return ap;
        }

    }
}
