using System.Collections.Generic;
using System.Data;
using System.IO;
using DMSLib;

namespace NorleFen
{
    /// <summary>
    /// A nest: the tooled parts placed on one sheet, cut PatternQty times. The Layouts table shares
    /// the document's ID and adds its columns to those of MCAMCad.
    /// </summary>
    public class Layout : MCAMCad
    {
        public new const string PROFILE = "Layout";

        protected short _SheetID;
        protected int _PatternQty;
        protected int _SheetsCompleted;
        protected int _TotalTime;

        protected Layout() { }

        Layout(int id)
        {
            _ID = id;
        }

        public override void LoadFrom(DataRow dr)
        {
            base.LoadFrom(dr);
            _SheetID = (short)dr[15];
            _PatternQty = (int)dr[16];
            _SheetsCompleted = (int)dr[17];
            _TotalTime = (int)dr[18];
        }

        public override void LoadFrom(List<object> dr)
        {
            base.LoadFrom(dr);
            _SheetID = (short)dr[15];
            _PatternQty = (int)dr[16];
            _SheetsCompleted = (int)dr[17];
            _TotalTime = (int)dr[18];
        }
        //	 0 - 13 WorkItem, 14 UnitCost (MCAMCad)
        //	   15	   16		  17			  18
        // "SheetID,PatternQty,SheetsCompleted,TotalTime"

        public override bool Load()
        {
            if (_loaded) return true;
            List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID,UnitCost,SheetID,PatternQty,SheetsCompleted,TotalTime FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID JOIN MCAMCads ON Documents.ID=MCAMCads.ID JOIN Layouts ON Documents.ID=Layouts.ID WHERE Documents.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        /// <summary>The stock sheet the layout is cut from.</summary>
        public short SheetID { get { Load(); return _SheetID; } }

        /// <summary>How many sheets are cut with this layout.</summary>
        public int PatternQty { get { Load(); return _PatternQty; } }

        public int SheetsCompleted
        {
            get { Load(); return _SheetsCompleted; }
            set { DMS.Exec("UPDATE Layouts SET SheetsCompleted='{0}' WHERE ID={1}", value, _ID); _SheetsCompleted = value; }
        }

        /// <summary>Seconds to cut one sheet.</summary>
        public int TotalTime { get { Load(); return _TotalTime; } }

        /// <summary>
        /// Puts back in stock the sheets that approval took (see Handlers.Approve) and that were
        /// not cut yet.
        /// </summary>
        public void ReturnSheetsToInventory()
        {
            if (MEntUtil.GetExperimental("UseUnlimitedSheets", false)) return;
            Sheet s = MEnt.Sheets[SheetID];
            if (s != null && PatternQty > SheetsCompleted) s.UpdateQty(s.Qty + PatternQty - SheetsCompleted);
        }

        /// <summary>Downloads the tooled parts placed on layout id into dir, beside the layout file.</summary>
        public static void DownloadParts(int id, string dir)
        {
            foreach (int idPart in MEnt.GetParents(id))
            {
                Document part = DMS.Documents[idPart];
                if (part != null) DMS.DownloadDocument(idPart, -1, Path.Combine(dir, part.Name));
            }
        }

        public static Layout ByID(int id)
        {
            if (id == 0 || id != DMS.Query<int>("SELECT ID FROM Layouts WHERE ID={0}", id)) return null;
            return new Layout(id);
        }
    }
}
