using System;

namespace CrystalDelivery {

    /// <summary>
    /// Turns the dynamic values written by frmSettings' Value Start and Value End buttons into
    /// dates. On Wednesday 2026-12-16, "Month End (Days):0" gives 2026-12-31 and
    /// "Monday (Weeks):-1" gives 2026-12-07.
    /// </summary>
    public class DynamicConvert {

        public object findDynamicValue(string value) {
            // A dynamic value is the type and a whole offset joined by the last colon. Anything
            // else, such as "North" or "Today (Days):x", is plain text and comes back unchanged.
            int split = (value == null) ? -1 : value.LastIndexOf(':');
            int offset;
            if (split < 0 || !int.TryParse(value.Substring(split + 1), out offset)) {
                return value;
            }
            string type = value.Substring(0, split);
            DateTime today = DateTime.Today;
            DateTime monthStart = new DateTime(today.Year, today.Month, 1);
            switch(type) {
                case "Today (Days)":
                    return today.AddDays(offset);
                case "Today (Months)":
                    return today.AddMonths(offset);
                case "Month Start (Days)":
                    return monthStart.AddDays(offset);
                case "Month End (Days)":
                    return monthStart.AddDays(DateTime.DaysInMonth(today.Year, today.Month) - 1).AddDays(offset);
                case "Month Start (Months)":
                    return monthStart.AddMonths(offset);
                case "Sunday (Weeks)":
                case "Monday (Weeks)":
                case "Tuesday (Weeks)":
                case "Wednesday (Weeks)":
                case "Thursday (Weeks)":
                case "Friday (Weeks)":
                case "Saturday (Weeks)":
                    // Weeks run Sunday to Saturday as DayOfWeek counts them, so on a Wednesday
                    // "Sunday (Weeks):0" is three days back and "Saturday (Weeks):0" three ahead.
                    DayOfWeek day = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), type.Substring(0, type.IndexOf(' ')));
                    return today.AddDays((int)day - (int)today.DayOfWeek).AddDays(7.0 * offset);
                default:
                    return value;
            }
        }
    }
}
