/*
 * A dynamic sheet record: fixed properties plus dynamic members that resolve to fields of the
 * sheet profile (held in ExtraFields) or are passed on to the MaterialEntry. CreateOrUpdate first
 * creates or refreshes the material. It then reuses an existing sheet, updating its quantity and
 * profile data, or creates a new sheet with its margins and clamps. Width, Height and Qty are read
 * and written through dynamic dispatch, so they must resolve to profile fields or material
 * members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMSLib;
using System.Dynamic;

namespace NorleFen 
{
    public class SheetEntry : DynamicObject
    {
        private Profile mProfile = DMS.Profiles[P.Sheet];
        public Dictionary<Field, object> ExtraFields = new Dictionary<Field, object>();
public short MetalID { get; set; }
public float Thickness { get; set; }
public float BridgeGap { get; set; }
public MaterialEntry Material { get; set; }
public Dictionary<int, float[]> Margins { get; set; }
public Dictionary<int, float[]> Clamps { get; set; }
/// <summary>
/// Gives "" when Width or Height is unset, otherwise "WxH" in length units; UpdateSheet compares
/// this text with DisplaySize.
/// </summary>
public string SheetSize { get { dynamic mThis = this; var width = mThis.Width; var height = mThis.Height;
return width == null || height == null ? "" : string.Format("{0}x{1}", UnitSystem.ToLengthUnit2(Atom.Converter.Convert<float>(width)), UnitSystem.ToLengthUnit2(Atom.Converter.Convert<float>(height))); } }
public SheetEntry() { Margins = new Dictionary<int, float[]>(); Clamps = new Dictionary<int, float[]>(); }
/// <summary>
/// Returns the found or created sheet, or the material when no sheet results (for example, missing
/// dimensions); null without Material or when creating the material fails.
/// </summary>
public Object CreateOrUpdate() 
{
	if(Material != null)
	{
		Sheet mSheet = null;
		var mMaterial = Material.Material;
		if(mMaterial == null) 
		{
			mMaterial = Material.CreateOrUpdate(null);
			if(mMaterial == null) return null;
			mSheet = CreateSheet(mMaterial.ID);
		}
		else 
		{
			Material.CreateOrUpdate(null);
			// UpdateSheet only finds existing sheets, so a miss falls back to creating one under
			// the refreshed material ID.
			if((mSheet = UpdateSheet()) == null) mSheet = CreateSheet(Material.Material.ID);
		}
		if (mSheet != null) return mSheet;
		return mMaterial;
	}
	return null;
}

public Sheet CreateSheet(short idMaterial)
{
	dynamic mThis = this;
	var width = mThis.Width; var height = mThis.Height;
	if(width == null || height == null) return null;
	float mWidth = Atom.Converter.Convert<float>(mThis.Width), mHeight = Atom.Converter.Convert<float>(mThis.Height);
	if(!LenConverter.IsValidLength(mWidth) || !LenConverter.IsValidLength(mHeight)) return null;
	int mQty = Atom.Converter.Convert<int>(mThis.Qty);
	// A negative or int.MaxValue quantity becomes 0 and is written back, so the entry shows the
	// stored value.
	if (mQty < 0 || mQty == int.MaxValue) mQty = 0;
	mThis.Qty = mQty;
    var r = new Sheet(idMaterial, mWidth, mHeight, mThis.Qty);
	foreach (var item in Margins) 
	{
		var side = (short) item.Key;
		var margin = new SheetMargin(item.Value[0], item.Value[1], item.Value[2], item.Value[3]);
		float[] clamps = null;
		// A side with both margin and clamps goes through SetMacData; removing it from Clamps
		// keeps the next loop from applying those clamps again, and leaves Clamps without that
		// side afterwards.
		if(Clamps.TryGetValue(side, out clamps)) 
		{
			r.SetMacData(margin, clamps, side);
			Clamps.Remove(side);
		}
		else
			r.SetMargin(margin, side);
	}
	foreach(var item in Clamps)
		r.SetClamps(item.Value, (short) item.Key);
	if (ExtraFields.Count > 0) mProfile.WriteData(r.ID, ExtraFields.Keys, ExtraFields.Values);
	NorleFen.Material.OnSheetsAdded(r.MaterialID);
	return r;
}

public Sheet UpdateSheet()
{
    dynamic mThis = this;
    var width = mThis.Width; var height = mThis.Height;
    if(width == null || height == null) return null;
	float mWidth = Atom.Converter.Convert<float>(mThis.Width); float mHeight = Atom.Converter.Convert<float>(mThis.Height); 
	// Matches by metal, material thickness and size first, then by any sheet of the same material
	// whose display size equals SheetSize.
	var mSheet = Sheet.ByAttributes(MetalID, Material.Thickness, mWidth, mHeight);
	if(mSheet == null)
	{
		mSheet = Sheet.All.Where(x => x.MaterialID == Material.Material.ID).ToList().FirstOrDefault(y => y.DisplaySize == SheetSize);
	}
	if(mSheet != null)
	{
		dynamic qty = mThis.Qty;
        if(qty != null)
        {
			int mQty = Atom.Converter.Convert<int>(mThis.Qty);
			// An invalid quantity keeps the sheet's current one; UpdateQty runs only on a real
			// change.
			if (mQty < 0 || mQty == int.MaxValue) mQty = mSheet.Qty;
			mThis.Qty = mQty;
			if(mQty != mSheet.Qty) mSheet.UpdateQty(mQty);
        }
		mProfile.WriteData(mSheet.ID, ExtraFields.Keys, ExtraFields.Values);
	}
	return mSheet;
}

public override IEnumerable<string> GetDynamicMemberNames()
{
	var mBase = base.GetDynamicMemberNames();
	return mBase.Union(this.ExtraFields.Select(x => x.Key.Name));
}

public override bool TryGetMember(GetMemberBinder binder, out object result)
{
	if(!base.TryGetMember(binder, out result)) 
	{
		// A name that is not a sheet profile field goes to Material. A profile field yields its
		// stored value, or null when unset, and still reports success.
		var mField = mProfile.AllFields[binder.Name];
		if(mField == null)
		{
			if(Material != null) return Material.TryGetMember(binder, out result);
			else return false;
		}
		ExtraFields.TryGetValue(mField, out result);          
	}
    return true;
}
public override bool TrySetMember(SetMemberBinder binder, object value)
{
	if(!base.TrySetMember(binder, value)) 
	{
		var mField = mProfile.AllFields[binder.Name];        
		if(mField == null)
		{
			if(Material != null) return Material.TrySetMember(binder, value);
			else return false;
		}
		ExtraFields[mField] = value;  
	}
    return true;       
}
/// <summary>
/// Fields owned by the sheet profile go to ExtraFields, others to Material; the value is dropped
/// when there is no Material.
/// </summary>
public void SetValue(Field F, object value)
{
	if(mProfile.Equals(F.Owner))
		ExtraFields[F] = value;          
	else if(Material != null) Material.SetValue(F, value);
}
}
}
