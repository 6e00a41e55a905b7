using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// QuestItem の概要の説明です。
	/// </summary>
	public class QuestItem : ICloneable
	{
		/// <summary>
		/// アイテムID
		/// </summary>
		protected int item_id;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public QuestItem( int id )
		{
			item_id=id;
		}

		/// <summary>
		/// アイテムID
		/// </summary>
		public int ItemID
		{
			get{ return item_id; }
			set{ item_id=value; }
		}
		/// <summary>
		/// アイテム名
		/// </summary>
		public virtual string ItemName
		{
			get{ return "未設定";}
		}

		/// <summary>
		/// 保存する
		/// </summary>
		public virtual void Write(BinaryWriter w)
		{
			// The layout is a version int followed by the item id. Whatever reads this back must
			// consume both fields in this order.
			int version = 1;
			w.Write(version);
			w.Write( item_id );
		}
		/// <summary>
		/// 複製を作る
		/// </summary>
		public virtual object Clone()
		{
			// This builds a plain QuestItem, so a subclass that does not override Clone loses its
			// own type and ItemName.
			return new QuestItem( item_id );
		}
	}
}
