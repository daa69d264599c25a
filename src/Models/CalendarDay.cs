/*
 * Holds one day cell of a calendar grid. It stores its date, a position index and a list of event
 * views that starts empty, plus flags marking whether the day falls in the shown month.
 */
using System;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace StudiOps.Models
{
    public class CalendarDay
    {
        public CalendarDay (DateTime date, int index)
        {
            Date = date;
            Index = index;
            Events = new ObservableCollection<CalendarEventView>();
        }

        public int Index { get; }

        public DateTime Date { get; }

        public ObservableCollection<CalendarEventView> Events { get; }

        /// <summary>
        /// Abbreviated weekday, then the day number without a leading zero. In an English culture
        /// the 5th gives something like "Mon 5".
        /// </summary>
        public string Header => $"{Date:ddd d}";

        public int DayNumber => Date.Day;

        public bool IsCurrentMonth { get; set; }

        /// <summary>
        /// Recomputed from IsCurrentMonth on each read.
        /// </summary>
        public bool IsNotCurrentMonth => !IsCurrentMonth;
    }
}
