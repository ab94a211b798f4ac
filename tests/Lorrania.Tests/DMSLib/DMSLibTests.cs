/*
 * Tests DMS time stamps and day stamps: conversion both ways, the current stamp, and wording a
 * stamp as an age. The tests also cover DataUtil.GetPropertyBags with PropertyBag's typed,
 * case-insensitive and dynamic access, and the Cast, GetValueOrDefault and TryGet conversion
 * extensions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DMSLib;
using Xunit;

namespace Lorrania.Tests.DMSLib
{
    public class DMSLibTests
    {
        [Fact]
        public void TimeStampsCountFromTheEpochAndReadAsAge()
        {
            var when = new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);
            // A stamp is the whole number of seconds since the epoch the next assertion names.
            int ts = DMS.DateTimeToTS(when);
            Assert.Equal((int)(when - new DateTime(2008, 1, 1)).TotalSeconds, ts);
            // Stamps convert back in local time, so the result is turned back to UTC to compare.
            Assert.Equal(when, DMS.TSToDateTime(ts).ToUniversalTime());
            // A day stamp keeps only the date, so converting back drops the time of day.
            Assert.Equal(when.Date, DMS.DSToDateTime(DMS.DateTimeToDS(when)).ToUniversalTime());
            Assert.InRange(DMS.TSNow - DMS.DateTimeToTS(DateTime.UtcNow), -1, 1);

            // Gives the text for a stamp span before now, with the flag that adds " ago".
            Func<TimeSpan, string> ago = span => DMS.TSToWhen(DMS.DateTimeToTS(DateTime.Now - span), true);
            Assert.Equal("now", ago(TimeSpan.FromSeconds(30)));
            Assert.Equal("5 minutes ago", ago(TimeSpan.FromMinutes(5)));
            Assert.Equal("3 hours ago", ago(TimeSpan.FromHours(3)));
            // Without the flag, " ago" is left off. 49 hours reads as "2 days".
            Assert.Equal("2 days", DMS.TSToWhen(DMS.DateTimeToTS(DateTime.Now.AddHours(-49)), false));
            Assert.Equal("3 weeks ago", ago(TimeSpan.FromDays(21)));
            Assert.Equal("3 months ago", ago(TimeSpan.FromDays(91)));
            var old = DateTime.Now.AddDays(-400);
            // Stamps over a year old show year and month. Future stamps show the full date and
            // time.
            Assert.Equal(old.ToString("yyyy-MMM"), DMS.TSToWhen(DMS.DateTimeToTS(old), true));
            var later = DateTime.Now.AddDays(2);
            Assert.Equal(later.ToString("yyyy-MMM-dd HH:mm"), DMS.TSToWhen(DMS.DateTimeToTS(later), true));
        }

        [Fact]
        public void QueryRowsBecomePropertyBags()
        {
            var dt = new DataTable();
            dt.Columns.Add("ID", typeof(short));
            dt.Columns.Add("Name", typeof(string));
            dt.Rows.Add((short)4, "sheet");
            dt.Rows.Add((short)5, DBNull.Value);

            List<PropertyBag> bags = DataUtil.GetPropertyBags(dt);
            Assert.Equal(2, bags.Count);
            // The short ID is converted to int, and names match in any case, as "id" and "NAME"
            // show.
            Assert.Equal(4, bags[0].Get<int>("id"));
            Assert.Equal("sheet", bags[0].Get("NAME"));
            // A DBNull cell and an absent name both give null, and Get<int> of an absent name
            // gives 0.
            Assert.Null(bags[1].Get("Name"));
            Assert.Null(bags[1].Get("Missing"));
            Assert.Equal(0, bags[1].Get<int>("Missing"));

            // Through dynamic, known names read as members, and assigning a new name adds it to
            // the bag. An unknown name throws RuntimeBinderException.
            dynamic row = bags[0];
            Assert.Equal("sheet", row.Name);
            row.Extra = 2.5;
            Assert.Equal(2.5, bags[0].Get<double>("extra"));
            Assert.Contains("Extra", bags[0].GetDynamicMemberNames());
            Assert.Throws<Microsoft.CSharp.RuntimeBinder.RuntimeBinderException>(() => row.Nothing);
        }

        [Fact]
        public void ValuesConvertThroughTheExtensions()
        {
            object boxed = (short)12;
            // Cast converts a boxed short to int or to string, and turns DBNull into null for a
            // nullable type.
            Assert.Equal(12, boxed.Cast<int>());
            Assert.Null(DBNull.Value.Cast<int?>());
            Assert.Equal("12", boxed.Cast<string>());

            var dt = new DataTable();
            dt.Columns.Add("Hash", typeof(string));
            dt.Columns.Add("Size", typeof(int));
            dt.Rows.Add(DBNull.Value, 7);
            // Cells come back as text. A DBNull cell and an absent column both give null.
            Assert.Null(dt.Rows[0].GetValueOrDefault("Hash"));
            Assert.Equal("7", dt.Rows[0].GetValueOrDefault("Size"));
            Assert.Null(dt.Rows[0].GetValueOrDefault("Nope"));

            var props = new Dictionary<string, object> { { "MachineID", 3 }, { "Name", "m" } };
            short id;
            // TryGet converts the stored int 3 to short. A missing key returns false and leaves
            // the default, null.
            Assert.True(props.TryGet("MachineID", out id));
            Assert.Equal(3, id);
            string name;
            Assert.True(props.TryGet("Name", out name));
            Assert.Equal("m", name);
            Assert.False(props.TryGet("Other", out name));
            Assert.Null(name);
        }
    }
}
