/*
 * Shop dialog where the player buys items from a fixed catalogue and sells items held either in
 * the shared storage or in one character's baggage. Init stores references to the character list
 * and storage list, copies the gold amount and storage capacity, fills the shop list from
 * CreateShopItem and appends each character name to the combo box, then calls InitSouko. The field
 * index mirrors the combo selection: 0 means storage and n means ref_clst[n - 1], and every
 * handler maps it the same way. Buying and selling change the shared lists in place and the
 * private gold copy, then InitSouko redraws the left list and the gold label. Both list boxes are
 * owner-drawn, so their visible text comes from the two DrawItem handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 商店（アイテムの売買・倉庫ののやり取り）
    /// </summary>
    public class ShopForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox listBoxSouko;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxShop;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonSell;
        private System.Windows.Forms.Button buttonBuy;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button buttonEquip;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label labelGold;
        private System.Windows.Forms.Button buttonShopItem;
        private System.Windows.Forms.Button buttonShopItemSouko;
        /// <summary>
        /// Current combo selection: 0 selects the storage list, 1 and above select ref_clst[index -
        /// 1]. It starts at 0, so the first InitSouko shows storage.
        /// </summary>
        private int index;
        /// <summary>
        /// Storage capacity checked only when buying into storage; character baggage uses a fixed
        /// limit of 10 in buttonBuy_Click instead.
        /// </summary>
        private int maxItemNum;

        /// <summary>
        /// Same list instance the caller passed in, so baggage added or removed here is visible to
        /// the caller without copying back.
        /// </summary>
        protected List<CharStatus> ref_clst;
        /// <summary>
        /// Storage list shared with the caller the same way; buying appends clones to it and
        /// selling removes from it directly.
        /// </summary>
        protected List<ItemParameter> ref_items;
        /// <summary>
        /// Gold is an int passed by value, so purchases and sales change only this field; the
        /// updated amount reaches the caller only through GetGold.
        /// </summary>
        protected int ref_gold;

        // アイテム詳細
        private WeaponDetailsForm weapon_dlg;
        /// <summary>
        /// The detail dialogs are created on first use by either detail button and then reused;
        /// Init is called before every ShowDialog to load the selected item.
        /// </summary>
        private ShieldDetailsForm shield_dlg;
        private ArmorDetailsForm armor_dlg;
        private PotionDetailsForm pot_dlg;

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, so only the base class
            // runs and the managed container is left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            listBoxSouko = new System.Windows.Forms.ListBox();
            panel1 = new System.Windows.Forms.Panel();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            listBoxShop = new System.Windows.Forms.ListBox();
            panel3 = new System.Windows.Forms.Panel();
            labelGold = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            buttonSell = new System.Windows.Forms.Button();
            buttonBuy = new System.Windows.Forms.Button();
            panel4 = new System.Windows.Forms.Panel();
            buttonShopItem = new System.Windows.Forms.Button();
            buttonEquip = new System.Windows.Forms.Button();
            buttonOk = new System.Windows.Forms.Button();
            buttonShopItemSouko = new System.Windows.Forms.Button();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(listBoxSouko);
            splitContainer1.Panel1.Controls.Add(panel1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(listBoxShop);
            splitContainer1.Panel2.Controls.Add(panel3);
            splitContainer1.Panel2.Controls.Add(panel2);
            splitContainer1.Panel2.Controls.Add(panel4);
            splitContainer1.Size = new System.Drawing.Size(624, 306);
            splitContainer1.SplitterDistance = 217;
            splitContainer1.TabIndex = 1;
            // 
            // listBoxSouko
            // 
            listBoxSouko.Dock = System.Windows.Forms.DockStyle.Fill;
            listBoxSouko.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            listBoxSouko.FormattingEnabled = true;
            listBoxSouko.ItemHeight = 12;
            listBoxSouko.Location = new System.Drawing.Point(0, 72);
            listBoxSouko.Name = "listBoxSouko";
            listBoxSouko.Size = new System.Drawing.Size(217, 234);
            listBoxSouko.TabIndex = 1;
            listBoxSouko.DrawItem += new System.Windows.Forms.DrawItemEventHandler(listBoxSouko_DrawItem);
            // 
            // panel1
            // 
            panel1.Controls.Add(buttonShopItemSouko);
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(217, 72);
            panel1.TabIndex = 0;
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] {
            "倉庫"});
            comboBox1.Location = new System.Drawing.Point(11, 5);
            comboBox1.Name = "comboBox1";
            comboBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            comboBox1.Size = new System.Drawing.Size(145, 20);
            comboBox1.TabIndex = 1;
            comboBox1.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(156, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(52, 12);
            label1.TabIndex = 0;
            label1.Text = "のアイテム";
            // 
            // listBoxShop
            // 
            listBoxShop.Dock = System.Windows.Forms.DockStyle.Fill;
            listBoxShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            listBoxShop.FormattingEnabled = true;
            listBoxShop.ItemHeight = 12;
            listBoxShop.Location = new System.Drawing.Point(64, 72);
            listBoxShop.Name = "listBoxShop";
            listBoxShop.Size = new System.Drawing.Size(239, 234);
            listBoxShop.TabIndex = 2;
            listBoxShop.DrawItem += new System.Windows.Forms.DrawItemEventHandler(listBoxShop_DrawItem);
            // 
            // panel3
            // 
            panel3.Controls.Add(labelGold);
            panel3.Controls.Add(label2);
            panel3.Dock = System.Windows.Forms.DockStyle.Top;
            panel3.Location = new System.Drawing.Point(64, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(239, 72);
            panel3.TabIndex = 1;
            // 
            // labelGold
            // 
            labelGold.AutoSize = true;
            labelGold.Location = new System.Drawing.Point(8, 38);
            labelGold.Name = "labelGold";
            labelGold.Size = new System.Drawing.Size(41, 12);
            labelGold.TabIndex = 2;
            labelGold.Text = "所持金";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(76, 12);
            label2.TabIndex = 0;
            label2.Text = "商店のアイテム";
            // 
            // panel2
            // 
            panel2.Controls.Add(buttonSell);
            panel2.Controls.Add(buttonBuy);
            panel2.Dock = System.Windows.Forms.DockStyle.Left;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(64, 306);
            panel2.TabIndex = 0;
            // 
            // buttonSell
            // 
            buttonSell.Location = new System.Drawing.Point(8, 120);
            buttonSell.Name = "buttonSell";
            buttonSell.Size = new System.Drawing.Size(40, 24);
            buttonSell.TabIndex = 1;
            buttonSell.Text = "売る";
            buttonSell.UseVisualStyleBackColor = true;
            buttonSell.Click += new System.EventHandler(buttonSell_Click);
            // 
            // buttonBuy
            // 
            buttonBuy.Location = new System.Drawing.Point(8, 80);
            buttonBuy.Name = "buttonBuy";
            buttonBuy.Size = new System.Drawing.Size(40, 24);
            buttonBuy.TabIndex = 0;
            buttonBuy.Text = "買う";
            buttonBuy.UseVisualStyleBackColor = true;
            buttonBuy.Click += new System.EventHandler(buttonBuy_Click);
            // 
            // panel4
            // 
            panel4.Controls.Add(buttonShopItem);
            panel4.Controls.Add(buttonEquip);
            panel4.Controls.Add(buttonOk);
            panel4.Dock = System.Windows.Forms.DockStyle.Right;
            panel4.Location = new System.Drawing.Point(303, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(100, 306);
            panel4.TabIndex = 3;
            // 
            // buttonShopItem
            // 
            buttonShopItem.Location = new System.Drawing.Point(8, 72);
            buttonShopItem.Name = "buttonShopItem";
            buttonShopItem.Size = new System.Drawing.Size(80, 24);
            buttonShopItem.TabIndex = 2;
            buttonShopItem.Text = "アイテム詳細";
            buttonShopItem.UseVisualStyleBackColor = true;
            buttonShopItem.Click += new System.EventHandler(buttonShopItem_Click);
            // 
            // buttonEquip
            // 
            buttonEquip.Location = new System.Drawing.Point(8, 38);
            buttonEquip.Name = "buttonEquip";
            buttonEquip.Size = new System.Drawing.Size(80, 24);
            buttonEquip.TabIndex = 1;
            buttonEquip.Text = "装備";
            buttonEquip.UseVisualStyleBackColor = true;
            buttonEquip.Click += new System.EventHandler(buttonEquip_Click);
            // 
            // buttonOk
            // 
            buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOk.Location = new System.Drawing.Point(8, 8);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(80, 24);
            buttonOk.TabIndex = 0;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonShopItemSouko
            // 
            buttonShopItemSouko.Location = new System.Drawing.Point(11, 31);
            buttonShopItemSouko.Name = "buttonShopItemSouko";
            buttonShopItemSouko.Size = new System.Drawing.Size(80, 24);
            buttonShopItemSouko.TabIndex = 3;
            buttonShopItemSouko.Text = "アイテム詳細";
            buttonShopItemSouko.UseVisualStyleBackColor = true;
            buttonShopItemSouko.Click += new System.EventHandler(buttonShopItemSouko_Click);
            // 
            // ShopForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(624, 306);
            Controls.Add(splitContainer1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShopForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "商店";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Builds the controls only; both lists stay empty and ref_clst is null until Init runs, so
        /// Init must be called before the form is shown.
        /// </summary>
        public ShopForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once before showing the form; every later handler indexes ref_clst and
        /// ref_items set here.
        /// </summary>
        public void Init(List<CharStatus> clst, List<ItemParameter> itms, int gold, int maxItemNum)
        {
            ref_clst = clst;
            ref_items = itms;
            // Copied by value; the caller's variable is not updated by anything in this form.
            ref_gold = gold;
            this.maxItemNum = maxItemNum;

            // The catalogue is rebuilt from scratch on each call, so each shop entry is a fresh
            // object not shared with any inventory.
            List<ItemParameter> shopitems = CreateShopItem();
            foreach (ItemParameter itm in shopitems)
            {
                listBoxShop.Items.Add(itm);
            }

            // The designer already put the storage entry at combo position 0, so character i lands
            // at position i + 1, which is what every index - 1 lookup depends on.
            for (int i = 0; i < ref_clst.Count; i++)
            {
                comboBox1.Items.Add(ref_clst[i].CharName);
            }

            // Fills the left list for index 0 (storage) and sets the gold label text.
            InitSouko();
        }

        /// <summary>
        /// Refreshes the gold label and rebuilds the left list from whichever source index selects;
        /// called after every purchase, sale or equip change.
        /// </summary>
        public void InitSouko()
        {
            labelGold.Text = "所持金　" + ref_gold.ToString() + "G";
            listBoxSouko.Items.Clear();

            // Example: index 0 lists ref_items; index 2 lists ref_clst[1].BaggageItems.
            if (index == 0)
            {
                for (int i = 0; i < ref_items.Count; i++)
                {
                    listBoxSouko.Items.Add(ref_items[i]);
                }
            }
            else
            {
                // Subtract one because combo position 0 is the storage entry, not a character.
                int index_num = index - 1;
                for (int i = 0; i < ref_clst[index_num].BaggageItems.Count; i++)
                {
                    listBoxSouko.Items.Add(ref_clst[index_num].BaggageItems[i]);
                }
            }

            // Setting SelectedIndex raises SelectedIndexChanged only when the value changes; on
            // the first call from Init it goes from -1 to 0, so the handler fills the same list a
            // second time with the same content.
            comboBox1.SelectedIndex = index;
        }

        /// <summary>
        /// Opens the equipment dialog for the selected character; with storage selected nothing is
        /// shown, though the form is still created and disposed by the using block.
        /// </summary>
        private void buttonEquip_Click(object sender, EventArgs e)
        {
            using (EquipForm form = new EquipForm())
            {
                if (index != 0)
                {
                    int number = index - 1;
                    form.Init(ref_clst[number]);
                    form.ShowDialog();

                    // Equipping can change which items count as equipped, so the list is redrawn
                    // to update the "E: " markers.
                    InitSouko();
                }
            }
        }

        /// <summary>
        /// Builds the fixed catalogue in display order: five Heal potions with second arguments 1
        /// to 5, one of each potion id from RemoveBlindness to RemoveNegativeEnergy, Dagger to
        /// GreatHammer and ShortBow to GreatCrossBow in Cheap then Normal quality, a custom club,
        /// Robe to PlateArmor in both qualities plus three custom robes, then Small to Large
        /// shields in both qualities plus two custom shields.
        /// </summary>
        private List<ItemParameter> CreateShopItem()
        {
            List<ItemParameter> lst = new List<ItemParameter>();
            for (int i = 0; i < 5; i++)
            {
                PotionParameter itm = new PotionParameter(PotionParameter.CustomPotionIDs.Heal, (i + 1));
                lst.Add(itm);
            }
            // Incrementing the enum visits every underlying value between the two bounds
            // inclusive, so the range depends on the declaration order of the enum members.
            for (PotionParameter.CustomPotionIDs id = PotionParameter.CustomPotionIDs.RemoveBlindness; id <= PotionParameter.CustomPotionIDs.RemoveNegativeEnergy; id++)
            {
                PotionParameter itm = new PotionParameter(id, 1);
                lst.Add(itm);
            }

            // Each weapon loop creates items with both annex slots set to Nothing; only the kind
            // and quality differ between entries.
            for (WeaponParameter.WeaponKinds kd = WeaponParameter.WeaponKinds.Dagger; kd <= WeaponParameter.WeaponKinds.GreatHammer; kd++)
            {
                WeaponParameter itm = WeaponParameter.CreateWeapon(kd, WeaponParameter.QualityTypes.Cheap, WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
                lst.Add(itm);
            }
            for (WeaponParameter.WeaponKinds kd = WeaponParameter.WeaponKinds.Dagger; kd <= WeaponParameter.WeaponKinds.GreatHammer; kd++)
            {
                WeaponParameter itm = WeaponParameter.CreateWeapon(kd, WeaponParameter.QualityTypes.Normal, WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
                lst.Add(itm);
            }
            for (WeaponParameter.WeaponKinds kd = WeaponParameter.WeaponKinds.ShortBow; kd <= WeaponParameter.WeaponKinds.GreatCrossBow; kd++)
            {
                WeaponParameter itm = WeaponParameter.CreateWeapon(kd, WeaponParameter.QualityTypes.Cheap, WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
                lst.Add(itm);
            }
            for (WeaponParameter.WeaponKinds kd = WeaponParameter.WeaponKinds.ShortBow; kd <= WeaponParameter.WeaponKinds.GreatCrossBow; kd++)
            {
                WeaponParameter itm = WeaponParameter.CreateWeapon(kd, WeaponParameter.QualityTypes.Normal, WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
                lst.Add(itm);
            }
            // Added once after the bow loops, so it appears between the bows and the armor in the
            // list.
            WeaponParamCustom club = WeaponParamCustom.CreateClubSlime();
            lst.Add(club);

            for (ArmorParameter.ArmorKinds kd = ArmorParameter.ArmorKinds.Robe; kd <= ArmorParameter.ArmorKinds.PlateArmor; kd++)
            {
                ArmorParameter itm = ArmorParameter.CreateArmor(kd, ArmorParameter.QualityTypes.Cheap, ArmorParameter.ArmorAnnexTypes.Nothing, ArmorParameter.ArmorAnnexTypes.Nothing);
                lst.Add(itm);
            }
            for (ArmorParameter.ArmorKinds kd = ArmorParameter.ArmorKinds.Robe; kd <= ArmorParameter.ArmorKinds.PlateArmor; kd++)
            {
                ArmorParameter itm = ArmorParameter.CreateArmor(kd, ArmorParameter.QualityTypes.Normal, ArmorParameter.ArmorAnnexTypes.Nothing, ArmorParameter.ArmorAnnexTypes.Nothing);
                lst.Add(itm);
            }
            ArmorParamCustom hide = ArmorParamCustom.CreateHideRobe();
            lst.Add(hide);
            ArmorParamCustom eye = ArmorParamCustom.CreateEyeGuardRobe();
            lst.Add(eye);
            ArmorParamCustom black = ArmorParamCustom.CreateNegativeEnergyBlockRobe();
            lst.Add(black);

            for (ShieldParameter.ShieldKinds kd = ShieldParameter.ShieldKinds.Small; kd <= ShieldParameter.ShieldKinds.Large; kd++)
            {
                ShieldParameter itm = ShieldParameter.CreateShield(kd, ShieldParameter.QualityTypes.Cheap, ShieldParameter.ShieldAnnexTypes.Nothing, ShieldParameter.ShieldAnnexTypes.Nothing);
                lst.Add(itm);
            }
            for (ShieldParameter.ShieldKinds kd = ShieldParameter.ShieldKinds.Small; kd <= ShieldParameter.ShieldKinds.Large; kd++)
            {
                ShieldParameter itm = ShieldParameter.CreateShield(kd, ShieldParameter.QualityTypes.Normal, ShieldParameter.ShieldAnnexTypes.Nothing, ShieldParameter.ShieldAnnexTypes.Nothing);
                lst.Add(itm);
            }
            ShieldParamCustom eyeS = ShieldParamCustom.CreateEyeGuardSShield();
            lst.Add(eyeS);
            ShieldParamCustom blackS = ShieldParamCustom.CreateNegativeEnergyBlockSSield();
            lst.Add(blackS);

            return lst;
        }

        /// <summary>
        /// Draws one shop row as name, level and full price, for example "Dagger : lvl 1 : 価格 100"
        /// for an item with UnderLevel 1 and Price 100.
        /// </summary>
        private void listBoxShop_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list has no items but still raises a draw event; without this
            // the Items lookup would throw.
            if (e.Index < 0) return;

            // Brushes take the colors from the event, so a selected row is painted with the system
            // highlight colors; using releases the GDI brushes after each row.
            using (SolidBrush brush = new SolidBrush(e.BackColor))
            using (SolidBrush brushFore = new SolidBrush(e.ForeColor))
            {
                ItemParameter itm = (ItemParameter)listBoxShop.Items[e.Index];
                // The type tests run in order weapon, armor, shield, potion; an item of any other
                // type falls through to the last branch and shows only its name.
                if (itm is WeaponParameter)
                {
                    WeaponParameter w = (WeaponParameter)itm;
                    string s = w.ItemName + " : lvl " + w.UnderLevel.ToString() + " : 価格 " + w.Price.ToString();
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(s, e.Font, brushFore, e.Bounds);
                }
                else if (itm is ArmorParameter)
                {
                    ArmorParameter a = (ArmorParameter)itm;
                    string s = a.ItemName + " : lvl " + a.UnderLevel.ToString() + " : 価格 " + a.Price.ToString();
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(s, e.Font, brushFore, e.Bounds);
                }
                else if (itm is ShieldParameter)
                {
                    ShieldParameter s = (ShieldParameter)itm;
                    string str = s.ItemName + " : lvl " + s.UnderLevel.ToString() + " : 価格 " + s.Price.ToString();
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(str, e.Font, brushFore, e.Bounds);
                }
                else if (itm is PotionParameter)
                {
                    PotionParameter p = (PotionParameter)itm;
                    string str = p.ItemName + " : lvl " + p.UnderLevel.ToString() + " : 価格 " + p.Price.ToString();
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(str, e.Font, brushFore, e.Bounds);
                }
                else
                {
                    string str = itm.ItemName;
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(str, e.Font, brushFore, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Draws one row of the left list with the sell price rather than the buy price, and
        /// prefixes "E: " when the selected character has the item equipped.
        /// </summary>
        private void listBoxSouko_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;

            using (SolidBrush brush = new SolidBrush(e.BackColor))
            using (SolidBrush brushFore = new SolidBrush(e.ForeColor))
            {
                ItemParameter itm = (ItemParameter)listBoxSouko.Items[e.Index];
                if (itm is WeaponParameter)
                {
                    WeaponParameter w = (WeaponParameter)itm;
                    // Example: Price 151 gives 売値 75, since SellPrice halves with integer
                    // division.
                    string s = w.ItemName + " : 売値 " + SellPrice(w.Price).ToString();
                    // With storage selected CheckEquip returns false, so storage rows never show
                    // the marker.
                    if (CheckEquip(w))
                    {
                        s = "E: " + s;
                    }
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(s, e.Font, brushFore, e.Bounds);
                }
                else if (itm is ArmorParameter)
                {
                    ArmorParameter a = (ArmorParameter)itm;
                    string s = a.ItemName + " : 売値 " + SellPrice(a.Price).ToString();
                    if (CheckEquip(a))
                    {
                        s = "E: " + s;
                    }
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(s, e.Font, brushFore, e.Bounds);
                }
                else if (itm is ShieldParameter)
                {
                    ShieldParameter s = (ShieldParameter)itm;
                    string str = s.ItemName + " : 売値 " + SellPrice(s.Price).ToString();
                    if (CheckEquip(s))
                    {
                        str = "E: " + str;
                    }
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(str, e.Font, brushFore, e.Bounds);
                }
                else if (itm is PotionParameter)
                {
                    PotionParameter p = (PotionParameter)itm;
                    string str = p.ItemName + " : 売値 " + SellPrice(p.Price).ToString();
                    if (CheckEquip(p))
                    {
                        str = "E: " + str;
                    }
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(str, e.Font, brushFore, e.Bounds);
                }
                else
                {
                    string str = itm.ItemName;
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    e.Graphics.DrawString(str, e.Font, brushFore, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Integer division truncates toward zero: 100 gives 50, 99 gives 49. buttonSell_Click
        /// computes Price / 2 itself, so the two must be changed together for the shown and paid
        /// amounts to match.
        /// </summary>
        private int SellPrice(int Price)
        {
            return Price / 2;
        }

        /// <summary>
        /// Returns true only when a character is selected and the item is the same object as one of
        /// that character's four equipment slots; storage items always return false.
        /// </summary>
        private bool CheckEquip(ItemParameter itm)
        {
            if (index != 0)
            {
                int number = index - 1;
                // Reference comparison, so a separate item with identical stats, such as another
                // purchased clone, does not count as equipped.
                if (itm == ref_clst[number].WeaponParamMain
                     || itm == ref_clst[number].WeaponParamLeft
                     || itm == ref_clst[number].ShieldParam
                     || itm == ref_clst[number].ArmorParame)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when the user changes the combo and also when InitSouko sets SelectedIndex to a new
        /// value; it rebuilds the left list but does not touch the gold label, because switching
        /// lists does not change gold.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            index = comboBox1.SelectedIndex;
            listBoxSouko.Items.Clear();

            if (index == 0)
            {
                for (int i = 0; i < ref_items.Count; i++)
                {
                    listBoxSouko.Items.Add(ref_items[i]);
                }
            }
            else
            {
                int index_num = index - 1;
                for (int i = 0; i < ref_clst[index_num].BaggageItems.Count; i++)
                {
                    listBoxSouko.Items.Add(ref_clst[index_num].BaggageItems[i]);
                }
            }
        }

        /// <summary>
        /// Checks run in order: a selection exists, gold is enough, the target has room. Gold is
        /// deducted only after the item has been added, so a failed check leaves everything
        /// unchanged.
        /// </summary>
        private void buttonBuy_Click(object sender, EventArgs e)
        {
            if (listBoxShop.SelectedItem == null) { return; }
            
            ItemParameter itm = (ItemParameter)listBoxShop.SelectedItem;
            // Price equal to the current gold is allowed and leaves 0.
            if (itm.Price > ref_gold)
            {
                MessageBox.Show("お金が足りません");
                return;
            }

            if (index != 0)
            {
                int number = index - 1;
                // Character baggage has a fixed limit of 10 items regardless of maxItemNum; for
                // example a character holding 10 items cannot buy.
                if (ref_clst[number].BaggageItems.Count < 10)
                {
                    // A clone is added so the shop entry stays in the catalogue for further
                    // purchases and each bought item is a separate object for the reference checks
                    // in CheckEquip.
                    ref_clst[number].BaggageItems.Add((ItemParameter)itm.Clone());
                }
                else
                {
                    MessageBox.Show("所持品がいっぱいで買えませんでした");
                    return;
                }
            }
            else
            {
                // Storage accepts items while its count is below maxItemNum, so with maxItemNum 50
                // the 51st purchase is refused.
                if (ref_items.Count < maxItemNum)
                {
                    ref_items.Add((ItemParameter)itm.Clone());
                }
                else
                {
                    MessageBox.Show("倉庫がいっぱいで買えませんでした");
                    return;
                }
            }

            ref_gold -= itm.Price;

            // Redraws the left list to show the new item and updates the gold label.
            InitSouko();
        }

        /// <summary>
        /// Sells the selected item from whichever list the combo currently selects, paying half its
        /// price.
        /// </summary>
        private void buttonSell_Click(object sender, EventArgs e)
        {
            if (listBoxSouko.SelectedItem == null) { return; }

            ItemParameter itm = (ItemParameter)listBoxSouko.SelectedItem;
            // Equipped items cannot be sold; only the selected character's slots are checked,
            // since storage items never count as equipped.
            if (CheckEquip(itm))
            {
                MessageBox.Show("装備中のため売れません");
                return;
            }

            // Same halving as SellPrice, for example Price 151 adds 75 gold.
            ref_gold += (itm.Price / 2);

            if (index != 0)
            {
                int number = index - 1;
                // List.Remove deletes the first element equal to the selected item, taken from
                // this same list.
                ref_clst[number].BaggageItems.Remove(itm);
            }
            else
            {
                ref_items.Remove(itm);
            }

            InitSouko();
        }

        /// <summary>
        /// Returns the gold amount after all purchases and sales made in this form, starting from
        /// the value given to Init.
        /// </summary>
        public int GetGold()
        {
            return ref_gold;
        }

        /// <summary>
        /// Opens the matching detail dialog for the selected shop item; the type tests run weapon,
        /// shield, armor, potion, and an item of any other type opens nothing.
        /// </summary>
        private void buttonShopItem_Click(object sender, EventArgs e)
        {
            if (listBoxShop.SelectedItem == null) return;

            if (listBoxShop.SelectedItem is WeaponParameter)
            {
                WeaponParameter w = (WeaponParameter)listBoxShop.SelectedItem;
                if (weapon_dlg == null)
                {
                    weapon_dlg = new WeaponDetailsForm();
                }
                weapon_dlg.Init(w);
                // The dialog is shown modally and kept in its field afterwards, since a form
                // closed after ShowDialog is hidden rather than disposed and can be shown again.
                weapon_dlg.ShowDialog();
            }
            else if (listBoxShop.SelectedItem is ShieldParameter)
            {
                ShieldParameter s = (ShieldParameter)listBoxShop.SelectedItem;
                if (shield_dlg == null)
                {
                    shield_dlg = new ShieldDetailsForm();
                }
                shield_dlg.Init(s);
                shield_dlg.ShowDialog();
            }
            else if (listBoxShop.SelectedItem is ArmorParameter)
            {
                ArmorParameter a = (ArmorParameter)listBoxShop.SelectedItem;
                if (armor_dlg == null)
                {
                    armor_dlg = new ArmorDetailsForm();
                }
                armor_dlg.Init(a);
                armor_dlg.ShowDialog();
            }
            else if (listBoxShop.SelectedItem is PotionParameter)
            {
                PotionParameter p = (PotionParameter)listBoxShop.SelectedItem;
                if (pot_dlg == null)
                {
                    pot_dlg = new PotionDetailsForm();
                }
                pot_dlg.Init(p);
                pot_dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Same dispatch as buttonShopItem_Click but for the left list, sharing the same dialog
        /// instances, so both buttons show a given item type in the same window.
        /// </summary>
        private void buttonShopItemSouko_Click(object sender, EventArgs e)
        {
            if (listBoxSouko.SelectedItem == null) return;

            if (listBoxSouko.SelectedItem is WeaponParameter)
            {
                WeaponParameter w = (WeaponParameter)listBoxSouko.SelectedItem;
                if (weapon_dlg == null)
                {
                    weapon_dlg = new WeaponDetailsForm();
                }
                weapon_dlg.Init(w);
                weapon_dlg.ShowDialog();
            }
            else if (listBoxSouko.SelectedItem is ShieldParameter)
            {
                ShieldParameter s = (ShieldParameter)listBoxSouko.SelectedItem;
                if (shield_dlg == null)
                {
                    shield_dlg = new ShieldDetailsForm();
                }
                shield_dlg.Init(s);
                shield_dlg.ShowDialog();
            }
            else if (listBoxSouko.SelectedItem is ArmorParameter)
            {
                ArmorParameter a = (ArmorParameter)listBoxSouko.SelectedItem;
                if (armor_dlg == null)
                {
                    armor_dlg = new ArmorDetailsForm();
                }
                armor_dlg.Init(a);
                armor_dlg.ShowDialog();
            }
            else if (listBoxSouko.SelectedItem is PotionParameter)
            {
                PotionParameter p = (PotionParameter)listBoxSouko.SelectedItem;
                if (pot_dlg == null)
                {
                    pot_dlg = new PotionDetailsForm();
                }
                // Init reloads the shared dialog with this item, replacing whatever it showed
                // last.
                pot_dlg.Init(p);
                pot_dlg.ShowDialog();
            }
        }
    }
}
