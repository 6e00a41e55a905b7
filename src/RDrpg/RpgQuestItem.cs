/*
 * Defines a quest item whose integer id maps to one of four coloured keys. The display name comes
 * from that id, ReadCreate rebuilds an item from a binary stream, and Clone copies only the id.
 */
using System;
using System.IO;

namespace RDrpg
{
	/// <summary>クエストアイテム</summary>
	public class RpgQuestItem : RpgParameters.QuestItem
	{

		public enum QuestID : int
		{
			Unknown = 0,
			RedKey = 1,
			GreenKey = 2,
			BlueKey = 3,
			BlackKey = 4,
		}

		public RpgQuestItem()
			: base( 0 )
		{
		}

		public RpgQuestItem( int id )
			:base( id )
		{
		}

		/// <summary>アイテムの名称</summary>
		public override string ItemName
		{
			get
			{
				switch( (QuestID)this.ItemID )
				{
				case QuestID.RedKey:
					return "赤い鍵";
				case QuestID.GreenKey:
					return "緑色の鍵";
				case QuestID.BlueKey:
					return "青い鍵";
				case QuestID.BlackKey:
					return "黒い鍵";

				}
				// Ids outside the enum, including Unknown (0), fall through to this placeholder
				// name.
				return "未設定";
			}
		}


		/// <summary>
		/// The expected layout is an Int32 version, which must be exactly 1 or an exception is
		/// thrown, followed by an Int32 item id.
		/// </summary>
		public static RpgQuestItem ReadCreate(BinaryReader r)
		{
			int ver = r.ReadInt32();
			if( ver != 1 )
			{
				throw new Exception( "バージョンの不一致 RpgQuestItem" );
			}
			int it = r.ReadInt32();


			RpgQuestItem item = new RpgQuestItem( it );
			return item;
		}


		/// <summary>クローン生成</summary>
		public override object Clone()
		{
			return new RpgQuestItem( this.item_id );
		}
	}
}
