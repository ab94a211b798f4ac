/*
 * Shared enums for chat rooms, contacts, titles, applications, integration actions, notes,
 * parties, tasks, watch events and workflow states. Every member has an explicit number, so its
 * value stays fixed if members are reordered. Many members carry a StringValue attribute with
 * display text. LicenseUtility calls GetStringValue on LorraniaDocsConstants.CurrentApplication to
 * fill the product field of the registration URL.
 */
using System;
using MelnoDex.Configuration;

namespace CysaVio.Enum
{
    public enum ChatroomType
    {
        PrivateChatroom = 0,
        TaskChatroom = 1,
        LorraniaFileChatroom = 2
    }

    public enum ContactType
    {
        [StringValue("Alternate")]
        Alternate = 0,
        [StringValue("Decision Maker")]
        DecisionMaker = 1,
        [StringValue("Primary")]
        Primary = 2
    }

    public enum HonorificTitleType
    {
        [StringValue("Mr.")]
        Mr = 0,
        [StringValue("Ms.")]
        Ms = 1,
        [StringValue("Mrs.")]
        Mrs = 2,
        [StringValue("Dr.")]
        Dr = 3,
        [StringValue("Prof.")]
        Prof = 4
    }

    public enum LorraniaApplications
    {
        [StringValue("LORRANIA Dashboard")]
        LORRANIADashboard = 0,
        [StringValue("LORRANIA Dashboard Standalone")]
        LORRANIADashboardStandalone = 1,
        [StringValue("LORRANIA Calendar")]
        LORRANIACalendar = 2,
        [StringValue("LORRANIA Journal")]
        LORRANIAJournal = 3,
        [StringValue("LORRANIA CRM")]
        MIECRM = 4
    }

    /// <summary>
    /// These actions carry no StringValue text; only their names and numbers identify them.
    /// </summary>
    public enum DrametecIntegrationActions
    {
        EditTask = 0,
        NewTask = 1,
        OpenLorraniaFile = 2,
        OpenContact = 3,
        OpenParty = 4
    }

    public enum NoteTypes
    {
        TextNote = 0,
        ChatLog = 1
    }

    public enum PartyType
    {
        [StringValue("Analyst")]
        Analyst = 0,
        [StringValue("Competitor")]
        Competitor = 1,
        [StringValue("Customer")]
        Customer = 2,
        [StringValue("Integrator")]
        Integrator = 3,
        [StringValue("Investor")]
        Investor = 4,
        [StringValue("Lead")]
        Lead = 5,
        [StringValue("Lost Customer")]
        LostCustomer = 6,
        [StringValue("Partner")]
        Partner = 7,
        [StringValue("Prospect")]
        Prospect = 8,
        [StringValue("Reseller")]
        Reseller = 9,
        [StringValue("Other")]
        Other = 10
    }

    public enum TaskType
    {
        [StringValue("Callback")]
        Callback = 0,
        [StringValue("Conference Call")]
        ConferenceCall = 1,
        [StringValue("Meeting")]
        Meeting = 2
    }

    public enum TaskWorkflowStatus
    {
        Unassigned = 0,
        Assigned = 1,
        Completed = 2
    }

    /// <summary>
    /// Kinds of change recorded on a watched file: check-out, check-in, rename and undoing a
    /// check-out.
    /// </summary>
    public enum WatchTypes
    {
        CheckedOut = 0,
        CheckIn = 1,
        Renamed = 2,
        UnCheckedOut = 3
    }

    /// <summary>
    /// Workflow states are numbered independently of TaskWorkflowStatus, so the value 2 means
    /// Completed in both only by matching choice.
    /// </summary>
    public enum WorkflowStates
    {
        Rejected = 0,
        InProgress = 1,
        Completed = 2
    }
}
