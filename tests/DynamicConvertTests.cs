/*
 * Checks that DynamicConvert.findDynamicValue turns a "Type:offset" string into a date, and
 * compares each result with a date worked out here from today. It also checks that the types
 * frmSettings offers are exactly the expected ones. Text that is not a known type followed by an
 * integer offset must come back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CrystalDelivery.Tests
{
    public class DynamicConvertTests
    {
        [Fact]
        public void Every_dynamic_type_gives_its_date_moved_by_the_offset()
        {
            DateTime today = DateTime.Today;
            DateTime first = new DateTime(today.Year, today.Month, 1);
            // DayOfWeek counts Sunday as 0, so this steps back to the Sunday that starts the
            // current week; on a Wednesday (3) it goes back 3 days.
            DateTime sunday = today.AddDays(-(int)today.DayOfWeek);
            Dictionary<string, Func<int, DateTime>> expected = new Dictionary<string, Func<int, DateTime>>
            {
                { "Today (Days)", n => today.AddDays(n) },
                { "Today (Months)", n => today.AddMonths(n) },
                { "Month Start (Days)", n => first.AddDays(n) },
                { "Month End (Days)", n => first.AddMonths(1).AddDays(n - 1) },
                { "Month Start (Months)", n => first.AddMonths(n) },
            };
            string[] days = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            for (int d = 0; d < 7; d++)
            {
                // A for loop shares one variable across its iterations, so each lambda needs its
                // own copy; without it every lambda would see d as 7 once the loop ends.
                int day = d;
                expected.Add(days[d] + " (Weeks)", n => sunday.AddDays(day + 7 * n));
            }
            // The types are the ones frmSettings offers.
            ComboBox types = (ComboBox)typeof(frmSettings).GetField("cbxDynamicType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(new frmSettings(null));
            // Both sequences are compared element by element, so the combo box must list the types
            // in the order the keys enumerate here.
            Assert.Equal(expected.Keys, types.Items.Cast<string>());

            DynamicConvert convert = new DynamicConvert();
            foreach (KeyValuePair<string, Func<int, DateTime>> type in expected)
            {
                // The offsets -1 and 2 cover moving backwards and forwards for every type.
                Assert.Equal(type.Value(-1), convert.findDynamicValue(type.Key + ":-1"));
                Assert.Equal(type.Value(2), convert.findDynamicValue(type.Key + ":2"));
            }
        }

        [Fact]
        public void Plain_text_is_handed_back_unchanged()
        {
            DynamicConvert convert = new DynamicConvert();
            Assert.Equal("North", convert.findDynamicValue("North"));
            // A known type with a non-integer offset, and an unknown type with an integer one, are
            // both returned as given.
            Assert.Equal("Today (Days):x", convert.findDynamicValue("Today (Days):x"));
            Assert.Equal("Yesterday:1", convert.findDynamicValue("Yesterday:1"));
        }
    }
}
