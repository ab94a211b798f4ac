/*
 * Gathers the notifications and result elements for one Request and writes them as a single
 * response document. AddResult stops taking elements once the count reaches Limit[1]. ToXml writes
 * errors first, then results, then warnings, and declares a prefix for each distinct namespace the
 * results use.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace NorleFen.Hook
{
	/// <summary>
	///  response =
	///	1. Errors
	///	2. Results (count, start, total)
	///	3. Warnings
	/// </summary>
	class Response
	{
		public List<Notification> Notifications = new List<Notification>();
		public List<XElement> Results = new List<XElement>();
		private Request request;

		public Response(Request req)
		{
			this.Request = req;
		}

		/// <summary>
		/// Only notifications count here, so a response holding results but no notifications is
		/// still empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return Notifications.Count == 0; }
		}

		public bool IsFull
		{
			// Limit[1] is the page size, so Limit must have at least two entries whenever it is
			// set. With Limit {0,10,57}, the eleventh AddResult is dropped without notice.
			get { return this.Request.Limit != null && Results.Count > 0 && Results.Count >= this.Request.Limit[1]; }
		}

		public Response AddResult(XElement elem)
		{
			if (!this.IsFull)
				Results.Add(elem);
			return this;
		}

		public Request Request { get => request; private set => request = value; }

		public XDocument ToXml()
		{
			XElement xresponse = new XElement("response",
				new XAttribute("version", "1.0"), new XAttribute("schemaversion", MEntUtil.GetTargetSchemaVersion()));
			XDocument xdoc = new XDocument(xresponse);
			List<Error> lstErrors = Notifications.OfType<Error>().ToList();
			if (lstErrors.Count > 0) {
				XElement xerrors = new XElement("errors", new XAttribute("count", lstErrors.Count));
				lstErrors.ForEach(x => xerrors.Add(x.ToXml()));
				xresponse.Add(xerrors);
			}
			XElement xresults = new XElement("results", new XAttribute("count", Results.Count));
			// Start and total appear only when Limit has exactly three entries; {20,10,57} gives
			// start="20" and total="57".
			if (this.Request.Limit != null && (this.Request.Limit.Length == 3)) {
				xresults.Add(new XAttribute("start", this.Request.Limit[0]));
				xresults.Add(new XAttribute("total", this.Request.Limit[2]));
			}
			var lstNamespaces = new HashSet<string>();
			for (int j = 0; j < Results.Count; j++) {
				var xone = Results[j];
				if (!string.IsNullOrEmpty(xone.Name.NamespaceName))
					lstNamespaces.Add(xone.Name.NamespaceName);
				xresults.Add(xone);
			}
			// Prefixes are numbered x1, x2 and so on, in the order the set enumerates the
			// namespaces.
			int n = 1;
			foreach (string xns in lstNamespaces) {
				xresponse.Add(new XAttribute(XNamespace.Xmlns + "x" + n.ToString(), xns));
				++n;
			}

			xresponse.Add(xresults);
			List<Warning> lstWarnings = Notifications.OfType<Warning>().ToList();
			if (lstWarnings.Count > 0) {
				XElement xwarnings = new XElement("warnings", new XAttribute("count", lstWarnings.Count));
				lstWarnings.ForEach(x => xwarnings.Add(x.ToXml()));
				xresponse.Add(xwarnings);
			}

			return xdoc;
		}
	}
}
