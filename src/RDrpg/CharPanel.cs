/*
 * Lays out and draws one row of status text per character: name, HP over max HP, a condition word
 * and, in battle, the current action message. RecalcLayout measures sample strings with the
 * current font and caches one rectangle per field plus the row size. It must run after the font is
 * set and before Draw or CalcSize, which only shift those cached rectangles. Draw places row `no`
 * below the origin by that many row heights.
 */
using System.Drawing;
using System.Windows.Forms;

using RpgParameters;

namespace RDrpg {
	public class CharPanel {
		// 描画に使用するフォントとブラシ
		protected Font panel_font;
		protected Brush panel_fbrush;
		// ＨＰを描画する時、右寄せ
		protected StringFormat hp_sf;

		// 描画する文字列の矩形
		protected Rectangle name_rect;
		protected Rectangle hp_rect;
		protected Rectangle hp_sep_rect;
		protected Rectangle hpmax_rect;
		protected Rectangle cond_rect;
		protected Rectangle act_rect;


		// パネルのサイズ
		protected Size panel_size;

		// 余白の設定
		protected int margin_height				= 1;
		protected int name_margin				= 3;
		protected int hp_margin					= 3;
		protected int condition_margin			= 3;
		protected int action_margin				= 3;

		// コンストラクタ
		public CharPanel() {
			// HP and max HP share this format, so both numbers are drawn against the right edge of
			// their boxes and centred vertically.
			this.hp_sf = new StringFormat();
			this.hp_sf.Alignment = StringAlignment.Far;
			this.hp_sf.LineAlignment = StringAlignment.Center;
		}

		// フォントアクセッサ
		public Font PanelFont {
			get { return this.panel_font; }
			set { this.panel_font = value; }
		}
		// フォントブラシアクセッサ
		public Brush PanelFontBrush {
			get { return this.panel_fbrush; }
			set { this.panel_fbrush = value; }
		}
		// 上下余白
		public int MarginHeight {
			get { return this.margin_height; }
			set { this.margin_height = value; }
		}
		// 名前の余白
		public int NameMargin {
			get { return this.name_margin; }
			set { this.name_margin = value; }
		}
		// ＨＰの余白　数字間も
		public int HpMargin {
			get { return this.hp_margin; }
			set { this.hp_margin = value; }
		}
		// 状態の余白
		public int ConditionMargin {
			get { return this.condition_margin; }
			set { this.condition_margin = value; }
		}
		// 攻撃の余白
		public int ActionMargin {
			get { return this.action_margin; }
			set { this.action_margin = value; }
		}

		/// <summary>
		/// Fields are placed left to right on one line, all at the top margin. The gap between two
		/// fields is the sum of both their margins: with the name box at x=3 and 100 wide and both
		/// margins 3, HP starts at 3+100+3+3=109.
		/// </summary>
		public void RecalcLayout(Graphics g) {
			// 名前、ＨＰ、状態、攻撃メッセージの最大サイズを基準に、矩形の位置を決める
			SizeF nm_sf = g.MeasureString("あいうえおかきくけこ", this.panel_font);
			SizeF hp_sf = g.MeasureString("9999", this.panel_font);			// ＨＰは、キャラが４桁になる前に死ぬと信じて５桁以上は表示できないようにする
			SizeF sep_sf = g.MeasureString(" / ", this.panel_font);
			SizeF cond_sf = g.MeasureString("あいうえお", this.panel_font);
			SizeF act_sf = g.MeasureString("攻撃:コボルと1", this.panel_font);

			// 名前
			Point nm_pt = new Point(this.NameMargin, this.MarginHeight);
			this.name_rect = new Rectangle(nm_pt, this.ToSize(nm_sf));

			// HP
			Point hp_pt = new Point(this.name_rect.Right + this.NameMargin + this.HpMargin, this.MarginHeight);
			this.hp_rect = new Rectangle(hp_pt, this.ToSize(hp_sf));
			// ／
			Point sep_pt = new Point(this.hp_rect.Right, this.MarginHeight);
			this.hp_sep_rect = new Rectangle(sep_pt, this.ToSize(sep_sf));
			// 最大ＨＰ
			Point hpmax_pt = new Point(this.hp_sep_rect.Right, this.MarginHeight);
			this.hpmax_rect = new Rectangle(hpmax_pt, this.ToSize(hp_sf));	//HPと同じ幅でいい

			// 状態は、異状状態でいちばん長くなるモノを入れとけば十分アリーガトウゴザイマス
			Point cond_pt = new Point(this.hpmax_rect.Right + this.HpMargin + this.ConditionMargin, this.MarginHeight);
			this.cond_rect = new Rectangle(cond_pt, this.ToSize(cond_sf));

			// 攻撃メッセージ
			Point act_pt = new Point(this.cond_rect.Right + this.ConditionMargin + this.ActionMargin, this.MarginHeight);
			this.act_rect = new Rectangle(act_pt, this.ToSize(act_sf));

			// 全体の大きさ
			this.panel_size = new Size(this.act_rect.Right + this.ActionMargin, this.act_rect.Height + this.MarginHeight * 2);
		}
		// とりあえず、ちょっとサイズを大きくしてみる
		protected Size ToSize(SizeF sf) {
			// SizeF.ToSize drops the fraction, so 15.7 becomes 15, and one pixel is then added to
			// each side, giving 16.
			Size ret = sf.ToSize();
			++ret.Width;
			++ret.Height;
			return ret;
		}

