/*
 * Describes one material by metal type and thickness and resolves it to a stored Material: an
 * existing one is looked up once, lazily, and a new one is created only when none is found. Values
 * for extra profile fields can be attached through ExtraFields, SetValue or dynamic member syntax,
 * and CreateOrUpdate writes them against the material's ID. Equality and hashing use only the
 * metal ID and the rounded thickness, so entries that differ only in extra fields count as
 * duplicates.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

using DMSLib;

namespace NorleFen {
    public class MaterialEntry : DynamicObject, IEquatable<MaterialEntry> {
        /// <summary>
        /// Keyed by fields of the Material profile. Values are written to that profile only when
        /// CreateOrUpdate runs.
        /// </summary>
        public Dictionary<Field, object> ExtraFields = new Dictionary<Field, object>();

        private Profile mProfile = DMS.Profiles[P.Material];

        private string mName = ""; public string Name { get { return mName; } set { mName = value; } }
        private short mnMCAMID = 0;
        public short MetalID {
            get {
                return mnMCAMID;
            }
            // Looks up the type only when none is set yet. The MType setter assigns mType before
            // calling back here, so the two setters do not loop.
            set {
                mnMCAMID = value;
                if (mType == null) MType = MEnt.MaterialTypes[mnMCAMID];
            }
        }

        private string mMCAMName = "";
        private MaterialType mType = null;
        public MaterialType MType {
            get {
                return mType;
            }
            // Also copies the type's ID and name, so setting MType alone is enough to identify the
            // metal.
            set {
                mType = value;
                if (mType != null) {
                    MetalID = mType.MCAMID;
                    mMCAMName = mType.MCAMName;
                }
            }
        }
        public string MCAMName { get { return mMCAMName; } }

        private float mThickness = 0;
        public float Thickness { get => mThickness; set => mThickness = value; }

        private Material mMat = null;
        private bool miMatlSearched = false;
        public Material Material {
            get {
                // Searches only once both the ID and the thickness are positive. The flag stays
                // set after the search, so a null result is cached too, and later changes to
                // MetalID or Thickness do not trigger a new search.
                if (!miMatlSearched && MetalID > 0 && Thickness > 0) {
                    mMat = NorleFen.Material.ByMCAMIDAndThickness(MetalID, Thickness, false);
                    miMatlSearched = true;
                }
                return mMat;
            }
        }

        /// <summary>
        /// Thickness is rounded to 2 decimals, so metal 12 at 0.1249 and at 0.1201 both give
        /// "12_0.12" and compare as equal.
        /// </summary>
        private string HashKey {
            get {
                return string.Format("{0}_{1}", MetalID, Math.Round(Thickness, 2));
            }
        }

        public override int GetHashCode() {
            return HashKey.GetHashCode();
        }

        public bool Equals(MaterialEntry other) {
            return other != null && other.HashKey.Equals(HashKey);
        }

        public override bool Equals(object obj) {
            return Equals(obj as MaterialEntry);
        }

        /// <summary>
        /// Reading Material here triggers the lazy lookup first. A new material is built only when
        /// that lookup finds nothing and the thickness passes LenConverter.IsValidLength; otherwise
        /// null is returned.
        /// </summary>
        public Material CreateOrUpdate(string strname) {
            if (Material == null) {
                if (MType == null || !LenConverter.IsValidLength(Thickness)) return null;
                // Default name is the type name and the thickness rounded to 3 decimals, for
                // example "Steel,0.125".
                if (string.IsNullOrEmpty(strname)) strname = string.Format("{0},{1}", MCAMName, Math.Round(Thickness, 3));
                mMat = new Material(strname, MType.MCAMID, Thickness, MType.UnitCost, 0, "");
            }
            // Extra fields are written for both found and newly created materials, in the row
            // keyed by the material's ID.
            if (mMat != null && ExtraFields.Count > 0) {
                mProfile.WriteData(mMat.ID, ExtraFields.Keys, ExtraFields.Values);
            }
            return mMat;
        }

        public override IEnumerable<string> GetDynamicMemberNames() {
            return base.GetDynamicMemberNames().Union(ExtraFields.Select(x => x.Key.Name));
        }

        /// <summary>
        /// DynamicObject's base handler returns false, so any name is resolved as a Material
        /// profile field. A known field that has not been set reads as null; an unknown name
        /// returns false, which makes the runtime binder throw.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result) {
            if (!base.TryGetMember(binder, out result)) {
                Field F = mProfile.AllFields[binder.Name];
                if (F == null) return false;
                ExtraFields.TryGetValue(F, out result);
            }
            return true;
        }

        /// <summary>
        /// Assignment to a known profile field stores the value in ExtraFields; an unknown name
        /// returns false, so the binder throws.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value) {
            if (!base.TrySetMember(binder, value)) {
                Field F = mProfile.AllFields[binder.Name];
                if (F == null) return false;
                ExtraFields[F] = value;
            }
            return true;
        }

        /// <summary>
        /// Fields owned by any other profile are silently ignored.
        /// </summary>
        public void SetValue(Field F, object value) {
            if (mProfile.Equals(F.Owner)) ExtraFields[F] = value;
        }
    }
}
