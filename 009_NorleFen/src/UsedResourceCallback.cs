/*
 * Loads the tools used by a layout or tooled-part document, choosing a named query by the
 * document's type. The rows are cached as property bags until Datum is next set. DocID and Angle
 * are left out of the fields.
 */
using System.Collections.Generic;
using DMSLib;
using Atom.Report;
using Atom;
using Ent = NorleFen.MEnt;

namespace NorleFen
{
    class UsedResourceCallback : MEntReportCallback
    {
        public UsedResourceCallback()
            : base(DMS.Profiles[P.UsedResource])
        {
            mExcludeFields = new List<string>() { "DocID", "Angle" };
        }


        public override object Datum
        {
            get
            {
                return base.Datum;
            }
            set
            {
                base.Datum = value;
                // Dropping the cache makes the next Results read run the query again for the new
                // Datum.
                mResults = null;
            }
        }

        private List<PropertyBag> mResults = null;
        public List<PropertyBag> Results
        {

            get
            {
                if (mResults == null)
                {
                    Document doc = Datum as Document;
                    string q = "";
                    // A Layout uses the layouts query; any other document uses the tooled-parts
                    // query.
                    if (doc is Layout)
                    {
                        q = Queries.Get("Layouts=>UsedResources");
                    }
                    else
                    {
                        q = Queries.Get("TooledParts=>UsedResources");
                    }
                    // The document's ID is the query's parameter.
                    mResults = DataUtil.GetPropertyBags(DMS.Query(q, doc.ID));
                }


                return mResults;
            }
        }
    }
}
