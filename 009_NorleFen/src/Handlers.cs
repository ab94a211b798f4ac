/*
 * Workflow predicates and handlers, bound to transition names by attributes, decide whether a
 * document may take a transition and apply its side effects. The two approve transitions check
 * sheet stock against a layout's pattern quantity, then deduct it. The change-request transitions
 * assign the current user as handler, then close that user's open items and restore each document
 * state. Completing a layout also completes its finished orders. Batch arguments are handled item
 * by item: failing items go into bta.Exclude instead of failing the whole batch.
 */
using System;
using System.Collections.Generic;
using DMSLib;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;

using Atom;


namespace NorleFen
{
	[TransitionPredicate]
	[TransitionHandler]
	static class Handlers
	{
		
		static Action<int> im;
		
		[TransitionPredicate("Approve"), TransitionPredicate("Approve2")]
		public static bool CanApprove(TransitionArgs args)
		{
			// When the experimental "UseUnlimitedSheets" setting is on (default false), the stock
			// check is skipped.
			bool unl = MEntUtil.GetExperimental("UseUnlimitedSheets", false);
			BatchTransitionArgs bta;
			bool can;
			Layout l;
			Sheet s;
			
			// Checked-out layouts are excluded first, even with unlimited sheets; the batch passes
			// if at least one remaining layout has enough stock.
			if(args is BatchTransitionArgs)
			{
				bta = args as BatchTransitionArgs;
				can = false;
				
				foreach(int it in bta)
				{	l = (Layout)bta.GetDocument(it);
					if(l.IsCheckedOut) bta.Exclude.Add(it);
				}
				if(unl)return true;
				foreach(int it in bta)
				{	l = (Layout)bta.GetDocument(it);
					s = MEnt.Sheets[l.SheetID];
					// Example: sheet Qty 10 with PatternQty 4 keeps the item and sets can;
					// PatternQty 12 excludes it.
					if(s.Qty>=l.PatternQty)can = true; else bta.Exclude.Add(it);
				}
				return can;
			}
			
			// For a single document the checked-out test comes before the unlimited-sheets
			// shortcut, and non-Layout documents are refused.
			if(args.Document.IsCheckedOut) return false;
			if(unl)return true;
			l = args.Document as Layout;
			if(l==null) return false;
			s = MEnt.Sheets[l.SheetID];
			return s.Qty>=l.PatternQty;
		}
		[TransitionHandler("Approve"), TransitionHandler("Approve2")]
		public static bool Approve(TransitionArgs args)
		{
			// With unlimited sheets nothing is deducted.
			if(MEntUtil.GetExperimental("UseUnlimitedSheets", false))return true;
			int i = 0;
			BatchTransitionArgs bta;
			Layout l;
			Sheet s;
			int bal;
			
			if(args is BatchTransitionArgs)
			{
				bta = args as BatchTransitionArgs;
				foreach(int it in bta)
				{
					l = (Layout)bta.GetDocument(it);
					s = MEnt.Sheets[l.SheetID];
					// bal is the stock left after cutting; e.g. Qty 10 and PatternQty 4 give
					// SetQty(10, 6).
					bal = s.Qty-l.PatternQty;
					// The || short-circuits, so SetQty runs only when stock suffices; a false
					// result from SetQty excludes the item.
					if(s.Qty<l.PatternQty || ! s.SetQty(s.Qty, bal))bta.Exclude.Add(it); 
					else i++;
				}
			} else {
				l = args.Document as Layout;
				s = MEnt.Sheets[l.SheetID];
				bal = s.Qty-l.PatternQty;
				if(s.Qty >= l.PatternQty && s.SetQty(s.Qty, bal))i++;
			}
			
			// True when at least one layout had its stock deducted.
			return (i>0);
		}
		
	
		[TransitionHandler("SignupRequestChange")]
		public static bool SignupForChangeRequest(TransitionArgs args)
		{
			// FirstOrDefault yields 0 when the document has no open request, which the next line
			// rejects.
			int crid = ChangeRequest.GetOpenRequestsByDocument(args.DocumentID, -1).FirstOrDefault();
			if(crid == 0) return false;
			// True only if the update touched a row.
			return DMS.Exec("UPDATE ChangeRequestItems SET HandlerID = "+DMS.UserID+" WHERE ID = "+crid) > 0;
		}
		
