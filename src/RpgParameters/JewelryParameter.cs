/*
 * Represents a jewel item that carries only a price. Its serialized form is the base fields, then
 * a version tag of 1, then the price. Clone rebuilds it from Price alone.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
public class JewelryParameter: ItemParameter
{
	protected int price=100;

	public JewelryParameter(int pr)
	{
		ItemName = "宝石";
		price = pr;
	}

	public override ItemParameter.ItemTypes ItemType { get { return ItemTypes.Nothing; } }
	public override ItemParameter.ItemKinds ItemKind { get { return ItemKinds.Jewelry; } }
	public override int Price{ get { return price; } }
	public override void Write(BinaryWriter w)
	{
		base.Write(w);
		int ver = 1;
		w.Write(ver);
		w.Write(price);
	}
	
	/// <summary>
	/// Reads only the version tag and price, which follow the base fields in Write's layout; base
	/// fields are not read here, and any version other than 1 throws.
	/// </summary>
	public static JewelryParameter ReadCreateJewelry(BinaryReader r)
	{
		int ver=r.ReadInt32();
		if (ver != 1) { throw new Exception("バージョンの不一致 JewelryParameter"); }
		int pr = r.ReadInt32();
		JewelryParameter o=new JewelryParameter(pr);
		return o;
	}

	public override Object Clone() { return new JewelryParameter(this.Price); }

}
}
