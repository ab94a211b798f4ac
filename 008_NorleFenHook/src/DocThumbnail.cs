/*
 * Exports documents as thumbnail images or as downloaded content into an existing directory, and
 * runs grouped count queries. ContentMetaObject.ProcessRequest checks the target path, reads the
 * flags, and collects document IDs: from the digits after '=' in a filters attribute, or by
 * running a child filter query forced to return only the ID column. DocThumbnail and DocContent
 * call it first, then their own Save, which works through the IDs and writes one file per
 * document. Save stops adding work once the response is full and adds an element with the ID and
 * file path for each file written. Thumbnails are rendered on a separate STA thread that the
 * caller waits on. GroupMetaObject instead turns its filter query into a GROUP BY query with an
 * item count.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.IO;

using Atom;
using DMSLib;
using System.Threading;

namespace NorleFen.Hook
{
  #region MetaObject
  
  /// <summary>
  /// Base for hook objects; it accepts every request and reports the metaobject namespace.
  /// </summary>
  internal class MetaObject : MEntObject
  {
    public MetaObject(string name)
      : base(name) {
    }
    public override bool CanProcessRequest { get { return true; } }
    public override string Namespace { get { return NS_METAOBJECT; } }
  }
  #endregion
  internal class ContentMetaObject : MetaObject
  {
    /// <summary>
    /// Request state is filled by ProcessRequest and read by the subclasses' Save; it is reset at
    /// the start of each request.
    /// </summary>
    protected bool SaveByName = false;
    protected string Target = null;
    protected List<int> IDs = new List<int>();
    
    public ContentMetaObject(string name)
      : base(name) {
    }
    #region overrides
    
    public override bool ProcessRequest(XElement elem, Request req) {
      IDs.Clear();
      SaveByName = false;
      var pa = elem.Attribute("path");
      //-------------- required: existing save to path ---------------
      if (pa == null || !Directory.Exists(Target = pa.Value)) {
        req.Error("Missing path attribute.", "InvalidOrMissingPath");
        return false;
      }
      //-------------- flags: byname / as is ------------------
      var fa = elem.Attribute("flags");
      if (fa != null) {
        // This is a substring match, so a flags value such as "ByName,other" also turns on
        // name-based file naming.
        if (fa.Value.IndexOf("byname", StringComparison.OrdinalIgnoreCase) >= 0) SaveByName = true;
      }
      //------------- filter can come from attribute or child element
      var filter = elem.Attribute("filters");
      // With no filters attribute, the query element is the first child of a <filters> child, or
      // else the first child of the request element itself.
      if (filter == null) {
        var fels = elem.Element("filters");
        if (fels != null) {
          fels = fels.Elements().FirstOrDefault();//child element
        }
        else fels = elem.Elements().FirstOrDefault();
        if (fels != null) {
          var fields = fels.Attribute("fields");
          // The fields value is forced to "ID" so that column 0 of the query result is the
          // document ID; any existing fields value is overwritten.
          if (fields == null) //ensure that fields have ID in it
            fels.Add(new XAttribute("fields", "ID"));
          else fields.Value = "ID";
          var ts = req.GetObjects(fels).Table;
          if (ts != null) {
            foreach (DataRow dr in ts.Rows) {
              IDs.Add(DMS.Cast<int>(dr[0])); //get ids from query
            }
          }
        }
        else {
          req.Error("Empty or incorrect filter was specified to retrive the content.", "InvalidOrMissingFilter");
          return false;
        }
      }
      //------------- if filters attribute has IDs
      if (filter != null) {
        // For example, "ID=3,7,x" gives 3 and 7, and "x" is skipped. Text after a second '=' is
        // ignored.
        var spl = filter.Value.Split('=');
        if (spl != null && spl.Length >= 2) {
          foreach (string s in spl[1].Split(',')) {
            int n = 0;
            if (int.TryParse(s, out n))
              IDs.Add(n);
          }
        }
      }
      //---------------------------------
      if (IDs.Count == 0) {
        req.Error("Incorrect parameters: filter can not be empty.", "IncorrectParameters");
        return false;
      }
      return true;
    }
    #endregion
    #region helper codes
    /// <summary>
    /// The name is the ID, or the document name when byname is set and the document exists. extn
    /// replaces the extension: "report.docx" with ".png" gives "report.png", and ID 42 gives
    /// "42.png".
    /// </summary>
    protected string GetName(int id, string extn = null) {
      string name = id.ToString();
      if (SaveByName) {
        var doc = DMS.Documents[id];
        if (doc != null) name = doc.Name;
      }
      if (extn != null) {
        name = Path.GetFileNameWithoutExtension(name) + extn;
      }
      return name;
    }
    /// <summary>
    /// A null document yields an empty name. Otherwise the same naming rules apply as for the ID
    /// overload.
    /// </summary>
    protected string GetName(Document doc, string extn = null) {
      if (doc == null) return "";
      string name = doc.ID.ToString();
      if (SaveByName) name = doc.Name;
      if (extn != null) {
        name = Path.GetFileNameWithoutExtension(name) + extn;
      }
      return name;
    }
    #endregion
  }

  internal class DocThumbnail : ContentMetaObject
  {
    public DocThumbnail() : base("DocumentThumbnail") {
    }
    public override bool ProcessRequest(XElement elem, Request req) {
      if (!base.ProcessRequest(elem, req)) return false;
      //-------------- imagesize
      int width = 200;
      int height = 200;
      var imsize = elem.Attribute("imagesize");
      if (imsize != null) {
        // For example, "320x240" gives 320 by 240. A value with no separator keeps 200 by 200, and
        // "abcx240" gives 200 by 240.
        string[] spl = imsize.Value.Split(new char[] { 'x', 'X' });
        if (spl.Length == 2) {
          if (!int.TryParse(spl[0].Trim(), out width)) width = 200;
          if (!int.TryParse(spl[1].Trim(), out height)) height = 200;
        }
      }
      try {
        Save(req, IDs, Target, width, height);
      }
      catch (Exception ex) {
        req.Error(new QueryError(ex));
      }
      return true;
    }
    /// <summary>
    /// Runs on the worker thread and stores either the result or the exception in TArg. The caller
    /// reads them after Join.
    /// </summary>
    void UIThreadCallback(object arg) {
      TArg ta = (TArg)arg;
      try {
        ta.Result = ta.Function();
      }
      catch (Exception ex) {
        ta.Error = ex;
      }
    }
    /// <summary>
    /// Each call starts a new STA thread with en-US culture and blocks until it ends. An exception
    /// from func is rethrown on the calling thread.
    /// </summary>
    public T ResultFromUIThread<T>(Func<object> func) {
      var cstd = new Thread(new ParameterizedThreadStart(UIThreadCallback));
      cstd.SetApartmentState(ApartmentState.STA);
      cstd.CurrentCulture = new System.Globalization.CultureInfo("en-US");
      TArg arg = new TArg() { Function = func };
      cstd.Start(arg);
      cstd.Join();
      if (arg.Error != null) throw arg.Error;

      return (T)arg.Result;
    }

    /// <summary>
    /// Returns silently when there is no UI or the directory is missing. The return inside the
    /// lambda skips only the current ID, so once the response is full, each remaining ID is
    /// skipped. A null thumbnail writes no file and adds no result. An existing file of the same
    /// name is overwritten.
    /// </summary>
    void Save(Request req, IEnumerable<int> ids, string path, int width, int height) {
      var ui = EnterpriseUI.Get();
      if (ui == null) return;
      if (!Directory.Exists(path)) return;
      ids.ForEach((id) => {
        if (req.Response.IsFull) return;
        string fileName = Path.Combine(path, GetName(id, ".png"));
        var bytes = ResultFromUIThread<byte[]>(()=>ui.GetDocumentThumbnail(id, width, height));
        if (bytes != null) {
          File.WriteAllBytes(fileName, bytes);
          var element = new XElement(MEntObject.XNamespace + "DocThumbnail",
                     new XAttribute("ID", id),
                     new XAttribute("path", fileName));
          req.Response.AddResult(element);
        }
      });
    }
    /// <summary>
    /// Carries the function, its result and any exception between the two threads.
    /// </summary>
    class TArg
    {
      public Func<object> Function;
      public object Result;
      public Exception Error;
    }
  }
  internal class DocContent : ContentMetaObject
  {
    public DocContent() : base("DocumentContent") {
    }
    public override bool ProcessRequest(XElement elem, Request req) {
      if (!base.ProcessRequest(elem, req)) return false;
      try {
        Save(req, IDs, Target);
      }
      catch (Exception ex) {
        req.Error(new QueryError(ex));
      }
      return true;
    }
    /// <summary>
    /// Skips documents that are missing or have zero Bytes. The target file keeps the extension of
    /// the document name, and the result reports the path returned by DownloadDocument, under an
    /// element named from this object's Name.
    /// </summary>
    public void Save(Request req, IEnumerable<int> ids, string path) {
      var ui = EnterpriseUI.Get();
      if (ui == null) return;
      if (!Directory.Exists(path)) return;
      ids.ForEach((id) => {
        if (req.Response.IsFull) return;
        var doc = DMS.Documents[id];
        if (doc != null && doc.Bytes > 0) {
          string fileName = DMS.DownloadDocument(id, -1, Path.Combine(path, GetName(doc, Path.GetExtension(doc.Name))));
          req.Response.AddResult(new XElement(MEntObject.XNamespace + this.Name,
                     new XAttribute("ID", id),
                     new XAttribute("path", fileName)));
        }
      });
    }
  }
  #region Group
  internal class GroupMetaObject : MetaObject
  {
    public GroupMetaObject()
      : base("Groups") {
    }
    public override bool ProcessRequest(XElement elem, Request req) {
      var filter = elem.Elements().FirstOrDefault();
      if (filter == null) {
        req.Error("Empty or incorrect filter was specified to retrive the content.", "InvalidOrMissingFilter");
        return false;
      }
      // The filter is pushed so the query is built from it, and it is popped after the response is
      // added.
      req.ElementStack.Add(filter);
      var qr = req.EnsureResult(filter);
      if (null == req.GetQuery(true)) return false;
      qr.Query.Columns.ForEach(x => {
        string sn = x.SQLName;
        // For example, SQLName "Kind" with table "D" gives "D.Kind" in the GROUP BY list.
        if (!string.IsNullOrEmpty(x.TableName)) sn = x.TableName + "." + x.SQLName;
        qr.Query.GroupBy.Add(sn);
      });
      // The count column is added after the loop so it is not put in GROUP BY.
      qr.Query.Columns.Add(new Column("ItemsCount", "Count(*)", "", ""));
      var query = qr.Query.ToString();
      if (string.IsNullOrEmpty(query)) return false;
      qr.Table = DMS.Query(query);
      req.AddResponse(new XElement(MEntObject.XNamespace + "Group"), qr);
      req.ElementStack.RemoveLast();
      return true;
    }
  }
  #endregion
}
