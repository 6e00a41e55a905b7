/*
 * Defines the base item: virtual properties give a default kind, use type, quality level and
 * price, and bit tests on ItemType derive camp, fight and equip usability. Saving writes a
 * version, the name and the kind. ReadCreate reads that header back and hands the rest of the
 * stream to the factory for that kind.
 */
using System;
using System.IO;

namespace RpgParameters {
    public class ItemParameter : ICloneable {
        public static Random item_rnd = new Random();
        public enum ItemKinds {
            Jewelry =   0,
            Potion =    1,
            Weapon =    2,
            Armor =     3,
            Shield =    4,
            WeaponCustom = 5,
            ArmorCustom =  6,
            ShieldCustom = 7
        }
        // Item の有効利用区分
        public enum ItemTypes {
            /// <summary>
            /// Each value is a single bit, so values can be combined with |, and each Is property
            /// below tests one bit.
            /// </summary>
            Nothing =       0x00,       // 無効
            UsableCamp =    0x01,       // キャンプ使用可能
            UsableFight =   0x02,       // 戦闘使用可能
            Equipable =     0x04,       // 装備可能
            Passive =       0x08        // 装備時常時有効        
        }

        protected string item_name = "";

        // === プロパティ =============================================================
        // アイテム名の設定と参照はここから行う
        public virtual string ItemName {
            get { return item_name; }
            set {
                // Null or empty input is stored as "no name", but the field starts as "", so the
                // getter returns "" until the setter has run.
                if (string.IsNullOrEmpty(value)) { item_name = "no name"; }
                else { item_name = String.Copy(value); } }
        }
        // アイテム使用区分
        public virtual RpgParameters.ItemParameter.ItemTypes ItemType {
            // The base reports Nothing, so IsUsableCamp, IsUsableFight and IsEquipableItem are all
            // false unless this property is overridden.
            get { return RpgParameters.ItemParameter.ItemTypes.Nothing; }
        }
        // アイテム種別
        public virtual ItemKinds ItemKind {
            get { return ItemKinds.Jewelry; }
        }  
        // アイテム品質レベル
        public virtual int UnderLevel {
            get { return 0; }
        }
        // アイテム価格
        public virtual int Price {
            get { return 1; }
        }
        // 使用区分別による判別
        public bool IsUsableCamp
        { get { return (ItemType & ItemTypes.UsableCamp) == ItemTypes.UsableCamp; } }
        public bool IsUsableFight
        { get { return (ItemType & ItemTypes.UsableFight) == ItemTypes.UsableFight; } }
        public bool IsEquipableItem
        { get { return (ItemType & ItemTypes.Equipable) == ItemTypes.Equipable; } }

        // === シリアライズ =============================================================
        // Serialize save
        public virtual void Write(BinaryWriter w) {
            // The header order of version, name, kind must match ReadCreate, which reads the same
            // three values in that order.
            Int32 ver = 1;
            w.Write(ver);
            w.Write(ItemName);
            w.Write((int)ItemKind);
        }   // read 用
        public virtual void Read(BinaryReader r) {
        }

        // パラメータの作成
        public static ItemParameter ReadCreate(BinaryReader r) {
            int ver = r.ReadInt32();
            if (ver != 1) throw new Exception("バージョンの不一致 ItemParameter");
            // The name is read only to move past it; the subclass factory then reads from the
            // position after the kind.
            r.ReadString();
            int n = r.ReadInt32();
            ItemKinds ik = (ItemKinds)n; 
            switch (ik) {
                case ItemKinds.Jewelry:     return JewelryParameter.ReadCreateJewelry(r);
                case ItemKinds.Potion:      return PotionParameter.ReadCreatePotion(r);
                case ItemKinds.Weapon:      return WeaponParameter.ReadCreateWeapon(r);
                case ItemKinds.Armor:       return ArmorParameter.ReadCreateArmor(r);
                case ItemKinds.Shield:      return ShieldParameter.ReadCreateShield(r);
                case ItemKinds.WeaponCustom: return WeaponParamCustom.ReadCreateWeaponCustom(r);
                case ItemKinds.ArmorCustom: return ArmorParamCustom.ReadCreateArmorCustom(r);
                case ItemKinds.ShieldCustom: return ShieldParamCustom.ReadCreateShieldCustom(r);
            }
            // An integer that matches no ItemKinds member yields null instead of an exception, so
            // callers must handle null.
            return null;
        }

        // === Clone Copy =============================================================
        //-------------------------------------------------------------------------------
        //  クローンの作成
        //-------------------------------------------------------------------------------
        public virtual object Clone() {
            // Creates a fresh base instance with default fields and copies no name, so ToString on
            // the clone returns "".
            ItemParameter cp = new ItemParameter();
            return cp;
        }

        public override string ToString() {
            return ItemName; }

    }
}
