/*
 * Mutable event data: start and end times, title (empty by default) and location.
 */
using System;

namespace StudiOps.Models
{
    public class CalendarEvent
    {
        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public string Title { get; set; } = "";

        public string Location { get; set; }
    }
}
