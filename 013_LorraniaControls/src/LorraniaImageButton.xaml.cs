/*
 * Declares the image choices for full-size and small image buttons; each enumeration includes
 * None.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Lorrania.Controls
{
    /// <summary>
    /// Members are numbered from 0 in declaration order, so inserting one renumbers every member
    /// after it.
    /// </summary>
    public enum ImageButtonType { Add, Approve, AssignUser, Calculate, Calendar, Cancel, Clock, Close, Collapse, Confirm, Copy, Decline, Delete, DeSelectAll, Design, Document, Done, DownArrow, Draft, Edit, Export, Explode, Holliday, HRAddressHistory, Generate, Help, HelpAudio, Hold, Import, Logon, Move, MoveDown, New, None, 
                                  Notifications, OK, Open, Post, Print, Recalculate, Refresh, Release, Report, Reset, SaveAs, Save, Search, SelectAll, Select, Skip, Start, Today, Track, Transfer, UpArrow, Update, ViewDocument }

    /// <summary>
    /// Names shared with ImageButtonType do not share numbers: Calculate is 3 there but 2 here.
    /// </summary>
    public enum ImageSmallButtonType { Add, AnalyzePart, Calculate, Calendar, Close, Copy, CustomerSummary, Delete, Document, DownArrow, Edit, First, Last, New, Next, None,
                                       Open, Previous, Reset, Save, SaveAs, Search, UpArrow, Update }
}
