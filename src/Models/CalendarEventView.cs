/*
 * Wraps a CalendarEvent for display, formatting its times and title on every read.
 */
namespace StudiOps.Models
{
    public class CalendarEventView
    {
        private readonly CalendarEvent _ev;

        public CalendarEventView(CalendarEvent ev)
        {
            _ev = ev;
        }

        public string Title => _ev.Title;

        /// <summary>
        /// Twelve-hour clock, e.g. "09:30 AM – 11:00 AM" in an English culture.
        /// </summary>
        public string TimeRange =>
            $"{_ev.Start:hh\\:mm tt} – {_ev.End:hh\\:mm tt}";

        public string ShortTitle => _ev.Start.ToString("d") + " " + _ev.Title;
    }
}
