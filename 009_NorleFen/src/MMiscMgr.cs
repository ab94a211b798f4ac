/*
 * Declares a callback that reports a found tool by station and tool id, angle and hit count, and
 * an int-backed enum of two shop floor chart kinds.
 */
using System.Windows;
using DMSLib;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Security.Cryptography;
using System.Windows.Interop;
using System.Security.Principal;
using System.IO.Compression;
using System.Windows.Media.Animation;
using System.Data.SqlClient;


namespace NorleFen
{
    public delegate void OnToolFoundCallback(short stnid, short toolid, int angle, int hits);

    /// <summary>
    /// Timeline is 0 and Overview is 1.
    /// </summary>
    public enum ShopFloorCharts : int
    {
        Timeline,
        Overview
    }
}
