/*
 * Shows read-only multi-line text in a fixed dialog. The close button is both the accept and the
 * cancel button, so Enter, Esc or a click all close it with OK. Subclasses fill it through
 * SetDetails, which sets the window title and replaces every line of the text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RpgGUIs
{
    /// <summary>
    /// キャラクタやアイテムの詳細を文字で表示するフォーム(各詳細フォームの基底)
    /// </summary>
    public class DetailsForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxDetails;
        private System.Windows.Forms.Button buttonClose;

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
            textBoxDetails = new System.Windows.Forms.TextBox();
            buttonClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // textBoxDetails
            // 
            textBoxDetails.Multiline = true;
            textBoxDetails.ReadOnly = true;
            textBoxDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxDetails.Location = new System.Drawing.Point(8, 8);
            textBoxDetails.Name = "textBoxDetails";
            textBoxDetails.Size = new System.Drawing.Size(304, 336);
            textBoxDetails.TabIndex = 1;
            // 
            // buttonClose
            // 
            buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonClose.Location = new System.Drawing.Point(232, 352);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(80, 24);
            buttonClose.TabIndex = 0;
            buttonClose.Text = "閉じる";
            buttonClose.UseVisualStyleBackColor = true;
            // 
            // DetailsForm
            // 
            AcceptButton = buttonClose;
            CancelButton = buttonClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(320, 384);
            Controls.Add(textBoxDetails);
            Controls.Add(buttonClose);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DetailsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "詳細";
            ResumeLayout(false);
            PerformLayout();
        }

        public DetailsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示する内容
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="lines">内容の行</param>
        protected void SetDetails(string title, List<string> lines)
        {
            Text = title;
            // lines must not be null. ToArray copies it, so later edits to the caller's list do
            // not change the shown text.
            textBoxDetails.Lines = lines.ToArray();
        }
    }
}