		[TransitionPredicate("CompleteChangeRequest")]
		public static bool CanCompleteChangeRequest(TransitionArgs args)
		{
			Document d = args.Document;
			// Requires a checked-in document with at least one open request returned for the
			// current user.
			if(d==null || d.IsCheckedOut) return false;
			List<int> reqs = ChangeRequest.GetOpenRequestsByDocument(d.ID, DMS.UserID);
			if(reqs.Count == 0) return false;
			return true;
		}
		
		[TransitionHandler("CompleteChangeRequest")]
		public static bool DoCompleteChangeRequest(TransitionArgs args)
		{
			Document d = args.Document;
			if(d==null) return false;
			// The user named "Handler" is compared with the current user to decide whether mail is
			// sent.
			User hdlr = DMS.Users["Handler"];
			User me = DMS.Users[DMS.UserID];
			
			// Selects item ID, InitialState, OwnerID, Notes and ChangeRequestID for open change
			// requests on this document that are assigned to the current user.
			string q = 
				"SELECT ChangeRequestItems.ID, InitialState, OwnerID, Notes, ChangeRequestID "+
				"FROM Documents, ChangeRequestItems WHERE Documents.ID = ChangeRequestItems.ChangeRequestID "+
				"AND StateID = "+S.ChangeRequestOpen+" "+
				"AND RequestedDocumentID = "+d.ID+
				" AND HandlerID ="+DMS.UserID;

			DataTable dt = DMS.Query(q);
			if(dt.Rows.Count==0) return false;
			
			for(int i=0; i<dt.Rows.Count; i++)
			{
				DataRow dr = dt.Rows[i];
				
				// In one transaction the document goes back to the item's InitialState only if it
				// is still in the transition's FromID state, then the item is released and closed.
				// Placeholders {0}–{3} receive d.ID, InitialState, FromID and the item ID.
				string cmd =
					"BEGIN TRANSACTION\r\n"+
					" UPDATE Documents SET StateID = {1} WHERE ID = {0} AND StateID = {2}\r\n"+
					" UPDATE ChangeRequestItems SET HandlerID = 0, IsOpen='False' WHERE ID = {3}\r\n"+
					"COMMIT TRANSACTION";
				int r = DMS.Exec(cmd,
					d.ID, dr[1], args.Transition.FromID, dr[0]
				);
				
				User owner = DMS.Users[DMS.Cast<short>(dr["OwnerID"])];
				int crid = DMS.Cast<int>(dr["ChangeRequestID"]);
				
				// Mail goes to the owner only if the command affected rows, the current user is
				// not the "Handler" user and the change request asks for notification.
				if(r>0 && hdlr!=me && MEnt.ChangeRequests[crid].NotifyOnCompletion)
				{
					string msg = string.Format("The change '{0}' requested on '{1}' has been marked completed by '{2}'.", DMS.Cast<string>(dr["Notes"]), d.Name, me.Fullname);
					
					MEntUtil.SendMail("Change request completed (DO NOT REPLY)", msg, owner.ID);
				}
			}
			return false;
		}
		
		[TransitionHandler("Complete")]
		public static bool DoCompleteLayout(TransitionArgs args)
		{
			Layout l = args.Document as Layout;
			// All pattern sheets of the layout are recorded as completed.
			l.SheetsCompleted = l.PatternQty;
			string t = Queries.Get("CompletedOrdersInLayout");
			// Fetches orders from the stored "CompletedOrdersInLayout" query; each whose
			// PartsOrdered equals PartsDone then gets the CompleteOrder transition.
			List<int> a = DMS.QueryCol<int>(t, l.ID, S.Completed, S.Producing);
			a.ForEach(delegate(int x) {
				Order o = MEnt.Orders[x];
				if(o.PartsOrdered==o.PartsDone) DMS.ApplyTransition(x, T.CompleteOrder);
			});
			return true;
		}
		
	}
}
