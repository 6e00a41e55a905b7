/*
 * Edits a working copy of the drawing settings in a modal dialog. Init clones the given settings
 * into WorkDS, collects the installed fonts whose names are in a fixed allow list, and loads the
 * numeric and combo controls from WorkDS. Colour buttons write each picked colour straight into
 * WorkDS, while widths, font names and sizes are read back from the controls only when OK is
 * clicked, which also sets DialogResult.OK. Init must run after construction and before the form
 * is shown, since the handlers use WorkDS and SetComboBoxFont uses font_names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RDrpg
{
    /// <summary>
    /// 設定フォーム
    /// </summary>
    public class SettingForm : Form
    {
        /// <summary>
        /// Installed fonts that pass the allow list, in the order the installed collection gives
        /// them; null until Init fills it.
        /// </summary>
        protected List<string> font_names;

        public SettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// セッティング実体
        /// </summary>		
        public DrawSettings WorkDS;

        public void Init(DrawSettings ds)
        {
            // Edits go to this clone rather than to ds, so the caller picks up the result from
            // WorkDS.
            WorkDS = (DrawSettings)ds.Clone();

            //
            // フォント関係のセッティング:
            //  とりあえず、設定されていなかったらデフォルト設定。
            //

            // 選択可能フォント候補
            List<String> allow_fonts = new List<String>(5);
            // Matched against FontFamily.Name by exact string equality, so the full-width letters
            // and spaces must be written exactly as shown.
            allow_fonts.Add("メイリオ");
            allow_fonts.Add("ＭＳ ゴシック");
            allow_fonts.Add("ＭＳ 明朝");
            allow_fonts.Add("ＭＳ Ｐゴシック");
            allow_fonts.Add("ＭＳ Ｐ明朝");

            // インストールされているフォントを取得する
            //   (allow_fonts に含まれているもののみ)
            System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
            font_names = new List<string>();
            foreach (System.Drawing.FontFamily face in installedFontCollection.Families)
            {
                if (allow_fonts.Contains(face.Name))
                {
                    font_names.Add(face.Name);
                }
            }


            //ダンジョンの描画ペンの幅を初期化
            numericUpDownDungeonPen.Value = (decimal)WorkDS.DungeonPenWidth;

            //枠線の幅を初期化
            numericUpDownFrame.Value = (decimal)WorkDS.FramePenWidth;

            // フォントの初期設定
            SetComboBoxFont(comboBoxFont, WorkDS.WndFontName);
            // NumericUpDown throws ArgumentOutOfRangeException if the stored value lies outside
            // the 1 to 1000 range set in InitializeComponent; for example a stored size of 0.5
            // fails here.
            numericUpDownFont.Value = (decimal)WorkDS.WndFontSize;

            SetComboBoxFont(comboBoxTitleFont, WorkDS.TitleFontName);
            numericUpDownTitleFont.Value = (decimal)WorkDS.TitleFontSize;

            SetComboBoxFont(comboBoxItemFont, WorkDS.ItemFontName);
            numericUpDownItemFont.Value = (decimal)WorkDS.ItemFontSize;
        }

        /// <summary>
        /// コンボボックスを初期化しカレントを設定する
        /// </summary>		
        protected void SetComboBoxFont(ComboBox cb, String selFont)
        {
            // Clearing also drops any earlier selection, so SelectedIndex is -1 unless the loop
            // finds a match.
            cb.Items.Clear();
            for (int i = 0; i < font_names.Count; i++)
            {
                String name = font_names[i];
                cb.Items.Add(name);
                if (name == selFont)
                {
                    cb.SelectedIndex = i;
                }
            }
            // 選択できなかった時は、先頭を設定。
            if (cb.SelectedIndex < 0)
            {
                if (cb.Items.Count == 0) cb.Items.Add(selFont);   // 候補のフォントが1つもないときは今のフォント
                // Trace: with font_names ["メイリオ", "ＭＳ ゴシック"] and selFont "ＭＳ 明朝", nothing matches
                // and index 0 (メイリオ) is selected; with font_names empty, selFont itself becomes
                // the only item and is selected.
                cb.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// カレントのフォントを返す
        /// </summary>		
        protected String GetComboBoxFont(ComboBox cb)
        {
            // SetComboBoxFont always leaves an item selected and DropDownList style blocks free
            // text, so SelectedItem is set once Init has run.
            return String.Copy(cb.SelectedItem.ToString());
        }

        /// <summary>
        /// カラー選択ダイアログを表示する
        /// </summary>		
        protected System.Drawing.Color SelectColor(System.Drawing.Color col)
        {
            // The using block disposes the dialog even when returning from inside it.
            using (ColorDialog cd = new ColorDialog())
            {
                cd.Color = col;
                if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return cd.Color;
                }
            }
            // Cancelling the dialog returns the colour passed in, so the caller's assignment
            // leaves the setting as it was.
            return col;
        }
        /// <summary>
        /// メニュー背景色
        /// </summary>		
        private void buttonMenuColor_Click(object sender, EventArgs e)
        {
            // Applied to WorkDS at once rather than on OK, so the change stays in WorkDS even if
            // the dialog is later cancelled.
            WorkDS.WndColor = SelectColor(WorkDS.WndColor);
        }

        /// <summary>
        /// OKボタン
        /// </summary>		
        private void buttonOk_Click(object sender, EventArgs e)
        {
            //ダンジョンのペンの幅を設定
            WorkDS.DungeonPenWidth = (float)numericUpDownDungeonPen.Value;

            //枠線の設定
            WorkDS.FramePenWidth = (float)numericUpDownFrame.Value;

            // フォント設定
            WorkDS.WndFontName = GetComboBoxFont(comboBoxFont);
            WorkDS.WndFontSize = (float)numericUpDownFont.Value;

            WorkDS.ItemFontName = GetComboBoxFont(comboBoxItemFont);
            WorkDS.ItemFontSize = (float)numericUpDownItemFont.Value;

            WorkDS.TitleFontName = GetComboBoxFont(comboBoxTitleFont);
            WorkDS.TitleFontSize = (float)numericUpDownTitleFont.Value;

            // On a modal form, setting DialogResult closes it and makes ShowDialog return OK;
            // buttonOk has no DialogResult of its own, so this line is what closes the form.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 枠色ボタン
        /// </summary>		
        private void buttonFrameActColor_Click(object sender, EventArgs e)
        {
            WorkDS.FramePenColor = SelectColor(WorkDS.FramePenColor);
        }

        /// <summary>
        /// 枠色(背景)ボタン
        /// </summary>		
        private void buttonFrameBgColor_Click(object sender, EventArgs e)
        {
            WorkDS.FrameBgPenColor = SelectColor(WorkDS.FrameBgPenColor);
        }

        /// <summary>
        /// Same pattern as the other colour buttons: open the picker on the current colour and
        /// store whatever it returns.
        /// </summary>
        private void buttonFontColor_Click(object sender, EventArgs e)
        {
            WorkDS.WndFontColor = SelectColor(WorkDS.WndFontColor);
        }

        private void buttonTitleFontColor_Click(object sender, EventArgs e)
        {
            WorkDS.TitleFontColor = SelectColor(WorkDS.TitleFontColor);
        }

        private void buttonItemFontColor_Click(object sender, EventArgs e)
        {
            WorkDS.ItemFontColor = SelectColor(WorkDS.ItemFontColor);
        }

        private void buttonItemSelectFontColor_Click(object sender, EventArgs e)
        {
            WorkDS.ItemSelectFontColor = SelectColor(WorkDS.ItemSelectFontColor);
        }

        private void buttonItemSelectRectColor_Click(object sender, EventArgs e)
        {
            WorkDS.ItemSelectRectColor = SelectColor(WorkDS.ItemSelectRectColor);
        }

        private void buttonDungeonPenColor_Click(object sender, EventArgs e)
        {
            WorkDS.DungeonPenColor = SelectColor(WorkDS.DungeonPenColor);
        }

        private void buttonDungeonWallColor_Click(object sender, EventArgs e)
        {
            WorkDS.DungeonWallColor = SelectColor(WorkDS.DungeonWallColor);
        }

        private void buttonDungeonBackColor_Click(object sender, EventArgs e)
        {
            WorkDS.DungeonBackColor = SelectColor(WorkDS.DungeonBackColor);
        }

        /// <summary>
        /// Releases the designer component container, then the form and its child controls through
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the layout; the two width controls take whole numbers and the three font size
        /// controls one decimal place, all limited to 1 to 1000. buttonCancel carries
        /// DialogResult.Cancel, so it closes the dialog without a handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonItemSelectRectColor = new System.Windows.Forms.Button();
            this.buttonItemSelectFontColor = new System.Windows.Forms.Button();
            this.numericUpDownItemFont = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonItemFontColor = new System.Windows.Forms.Button();
            this.comboBoxItemFont = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numericUpDownTitleFont = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonTitleFontColor = new System.Windows.Forms.Button();
            this.comboBoxTitleFont = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericUpDownFont = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonFontColor = new System.Windows.Forms.Button();
            this.comboBoxFont = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonFrameBgColor = new System.Windows.Forms.Button();
            this.buttonFrameActColor = new System.Windows.Forms.Button();
            this.numericUpDownFrame = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonMenuColor = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.buttonDungeonBackColor = new System.Windows.Forms.Button();
            this.buttonDungeonWallColor = new System.Windows.Forms.Button();
            this.buttonDungeonPenColor = new System.Windows.Forms.Button();
            this.numericUpDownDungeonPen = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownItemFont)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleFont)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFont)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrame)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDungeonPen)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.buttonMenuColor);
            this.groupBox1.Location = new System.Drawing.Point(8, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 248);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "メニューウインドウ";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonItemSelectRectColor);
            this.groupBox5.Controls.Add(this.buttonItemSelectFontColor);
            this.groupBox5.Controls.Add(this.numericUpDownItemFont);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.buttonItemFontColor);
            this.groupBox5.Controls.Add(this.comboBoxItemFont);
            this.groupBox5.Location = new System.Drawing.Point(296, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(144, 184);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "選択項目文字";
            // 
            // buttonItemSelectRectColor
            // 
            this.buttonItemSelectRectColor.Location = new System.Drawing.Point(8, 144);
            this.buttonItemSelectRectColor.Name = "buttonItemSelectRectColor";
            this.buttonItemSelectRectColor.Size = new System.Drawing.Size(128, 24);
            this.buttonItemSelectRectColor.TabIndex = 5;
            this.buttonItemSelectRectColor.Text = "選択時の背景色...";
            this.buttonItemSelectRectColor.UseVisualStyleBackColor = true;
            this.buttonItemSelectRectColor.Click += new System.EventHandler(this.buttonItemSelectRectColor_Click);
            // 
            // buttonItemSelectFontColor
            // 
            this.buttonItemSelectFontColor.Location = new System.Drawing.Point(8, 112);
            this.buttonItemSelectFontColor.Name = "buttonItemSelectFontColor";
            this.buttonItemSelectFontColor.Size = new System.Drawing.Size(128, 24);
            this.buttonItemSelectFontColor.TabIndex = 4;
            this.buttonItemSelectFontColor.Text = "選択時の文字の色...";
            this.buttonItemSelectFontColor.UseVisualStyleBackColor = true;
            this.buttonItemSelectFontColor.Click += new System.EventHandler(this.buttonItemSelectFontColor_Click);
            // 
            // numericUpDownItemFont
            // 
            this.numericUpDownItemFont.DecimalPlaces = 1;
            this.numericUpDownItemFont.Location = new System.Drawing.Point(48, 48);
            this.numericUpDownItemFont.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownItemFont.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownItemFont.Name = "numericUpDownItemFont";
            this.numericUpDownItemFont.Size = new System.Drawing.Size(88, 19);
            this.numericUpDownItemFont.TabIndex = 3;
            this.numericUpDownItemFont.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownItemFont.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "サイズ";
            // 
            // buttonItemFontColor
            // 
            this.buttonItemFontColor.Location = new System.Drawing.Point(8, 80);
            this.buttonItemFontColor.Name = "buttonItemFontColor";
            this.buttonItemFontColor.Size = new System.Drawing.Size(128, 24);
            this.buttonItemFontColor.TabIndex = 1;
            this.buttonItemFontColor.Text = "文字の色...";
            this.buttonItemFontColor.UseVisualStyleBackColor = true;
            this.buttonItemFontColor.Click += new System.EventHandler(this.buttonItemFontColor_Click);
            // 
            // comboBoxItemFont
            // 
            this.comboBoxItemFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemFont.FormattingEnabled = true;
            this.comboBoxItemFont.Location = new System.Drawing.Point(8, 16);
            this.comboBoxItemFont.Name = "comboBoxItemFont";
            this.comboBoxItemFont.Size = new System.Drawing.Size(128, 20);
            this.comboBoxItemFont.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numericUpDownTitleFont);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.buttonTitleFontColor);
            this.groupBox4.Controls.Add(this.comboBoxTitleFont);
            this.groupBox4.Location = new System.Drawing.Point(144, 128);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(144, 104);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "タイトル文字";
            // 
            // numericUpDownTitleFont
            // 
            this.numericUpDownTitleFont.DecimalPlaces = 1;
            this.numericUpDownTitleFont.Location = new System.Drawing.Point(48, 48);
            this.numericUpDownTitleFont.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownTitleFont.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTitleFont.Name = "numericUpDownTitleFont";
            this.numericUpDownTitleFont.Size = new System.Drawing.Size(88, 19);
            this.numericUpDownTitleFont.TabIndex = 3;
            this.numericUpDownTitleFont.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTitleFont.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "サイズ";
            // 
            // buttonTitleFontColor
            // 
            this.buttonTitleFontColor.Location = new System.Drawing.Point(8, 72);
            this.buttonTitleFontColor.Name = "buttonTitleFontColor";
            this.buttonTitleFontColor.Size = new System.Drawing.Size(128, 24);
            this.buttonTitleFontColor.TabIndex = 1;
            this.buttonTitleFontColor.Text = "文字の色...";
            this.buttonTitleFontColor.UseVisualStyleBackColor = true;
            this.buttonTitleFontColor.Click += new System.EventHandler(this.buttonTitleFontColor_Click);
            // 
            // comboBoxTitleFont
            // 
            this.comboBoxTitleFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTitleFont.FormattingEnabled = true;
            this.comboBoxTitleFont.Location = new System.Drawing.Point(8, 16);
            this.comboBoxTitleFont.Name = "comboBoxTitleFont";
            this.comboBoxTitleFont.Size = new System.Drawing.Size(128, 20);
            this.comboBoxTitleFont.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numericUpDownFont);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.buttonFontColor);
            this.groupBox3.Controls.Add(this.comboBoxFont);
            this.groupBox3.Location = new System.Drawing.Point(144, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(144, 104);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "文字";
            // 
            // numericUpDownFont
            // 
            this.numericUpDownFont.DecimalPlaces = 1;
            this.numericUpDownFont.Location = new System.Drawing.Point(48, 48);
            this.numericUpDownFont.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownFont.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFont.Name = "numericUpDownFont";
            this.numericUpDownFont.Size = new System.Drawing.Size(88, 19);
            this.numericUpDownFont.TabIndex = 3;
            this.numericUpDownFont.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownFont.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "サイズ";
            // 
            // buttonFontColor
            // 
            this.buttonFontColor.Location = new System.Drawing.Point(8, 72);
            this.buttonFontColor.Name = "buttonFontColor";
            this.buttonFontColor.Size = new System.Drawing.Size(128, 24);
            this.buttonFontColor.TabIndex = 1;
            this.buttonFontColor.Text = "文字の色...";
            this.buttonFontColor.UseVisualStyleBackColor = true;
            this.buttonFontColor.Click += new System.EventHandler(this.buttonFontColor_Click);
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new System.Drawing.Point(8, 16);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(128, 20);
            this.comboBoxFont.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonFrameBgColor);
            this.groupBox2.Controls.Add(this.buttonFrameActColor);
            this.groupBox2.Controls.Add(this.numericUpDownFrame);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(8, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(128, 120);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "枠線";
            // 
            // buttonFrameBgColor
            // 
            this.buttonFrameBgColor.Location = new System.Drawing.Point(8, 80);
            this.buttonFrameBgColor.Name = "buttonFrameBgColor";
            this.buttonFrameBgColor.Size = new System.Drawing.Size(112, 24);
            this.buttonFrameBgColor.TabIndex = 3;
            this.buttonFrameBgColor.Text = "非アクティブ色...";
            this.buttonFrameBgColor.UseVisualStyleBackColor = true;
            this.buttonFrameBgColor.Click += new System.EventHandler(this.buttonFrameBgColor_Click);
            // 
            // buttonFrameActColor
            // 
            this.buttonFrameActColor.Location = new System.Drawing.Point(8, 48);
            this.buttonFrameActColor.Name = "buttonFrameActColor";
            this.buttonFrameActColor.Size = new System.Drawing.Size(112, 24);
            this.buttonFrameActColor.TabIndex = 2;
            this.buttonFrameActColor.Text = "アクティブ色...";
            this.buttonFrameActColor.UseVisualStyleBackColor = true;
            this.buttonFrameActColor.Click += new System.EventHandler(this.buttonFrameActColor_Click);
            // 
            // numericUpDownFrame
            // 
            this.numericUpDownFrame.Location = new System.Drawing.Point(48, 16);
            this.numericUpDownFrame.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownFrame.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrame.Name = "numericUpDownFrame";
            this.numericUpDownFrame.Size = new System.Drawing.Size(72, 19);
            this.numericUpDownFrame.TabIndex = 1;
            this.numericUpDownFrame.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownFrame.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "太さ";
            // 
            // buttonMenuColor
            // 
            this.buttonMenuColor.Location = new System.Drawing.Point(8, 24);
            this.buttonMenuColor.Name = "buttonMenuColor";
            this.buttonMenuColor.Size = new System.Drawing.Size(104, 24);
            this.buttonMenuColor.TabIndex = 0;
            this.buttonMenuColor.Text = "メニュー背景色...";
            this.buttonMenuColor.UseVisualStyleBackColor = true;
            this.buttonMenuColor.Click += new System.EventHandler(this.buttonMenuColor_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(288, 336);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(376, 336);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.buttonDungeonBackColor);
            this.groupBox6.Controls.Add(this.buttonDungeonWallColor);
            this.groupBox6.Controls.Add(this.buttonDungeonPenColor);
            this.groupBox6.Controls.Add(this.numericUpDownDungeonPen);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(448, 56);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "ダンジョン表示";
            // 
            // buttonDungeonBackColor
            // 
            this.buttonDungeonBackColor.Location = new System.Drawing.Point(352, 24);
            this.buttonDungeonBackColor.Name = "buttonDungeonBackColor";
            this.buttonDungeonBackColor.Size = new System.Drawing.Size(80, 24);
            this.buttonDungeonBackColor.TabIndex = 8;
            this.buttonDungeonBackColor.Text = "背景色...";
            this.buttonDungeonBackColor.UseVisualStyleBackColor = true;
            this.buttonDungeonBackColor.Click += new System.EventHandler(this.buttonDungeonBackColor_Click);
            // 
            // buttonDungeonWallColor
            // 
            this.buttonDungeonWallColor.Location = new System.Drawing.Point(256, 24);
            this.buttonDungeonWallColor.Name = "buttonDungeonWallColor";
            this.buttonDungeonWallColor.Size = new System.Drawing.Size(80, 24);
            this.buttonDungeonWallColor.TabIndex = 7;
            this.buttonDungeonWallColor.Text = "壁の色...";
            this.buttonDungeonWallColor.UseVisualStyleBackColor = true;
            this.buttonDungeonWallColor.Click += new System.EventHandler(this.buttonDungeonWallColor_Click);
            // 
            // buttonDungeonPenColor
            // 
            this.buttonDungeonPenColor.Location = new System.Drawing.Point(160, 24);
            this.buttonDungeonPenColor.Name = "buttonDungeonPenColor";
            this.buttonDungeonPenColor.Size = new System.Drawing.Size(80, 24);
            this.buttonDungeonPenColor.TabIndex = 6;
            this.buttonDungeonPenColor.Text = "線の色...";
            this.buttonDungeonPenColor.UseVisualStyleBackColor = true;
            this.buttonDungeonPenColor.Click += new System.EventHandler(this.buttonDungeonPenColor_Click);
            // 
            // numericUpDownDungeonPen
            // 
            this.numericUpDownDungeonPen.Location = new System.Drawing.Point(72, 24);
            this.numericUpDownDungeonPen.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownDungeonPen.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDungeonPen.Name = "numericUpDownDungeonPen";
            this.numericUpDownDungeonPen.Size = new System.Drawing.Size(72, 19);
            this.numericUpDownDungeonPen.TabIndex = 5;
            this.numericUpDownDungeonPen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownDungeonPen.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "線の太さ";
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 368);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownItemFont)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleFont)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFont)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrame)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDungeonPen)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Assigned in InitializeComponent, which the constructor calls, so these are set before
        /// Init touches them.
        /// </summary>
        private GroupBox groupBox1;
        private Button buttonMenuColor;
        private Button buttonOk;
        private Button buttonCancel;
        private GroupBox groupBox5;
        private Button buttonItemSelectRectColor;
        private Button buttonItemSelectFontColor;
        private NumericUpDown numericUpDownItemFont;
        private Label label4;
        private Button buttonItemFontColor;
        private ComboBox comboBoxItemFont;
        private GroupBox groupBox4;
        private NumericUpDown numericUpDownTitleFont;
        private Label label3;
        private Button buttonTitleFontColor;
        private ComboBox comboBoxTitleFont;
        private GroupBox groupBox3;
        private NumericUpDown numericUpDownFont;
        private Label label2;
        private Button buttonFontColor;
        private ComboBox comboBoxFont;
        private GroupBox groupBox2;
        private Button buttonFrameBgColor;
        private Button buttonFrameActColor;
        private NumericUpDown numericUpDownFrame;
        private Label label1;
        private GroupBox groupBox6;
        private Button buttonDungeonBackColor;
        private Button buttonDungeonWallColor;
        private Button buttonDungeonPenColor;
        private NumericUpDown numericUpDownDungeonPen;
        private Label label5;
    }
}
