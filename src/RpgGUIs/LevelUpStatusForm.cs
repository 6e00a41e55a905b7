/*
 * Lets the player spread a pool of bonus points over eight base attributes, with one spinner per
 * attribute. Setup records the pool, shows the current base values in the labels, and caps each
 * spinner at the whole pool. Each spinner change runs num_ValueChanged, which pulls the changed
 * spinner back so the total never exceeds the pool, then refreshes the remaining-points label. The
 * form only reads the character. The caller reads the chosen increments from the Add properties
 * after OK and applies them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 能力値にボーナスポイントを割り振る
    /// </summary>
    public class LevelUpStatusForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelPoints;
        private System.Windows.Forms.Label labelStr;
        private System.Windows.Forms.NumericUpDown numStr;
        private System.Windows.Forms.Label labelAgi;
        private System.Windows.Forms.NumericUpDown numAgi;
        private System.Windows.Forms.Label labelDex;
        private System.Windows.Forms.NumericUpDown numDex;
        private System.Windows.Forms.Label labelVit;
        private System.Windows.Forms.NumericUpDown numVit;
        private System.Windows.Forms.Label labelInt;
        private System.Windows.Forms.NumericUpDown numInt;
        private System.Windows.Forms.Label labelSpr;
        private System.Windows.Forms.NumericUpDown numSpr;
        private System.Windows.Forms.Label labelChr;
        private System.Windows.Forms.NumericUpDown numChr;
        private System.Windows.Forms.Label labelLuc;
        private System.Windows.Forms.NumericUpDown numLuc;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            labelPoints = new System.Windows.Forms.Label();
            labelStr = new System.Windows.Forms.Label();
            numStr = new System.Windows.Forms.NumericUpDown();
            labelAgi = new System.Windows.Forms.Label();
            numAgi = new System.Windows.Forms.NumericUpDown();
            labelDex = new System.Windows.Forms.Label();
            numDex = new System.Windows.Forms.NumericUpDown();
            labelVit = new System.Windows.Forms.Label();
            numVit = new System.Windows.Forms.NumericUpDown();
            labelInt = new System.Windows.Forms.Label();
            numInt = new System.Windows.Forms.NumericUpDown();
            labelSpr = new System.Windows.Forms.Label();
            numSpr = new System.Windows.Forms.NumericUpDown();
            labelChr = new System.Windows.Forms.Label();
            numChr = new System.Windows.Forms.NumericUpDown();
            labelLuc = new System.Windows.Forms.Label();
            numLuc = new System.Windows.Forms.NumericUpDown();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelPoints
            // 
            labelPoints.Location = new System.Drawing.Point(8, 8);
            labelPoints.Name = "labelPoints";
            labelPoints.Size = new System.Drawing.Size(200, 16);
            labelPoints.Text = "残りポイント";
            // 
            // labelStr
            // 
            labelStr.Location = new System.Drawing.Point(8, 35);
            labelStr.Name = "labelStr";
            labelStr.Size = new System.Drawing.Size(120, 16);
            labelStr.Text = "筋力";
            // 
            // numStr
            // 
            numStr.Location = new System.Drawing.Point(136, 32);
            numStr.Name = "numStr";
            numStr.Size = new System.Drawing.Size(64, 19);
            numStr.TabIndex = 0;
            numStr.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // labelAgi
            // 
            labelAgi.Location = new System.Drawing.Point(8, 61);
            labelAgi.Name = "labelAgi";
            labelAgi.Size = new System.Drawing.Size(120, 16);
            labelAgi.Text = "敏捷";
            // 
            // numAgi
            // 
            numAgi.Location = new System.Drawing.Point(136, 58);
            numAgi.Name = "numAgi";
            numAgi.Size = new System.Drawing.Size(64, 19);
            numAgi.TabIndex = 1;
            numAgi.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // labelDex
            // 
            labelDex.Location = new System.Drawing.Point(8, 87);
            labelDex.Name = "labelDex";
            labelDex.Size = new System.Drawing.Size(120, 16);
            labelDex.Text = "器用";
            // 
            // numDex
            // 
            numDex.Location = new System.Drawing.Point(136, 84);
            numDex.Name = "numDex";
            numDex.Size = new System.Drawing.Size(64, 19);
            numDex.TabIndex = 2;
            numDex.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // labelVit
            // 
            labelVit.Location = new System.Drawing.Point(8, 113);
            labelVit.Name = "labelVit";
            labelVit.Size = new System.Drawing.Size(120, 16);
            labelVit.Text = "生命";
            // 
            // numVit
            // 
            numVit.Location = new System.Drawing.Point(136, 110);
            numVit.Name = "numVit";
            numVit.Size = new System.Drawing.Size(64, 19);
            numVit.TabIndex = 3;
            numVit.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // labelInt
            // 
            labelInt.Location = new System.Drawing.Point(8, 139);
            labelInt.Name = "labelInt";
            labelInt.Size = new System.Drawing.Size(120, 16);
            labelInt.Text = "知力";
            // 
            // numInt
            // 
            numInt.Location = new System.Drawing.Point(136, 136);
            numInt.Name = "numInt";
            numInt.Size = new System.Drawing.Size(64, 19);
            numInt.TabIndex = 4;
            numInt.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // labelSpr
            // 
            labelSpr.Location = new System.Drawing.Point(8, 165);
            labelSpr.Name = "labelSpr";
            labelSpr.Size = new System.Drawing.Size(120, 16);
            labelSpr.Text = "精神力";
            // 
            // numSpr
            // 
            numSpr.Location = new System.Drawing.Point(136, 162);
            numSpr.Name = "numSpr";
            numSpr.Size = new System.Drawing.Size(64, 19);
            numSpr.TabIndex = 5;
            numSpr.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // labelChr
            // 
            labelChr.Location = new System.Drawing.Point(8, 191);
            labelChr.Name = "labelChr";
            labelChr.Size = new System.Drawing.Size(120, 16);
            labelChr.Text = "魅力";
            // 
            // numChr
            // 
            numChr.Location = new System.Drawing.Point(136, 188);
            numChr.Name = "numChr";
            numChr.Size = new System.Drawing.Size(64, 19);
            numChr.TabIndex = 6;
            numChr.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // labelLuc
            // 
            labelLuc.Location = new System.Drawing.Point(8, 217);
            labelLuc.Name = "labelLuc";
            labelLuc.Size = new System.Drawing.Size(120, 16);
            labelLuc.Text = "幸運";
            // 
            // numLuc
            // 
            numLuc.Location = new System.Drawing.Point(136, 214);
            numLuc.Name = "numLuc";
            numLuc.Size = new System.Drawing.Size(64, 19);
            numLuc.TabIndex = 7;
            numLuc.ValueChanged += new System.EventHandler(num_ValueChanged);
            // 
            // buttonOk
            // 
            buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOk.Location = new System.Drawing.Point(216, 32);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(80, 24);
            buttonOk.TabIndex = 8;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(216, 64);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(80, 24);
            buttonCancel.TabIndex = 9;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // LevelUpStatusForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(304, 244);
            Controls.Add(labelPoints);
            Controls.Add(labelStr);
            Controls.Add(numStr);
            Controls.Add(labelAgi);
            Controls.Add(numAgi);
            Controls.Add(labelDex);
            Controls.Add(numDex);
            Controls.Add(labelVit);
            Controls.Add(numVit);
            Controls.Add(labelInt);
            Controls.Add(numInt);
            Controls.Add(labelSpr);
            Controls.Add(numSpr);
            Controls.Add(labelChr);
            Controls.Add(numChr);
            Controls.Add(labelLuc);
            Controls.Add(numLuc);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LevelUpStatusForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "ボーナスポイント";
            ResumeLayout(false);
            PerformLayout();
        }

        // 割り振れるポイント
        protected int points;

        public LevelUpStatusForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ボーナスポイントを割り振る
        /// </summary>
        /// <param name="cs">対象キャラクタ</param>
        /// <param name="pt">割り振れるポイント</param>
        public void Setup(CharStatus cs, int pt)
        {
            // points must be set before updatePoints runs below, because the remaining count is
            // computed from it.
            points = pt;
            labelStr.Text = "筋力 " + cs.BaseParam.Strength;
            labelAgi.Text = "敏捷 " + cs.BaseParam.Agility;
            labelDex.Text = "器用 " + cs.BaseParam.Dexterity;
            labelVit.Text = "生命 " + cs.BaseParam.Vitality;
            labelInt.Text = "知力 " + cs.BaseParam.Intelligence;
            labelSpr.Text = "精神力 " + cs.BaseParam.Spiritual;
            labelChr.Text = "魅力 " + cs.BaseParam.Charisma;
            labelLuc.Text = "幸運 " + cs.BaseParam.Luck;
            // Each spinner may take the whole pool on its own. The combined limit is not set here;
            // num_ValueChanged enforces it instead.
            foreach (NumericUpDown n in Nums)
            {
                n.Maximum = pt;
            }
            // Shows the starting remaining count, which equals pt because every spinner starts at
            // zero.
            updatePoints();
        }

        // 各能力値に足す値
        public int AddStr { get { return (int)numStr.Value; } }
        public int AddAgi { get { return (int)numAgi.Value; } }
        public int AddDex { get { return (int)numDex.Value; } }
        public int AddVit { get { return (int)numVit.Value; } }
        public int AddInt { get { return (int)numInt.Value; } }
        public int AddSpr { get { return (int)numSpr.Value; } }
        public int AddChr { get { return (int)numChr.Value; } }
        public int AddLuc { get { return (int)numLuc.Value; } }

        private NumericUpDown[] Nums
        {
            // A new array is built on each access. It lists the spinners in the same order as the
            // Add properties and is iterated by Setup and usedPoints.
            get { return new NumericUpDown[] { numStr, numAgi, numDex, numVit, numInt, numSpr, numChr, numLuc }; }
        }

        private int usedPoints()
        {
            int sum = 0;
            foreach (NumericUpDown n in Nums)
            {
                sum += (int)n.Value;
            }
            return sum;
        }

        private void updatePoints()
        {
            labelPoints.Text = "残りポイント " + (points - usedPoints());
        }

        // 与えられたポイントより多くは割り振れない
        private void num_ValueChanged(object sender, EventArgs e)
        {
            // Example: the pool is 5 and Str is 3. Raising Agi to 4 makes used 7 and over 2, so
            // Agi drops back to 2 and the label shows 0. Setting Value raises ValueChanged again
            // and re-enters this handler. On that second pass over is 0, so it only refreshes the
            // label.
            int over = usedPoints() - points;
            if (over > 0)
            {
                NumericUpDown n = (NumericUpDown)sender;
                n.Value -= over;
            }
            updatePoints();
        }
    }
}
