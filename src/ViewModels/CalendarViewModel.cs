/*
 * Backs a calendar that shows either a Monday-to-Friday week or a six-week month grid around one
 * shown date. Events are seeded once in memory. Each navigation command moves the shown date
 * through Show, which rebuilds both day collections and the header together, so neither collection
 * goes stale after switching views. Days get their events by matching each event's start date.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using StudiOps.Models;

namespace StudiOps.ViewModels
{
    public partial class CalendarViewModel : ObservableObject
    {
        /// <summary>
        /// In-memory events, seeded by the constructor and never changed afterwards; WithEvents
        /// reads them on every rebuild.
        /// </summary>
        private readonly List<CalendarEvent> _events = new();

        /// <summary>
        /// The day whose week (work-week view) or month (month view) is shown.
        /// </summary>
        private DateTime _shownDate = DateTime.Today;

        [ObservableProperty]
        private bool isWorkWeekView = true;

        [ObservableProperty]
        private bool isMonthView;

        [ObservableProperty]
        private string headerText = string.Empty;

        public ObservableCollection<CalendarDay> WorkWeekDays { get; } = new();

        public ObservableCollection<CalendarDay> MonthDays { get; } = new();

        public CalendarViewModel()
        {
            // Seed a few example events in the current week
            var monday = StartOfWeek(DateTime.Today);
            // Seeded relative to the Monday of today's week, so they appear in the week the
            // calendar opens on and do not move when navigating.
            _events.Add(new CalendarEvent { Title = "Standup", Start = monday.AddHours(9), End = monday.AddHours(9.25) });
            _events.Add(new CalendarEvent { Title = "Sprint review", Start = monday.AddDays(2).AddHours(14), End = monday.AddDays(2).AddHours(15), Location = "Studio" });
            _events.Add(new CalendarEvent { Title = "Playtest", Start = monday.AddDays(4).AddHours(16), End = monday.AddDays(4).AddHours(17) });

            BuildDays();
        }

        // The two views are exclusive: switching one on or off flips the other.
        partial void OnIsWorkWeekViewChanged(bool value) => IsMonthView = !value;

        /// <summary>
        /// The mutual flip stops after one round because the generated setter calls the changed
        /// hook only when the value actually differs.
        /// </summary>
        partial void OnIsMonthViewChanged(bool value) => IsWorkWeekView = !value;

        [RelayCommand]
        private void Today() => Show(DateTime.Today);

        /// <summary>
        /// Month view steps a month, which AddMonths clamps to the last valid day (31 March back
        /// one month gives 28 or 29 February); work-week view steps seven days.
        /// </summary>
        [RelayCommand]
        private void Previous() => Show(IsMonthView ? _shownDate.AddMonths(-1) : _shownDate.AddDays(-7));

        [RelayCommand]
        private void Next() => Show(IsMonthView ? _shownDate.AddMonths(1) : _shownDate.AddDays(7));

        private void Show(DateTime date)
        {
            _shownDate = date;
            BuildDays();
        }

        /// <summary>
        /// Monday-based week start: Sunday (0) gives (0+6)%7 = 6 days back, Monday gives 0,
        /// Wednesday (3) gives 2; the time of day is kept.
        /// </summary>
        private static DateTime StartOfWeek(DateTime date) =>
            date.AddDays(-(((int)date.DayOfWeek + 6) % 7));

        /// <summary>
        /// Both collections are cleared and refilled on every call, whichever view is active.
        /// </summary>
        private void BuildDays()
        {
            WorkWeekDays.Clear();
            var monday = StartOfWeek(_shownDate);
            // Five days, Monday to Friday; weekend events never appear in this view.
            for (int i = 0; i < 5; i++)
            {
                WorkWeekDays.Add(WithEvents(new CalendarDay(monday.AddDays(i), i)));
            }

            MonthDays.Clear();
            // The grid starts on the Monday on or before the first of the month.
            var first = new DateTime(_shownDate.Year, _shownDate.Month, 1);
            var start = StartOfWeek(first);
            // 42 cells are six full weeks, which always covers a month: at most 6 leading days
            // plus 31 days is 37. A month starting on Sunday gets 6 leading days from the previous
            // month.
            for (int i = 0; i < 42; i++)
            {
                var day = new CalendarDay(start.AddDays(i), i);
                // Marks cells padded in from the neighbouring months.
                day.IsCurrentMonth = day.Date.Month == first.Month;
                MonthDays.Add(WithEvents(day));
            }

            // Uses the shown date's month and year in the current culture, even when the shown
            // work week crosses into another month.
            HeaderText = _shownDate.ToString("MMMM yyyy");
        }

        /// <summary>
        /// An event is attached only to the day its start falls on, so one running past midnight
        /// does not show on the next day. Every event is scanned for every built day.
        /// </summary>
        private CalendarDay WithEvents(CalendarDay day)
        {
            foreach (var ev in _events)
            {
                if (ev.Start.Date == day.Date)
                    day.Events.Add(new CalendarEventView(ev));
            }

            return day;
        }
    }
}
