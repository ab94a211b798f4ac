/*
 * Developer-only helpers that rewrite order and layout data; each does nothing unless
 * DMS.IsDeveloperMC is set.
 */
using System;
using Atom;
using Atom.Report;
using DMSLib;

namespace NorleFen
{
	public static class DebugCode
	{
		public static void RandomizeOrderDuedates()
		{
			if (!DMS.IsDeveloperMC) return;

			int total = MEnt.DateTimeToDueDate(DateTime.Today);

			var orders = DMS.QueryCol<int>("SELECT Orders.ID FROM Orders, Documents WHERE StateID != {0} AND DueDate < {1} AND Documents.ID=Orders.ID",
				S.CompletedOrder, total);

			Random rand = new Random();

			foreach (var nID in orders)
			{
				// Each overdue, uncompleted order gets a random offset of 10 to 89 days from
				// today, and that due date is copied to all of its order lines.
				int rel = rand.Next(10,90);
				int due = MEnt.DateTimeToDueDate(DateTime.Today.AddDays(rel));
				var order = MEnt.Orders[nID];
				order.DueDate = due;
				foreach (var nOrderLineID in order.GetOrderLines())
				{
					var line = MEnt.OrderLines[nOrderLineID];
					line.DueDate = due;
				}
			}
		}

		public static void ReopenCompletedLayouts()
		{
			if (!DMS.IsDeveloperMC) return;

			// This runs first because, once the next statement moves the documents to the
			// production queue, the Completed filter here would match none of them.
			DMS.Exec("UPDATE X SET SheetsCompleted=0 FROM Layouts AS X INNER JOIN Documents ON Documents.ID=X.ID WHERE StateID={0}", S.Completed);
			DMS.Exec("UPDATE Documents SET StateID={0} WHERE StateID={1}", S.InProductionQueue, S.Completed);
		}
	}
}