		//
		// パネルの描画
		//
		public void Draw(Graphics g, CharStatus cs, Point pt, int no, bool is_fight = false) {
			// pt is a value copy, so moving it down by row index does not affect the caller: row 2
			// with height 18 starts 36 pixels lower.
			pt.Y += this.panel_size.Height * no;
			//
			// 文字。通常レベルはデフォルトで使用する文字色で描画する
			//
			// 名前
			Rectangle rect_name = this.name_rect;
			rect_name.Offset(pt);
			g.DrawString(cs.CharName, this.panel_font, this.panel_fbrush, rect_name);

			// ＨＰ
			Rectangle rect_hp = this.hp_rect;
			rect_hp.Offset(pt);
			g.DrawString(cs.HitPoint.ToString(), this.panel_font, this.panel_fbrush, rect_hp, this.hp_sf);
			// 区切り
			Rectangle rect_sep = this.hp_sep_rect;
			rect_sep.Offset(pt);
			g.DrawString("/", this.panel_font, this.panel_fbrush, rect_sep);
			// 最大ＨＰ
			Rectangle rect_hpmax = this.hpmax_rect;
			rect_hpmax.Offset(pt);
			g.DrawString(cs.MaxHitPoint.ToString(), this.panel_font, this.panel_fbrush, rect_hpmax, this.hp_sf);

			// 状態文字
			Rectangle rect_cond = this.cond_rect;
			rect_cond.Offset(pt);
			string cond_txt = this.GetConditionText(cs);
			g.DrawString(cond_txt, this.panel_font, this.panel_fbrush, rect_cond);
			// 攻撃中なら行動メッセージ表示
			if (is_fight) {
				Rectangle rect_action = this.act_rect;
				rect_action.Offset(pt);
				// Only called in battle, so FightActions.CurrentAction is read only when is_fight
				// is true.
				string act_txt = cs.FightActions.CurrentAction.ActionMessage();
				g.DrawString(act_txt, this.panel_font, this.panel_fbrush, rect_action);
			}
		}
		/// <summary>
		/// The checks run in priority order and the first match wins, so a dead character shows the
		/// death word even if other flags are also set.
		/// </summary>
		protected string GetConditionText(CharStatus cs) {
			if (cs.IsConditionDead) { 
				return "死亡";
			} else if (!cs.IsConditionEnable) {
				return "行動不能";
			} else if (cs.CharCondition.IsEnemyControl()) {
				return "敵に支配";
			} else if (cs.CharCondition.IsUndead) {
				return "アンデッド";
			} else if (cs.CharCondition.IsAbnormal()) {
				return "異状";
			} else if (cs.CharCondition.IsEnhance()) {
				return "強化";
			} else if (cs.CharCondition.IsResist()) { 
				return "耐性";
			} else {
				return "正常";
			}
		}
		public Size CalcSize(int n) {
			// Width stays one row; height is multiplied by the row count, so n=0 gives zero
			// height.
			Size ret = this.panel_size;
			ret.Height *= n;
			return ret;
		}
	}
}
