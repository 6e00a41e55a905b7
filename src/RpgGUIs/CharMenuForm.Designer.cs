namespace RpgGUIs {
	partial class CharMenuForm {
		/// <summary>
		/// 必要なデザイナ变数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.buttonLvlup = new System.Windows.Forms.Button();
			this.buttonClassChg = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			this.buttonMagic = new System.Windows.Forms.Button();
			this.buttonStatus = new System.Windows.Forms.Button();
			this.buttonEquip = new System.Windows.Forms.Button();
			this.buttonItem = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonRename = new System.Windows.Forms.Button();
			this.buttonTrade = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(8, 8);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(184, 264);
			this.listBox1.TabIndex = 0;
			this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);
			// 
			// buttonLvlup
			// 
			this.buttonLvlup.Location = new System.Drawing.Point(208, 160);
			this.buttonLvlup.Name = "buttonLvlup";
			this.buttonLvlup.Size = new System.Drawing.Size(88, 24);
			this.buttonLvlup.TabIndex = 5;
			this.buttonLvlup.Text = "レベルアップ";
			this.buttonLvlup.UseVisualStyleBackColor = true;
			this.buttonLvlup.Click += new System.EventHandler(this.buttonLvlup_Click);
			// 
			// buttonClassChg
			// 
			this.buttonClassChg.Location = new System.Drawing.Point(208, 224);
			this.buttonClassChg.Name = "buttonClassChg";
			this.buttonClassChg.Size = new System.Drawing.Size(88, 24);
			this.buttonClassChg.TabIndex = 6;
			this.buttonClassChg.Text = "クラスチェンジ";
			this.buttonClassChg.UseVisualStyleBackColor = true;
			this.buttonClassChg.Click += new System.EventHandler(this.buttonClassChg_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.Enabled = false;
			this.buttonDel.Location = new System.Drawing.Point(296, 56);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.Size = new System.Drawing.Size(88, 24);
			this.buttonDel.TabIndex = 7;
			this.buttonDel.Text = "削除";
			this.buttonDel.UseVisualStyleBackColor = true;
			this.buttonDel.Visible = false;
			// 
			// buttonMagic
			// 
			this.buttonMagic.Location = new System.Drawing.Point(208, 130);
			this.buttonMagic.Name = "buttonMagic";
			this.buttonMagic.Size = new System.Drawing.Size(88, 24);
			this.buttonMagic.TabIndex = 4;
			this.buttonMagic.Text = "魔法選択";
			this.buttonMagic.UseVisualStyleBackColor = true;
			this.buttonMagic.Click += new System.EventHandler(this.buttonMagic_Click);
			// 
			// buttonStatus
			// 
			this.buttonStatus.Location = new System.Drawing.Point(208, 8);
			this.buttonStatus.Name = "buttonStatus";
			this.buttonStatus.Size = new System.Drawing.Size(88, 23);
			this.buttonStatus.TabIndex = 1;
			this.buttonStatus.Text = "ステータス";
			this.buttonStatus.UseVisualStyleBackColor = true;
			this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
			// 
			// buttonEquip
			// 
			this.buttonEquip.Location = new System.Drawing.Point(208, 72);
			this.buttonEquip.Name = "buttonEquip";
			this.buttonEquip.Size = new System.Drawing.Size(88, 23);
			this.buttonEquip.TabIndex = 3;
			this.buttonEquip.Text = "装備";
			this.buttonEquip.UseVisualStyleBackColor = true;
			this.buttonEquip.Click += new System.EventHandler(this.buttonEquip_Click);
			// 
			// buttonItem
			// 
			this.buttonItem.Location = new System.Drawing.Point(208, 40);
			this.buttonItem.Name = "buttonItem";
			this.buttonItem.Size = new System.Drawing.Size(88, 23);
			this.buttonItem.TabIndex = 2;
			this.buttonItem.Text = "持ち物";
			this.buttonItem.UseVisualStyleBackColor = true;
			this.buttonItem.Click += new System.EventHandler(this.buttonItem_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(208, 256);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 23);
			this.buttonClose.TabIndex = 8;
			this.buttonClose.Text = "閉じる";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// buttonRename
			// 
			this.buttonRename.Location = new System.Drawing.Point(208, 192);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(88, 23);
			this.buttonRename.TabIndex = 9;
			this.buttonRename.Text = "名前の変更";
			this.buttonRename.UseVisualStyleBackColor = true;
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// buttonTrade
			// 
			this.buttonTrade.Location = new System.Drawing.Point(208, 101);
			this.buttonTrade.Name = "buttonTrade";
			this.buttonTrade.Size = new System.Drawing.Size(86, 23);
			this.buttonTrade.TabIndex = 10;
			this.buttonTrade.Text = "トレード";
			this.buttonTrade.UseVisualStyleBackColor = true;
			this.buttonTrade.Click += new System.EventHandler(this.buttonTrade_Click);
			// 
			// CharMenuForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(304, 291);
			this.Controls.Add(this.buttonTrade);
			this.Controls.Add(this.buttonRename);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonItem);
			this.Controls.Add(this.buttonEquip);
			this.Controls.Add(this.buttonStatus);
			this.Controls.Add(this.buttonMagic);
			this.Controls.Add(this.buttonDel);
			this.Controls.Add(this.buttonClassChg);
			this.Controls.Add(this.buttonLvlup);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CharMenuForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "キャラクター設定";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button buttonLvlup;
		private System.Windows.Forms.Button buttonClassChg;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonMagic;
		private System.Windows.Forms.Button buttonStatus;
		private System.Windows.Forms.Button buttonEquip;
		private System.Windows.Forms.Button buttonItem;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonRename;
		private System.Windows.Forms.Button buttonTrade;
	}
}
