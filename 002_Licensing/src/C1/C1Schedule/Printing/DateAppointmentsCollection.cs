using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace C1.C1Schedule.Printing
{
	/// <summary>
	/// <see cref="DateAppointments"/> indexed collection.
	/// Each date is displayed only once in collection.
	/// Dates which do not have any appointments can be excluded from the collection.
	/// </summary>
	/// <remarks>
	/// Use this collection to iterate through a dates and to gather appointments for those dates.
	/// </remarks>
	public class DateAppointmentsCollection : KeyedCollection<DateTime, DateAppointments>
	{

		private DateAppointmentsCollection()
		{
		}

		/// <overload>This overloaded constructor initializes a new instance of the <see cref="DateAppointmentsCollection"/> class.</overload>
		/// <summary>
		/// This overloaded constructor initializes a new instance of the <see cref="DateAppointmentsCollection"/> class with
		/// default <see cref="CalendarInfo"/> and all private appointments included.
		/// </summary>
		/// <param name="start"><summary>Collection start date.</summary></param>
		/// <param name="end"><summary>Collection end date.</summary></param>
		/// <param name="appointmentCollection">Appointments to include to column.</param>
		public DateAppointmentsCollection( DateTime start, DateTime end, AppointmentCollection appointmentCollection ) :
			this( start, end, appointmentCollection, null, true, true, true )
		{
		}

		/// <summary>
		/// This overloaded constructor initializes a new instance of the <see cref="DateAppointmentsCollection"/> class with
		/// default <see cref="CalendarInfo"/>.
		/// </summary>
		/// <param name="start"><summary>Collection start date.</summary></param>
		/// <param name="end"><summary>Collection end date.</summary></param>
		/// <param name="appointmentCollection">Appointments to include to column.</param>
		/// <param name="includeEmptyDays">True if collection should include dates without any appointments.</param>
		/// <param name="includePrivateAppointments">A value indicating whether to include private appointments or not.</param>
		public DateAppointmentsCollection( DateTime start, DateTime end, AppointmentCollection appointmentCollection,
			bool includeEmptyDays, bool includePrivateAppointments ) :
			this( start, end, appointmentCollection, null, includeEmptyDays, true, includePrivateAppointments )
		{
		}

		/// <summary>
		/// This overloaded constructor initializes a new instance of the <see cref="DateAppointmentsCollection"/> class.
		/// </summary>
		/// <param name="start"><summary>Collection start date.</summary></param>
		/// <param name="end"><summary>Collection end date.</summary></param>
		/// <param name="appointmentCollection">Appointments to include to column.</param>
		/// <param name="calendarInfo">
		/// <summary>Instance of <see cref="CalendarInfo"/> class.</summary>
		/// <remarks>
		/// CalendarInfo.WorkDays property is used while <paramref name="includeWeekends"/> is false.
		/// </remarks>
		/// </param>
		/// <param name="includeEmptyDays">True if collection should include dates without any appointments.</param>
		/// <param name="includeWeekends">True if collection should include days specified as free from the <see cref="CalendarInfo.WorkDays"/> property.</param>
		/// <param name="includePrivateAppointments">A value indicating whether to include private appointments or not.</param>
		public DateAppointmentsCollection( DateTime start, DateTime end, AppointmentCollection appointmentCollection,
			CalendarInfo calendarInfo, bool includeEmptyDays, bool includeWeekends,
			bool includePrivateAppointments ) : base()
		{
			// Fill collection with the empty DateAppointments objects.
			fillWithEmptyDateAppointmentsObjects( start, end );

			AppointmentList appointments = appointmentCollection.GetOccurrences( start, end.AddDays( 1 /*so the whole end day is included*/ ) );
			// add appointments to the date indexed collection
			foreach ( Appointment app in appointments )
			{
				if ( !includePrivateAppointments && app.Private )
					continue;
				addAppointment( app );
			}

			removeUnnecessaryDateAppointmentsObjects( calendarInfo, includeEmptyDays, includeWeekends );
		}

		/// <summary>
		/// Gets the DateAppointmentsCollection that includes specified date range.
		/// </summary>
		/// <param name="start">Range start date inclusive.</param>
		/// <param name="end">Range end date inclusive.</param>
		/// <returns>The DateAppointmentsCollection that includes specified date range.</returns>
		public DateAppointmentsCollection this[DateTime start, DateTime end]
		{
			get
			{
				DateTime tmp;
				if ( end < start )
				{
					tmp = start;
					start = end;
					end = tmp;
				}
				start = start.Date;
				DateAppointmentsCollection result = new DateAppointmentsCollection();
				while ( start <= end )
				{
					if ( this.Contains( start ) )
						result.Add( this[start] );
					start = start.AddDays( 1 );
				}
				return result;
			}
		}

		/// <summary>
		/// Gets appointments that start in specified time interval.
		/// </summary>
		/// <param name="start">Interval start in inclusive.</param>
		/// <param name="end">Interval end in exclusive.</param>
		/// <param name="includeAll"><i>True</i> if all appointments with start and/or end in the time interval
		/// and appointments encompass the time interval should be included.
		/// <i>False</i> if only appointments with start in specified interval should be included.
		/// </param>
		/// <returns>List of <see cref="Appointment"/> objects.</returns>
		public List<Appointment> GetIntervalAppointments( DateTime start, DateTime end, bool includeAll )
		{
			DateTime tmp;
			if ( end < start )
			{
				tmp = start;
				start = end;
				end = tmp;
			}
			DateTime startIter = start.Date;
			List<Appointment> result = new List<Appointment>();
			while ( startIter <= end )
			{
				if ( this.Contains( startIter ) )
				{
					foreach ( Appointment app in this[startIter].Appointments )
					{
						if ( result.Contains( app ) )
							continue;
						if ( includeAll )
						{
							if ( app.End >= start && app.Start < end )
								result.Add( app );
						}
						else
						{
							if ( app.Start >= start && app.Start < end )
								result.Add( app );
						}
					}
				}
				startIter = startIter.AddDays( 1 );
			}
			return result;
		}

		protected override DateTime GetKeyForItem( DateAppointments item )
		{
			return item.Date;
		}

		private void fillWithEmptyDateAppointmentsObjects( DateTime starti, DateTime endi )
		{
			if ( endi < starti )
			{
				DateTime tmp = starti;
				starti = endi;
				endi = tmp;
			}
			while ( starti.Date <= endi.Date )
			{
				this.Add( new DateAppointments( starti.Date ) );
				starti = starti.AddDays( 1 );
			}
		}

		private void removeUnnecessaryDateAppointmentsObjects( CalendarInfo calendarInfo, bool includeEmptyDays, bool includeWeekends )
		{
			if ( !includeEmptyDays )
			{
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					if ( !this[i].HasAppointments )
						this.RemoveAt( i );
				}
			}
			if ( !includeWeekends && calendarInfo != null )
			{
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					if ( !calendarInfo.WorkDays.Contains( this[i].Date.DayOfWeek ) )
						this.RemoveAt( i );
				}
			}
		}

		private void addAppointment( Appointment appointment )
		{
			DateTime startIter = appointment.Start.Date;
			DateTime end = appointment.End;
			while ( startIter < end )
			{
				if ( this.Contains( startIter ) )
					this[startIter].AddAppointment( appointment );
				startIter = startIter.AddDays( 1 );
			}
		}
	}
}
