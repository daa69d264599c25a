/*
 * Tests the calendar's view model and its view: the work-week and month grids built around today,
 * how Previous, Next and Today move the shown date by a week or a month depending on the active
 * view, that the two view flags exclude each other, and that events land on their dates. Each test
 * builds a fresh CalendarViewModel, so it starts on the current week. The one headless test
 * renders CalendarView and drives the Month toggle. All expected dates come from DateTime.Today,
 * so they follow the clock of the test run.
 */
using System;
using System.Linq;
using Avalonia.Controls.Primitives;
using Avalonia.Headless.XUnit;
using StudiOps.Models;
using StudiOps.ViewModels;
using StudiOps.Views;
using Xunit;

namespace StudiOps.Tests;

public class CalendarTests
{
    /// <summary>
    /// DayOfWeek counts Sunday as 0, so (day + 6) % 7 gives the days since Monday: Wednesday gives
    /// 2, and Sunday gives 6, which steps back to the Monday before it.
    /// </summary>
    private static readonly DateTime Monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

    private static DateTime[] Dates(System.Collections.Generic.IEnumerable<CalendarDay> days) =>
        days.Select(d => d.Date).ToArray();

    /// <summary>
    /// Five consecutive dates, Monday through Friday, starting at the given Monday.
    /// </summary>
    private static DateTime[] WeekFrom(DateTime monday) =>
        Enumerable.Range(0, 5).Select(i => monday.AddDays(i)).ToArray();

    [AvaloniaFact]
    public void ViewShowsTheWorkWeekThenTheMonthFromTheToggles()
    {
        var view = new CalendarView();
        var window = TestApp.Show(view);

        // Work-week column headers such as "Mon 3" are formatted with the current culture, so the
        // expected text is built the same way.
        Assert.True(TestApp.Shows(view, Monday.ToString("ddd d")));
        Assert.True(TestApp.Shows(view, Monday.AddDays(4).ToString("ddd d")));
        Assert.True(TestApp.Shows(view, "Standup"));
        Assert.True(TestApp.Shows(view, DateTime.Today.ToString("MMMM yyyy")));

        var month = TestApp.Find<ToggleButton>(view, t => (string?)t.Content == "Month");
        TestApp.Click(window, month);
        // The Month toggle hides the work-week headers and shows the month grid's weekday names. A
        // second click on the same toggle restores the work week.
        Assert.False(TestApp.Shows(view, Monday.ToString("ddd d")));
        Assert.True(TestApp.Shows(view, "Sun"));

        TestApp.Click(window, month);
        Assert.True(TestApp.Shows(view, Monday.ToString("ddd d")));
    }

    [Fact]
    public void WorkWeekIsMondayToFridayOfTheShownWeek()
    {
        var calendar = new CalendarViewModel();

        Assert.Equal(WeekFrom(Monday), Dates(calendar.WorkWeekDays));
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, calendar.WorkWeekDays.Select(d => d.Index));
    }

    [Fact]
    public void MonthGridHasSixWeeksFromTheMondayOnOrBeforeTheFirst()
    {
        var calendar = new CalendarViewModel();
        var first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        Assert.Equal(42, calendar.MonthDays.Count);
        var start = calendar.MonthDays[0].Date;
        Assert.Equal(DayOfWeek.Monday, start.DayOfWeek);
        // The grid starts on the Monday on or before the 1st, so 0 to 6 days earlier. Six weeks
        // always suffice: a 31-day month starting on a Sunday needs 6 + 31 = 37 of the 42 cells.
        Assert.InRange((first - start).TotalDays, 0, 6);
        Assert.Equal(Enumerable.Range(0, 42).Select(i => start.AddDays(i)), Dates(calendar.MonthDays));
        Assert.All(calendar.MonthDays, d => Assert.Equal(d.Date.Month == first.Month, d.IsCurrentMonth));
        Assert.Equal(DateTime.DaysInMonth(first.Year, first.Month), calendar.MonthDays.Count(d => d.IsCurrentMonth));
    }

    [Fact]
    public void PreviousAndNextMoveAWeekInTheWorkWeekView()
    {
        var calendar = new CalendarViewModel();

        // Two steps forward then one back should leave the view one week ahead. The header follows
        // the month of the shown Monday.
        calendar.NextCommand.Execute(null);
        calendar.NextCommand.Execute(null);
        Assert.Equal(WeekFrom(Monday.AddDays(14)), Dates(calendar.WorkWeekDays));
        Assert.Equal(Monday.AddDays(14).ToString("MMMM yyyy"), calendar.HeaderText);

        calendar.PreviousCommand.Execute(null);
        Assert.Equal(WeekFrom(Monday.AddDays(7)), Dates(calendar.WorkWeekDays));

        calendar.TodayCommand.Execute(null);
        Assert.Equal(WeekFrom(Monday), Dates(calendar.WorkWeekDays));
    }

    [Fact]
    public void PreviousAndNextMoveAMonthInTheMonthView()
    {
        var calendar = new CalendarViewModel { IsMonthView = true };
        // AddMonths clamps the day, so Jan 31 becomes Feb 28 or 29. Only the month and year are
        // compared, so the clamping does not matter here.
        var next = DateTime.Today.AddMonths(1);

        calendar.NextCommand.Execute(null);
        Assert.Equal(next.ToString("MMMM yyyy"), calendar.HeaderText);
        Assert.All(calendar.MonthDays, d => Assert.Equal(d.Date.Month == next.Month, d.IsCurrentMonth));

        calendar.PreviousCommand.Execute(null);
        calendar.PreviousCommand.Execute(null);
        Assert.Equal(DateTime.Today.AddMonths(-1).ToString("MMMM yyyy"), calendar.HeaderText);

        calendar.TodayCommand.Execute(null);
        Assert.Equal(DateTime.Today.ToString("MMMM yyyy"), calendar.HeaderText);
        Assert.Contains(calendar.MonthDays, d => d.Date == DateTime.Today && d.IsCurrentMonth);
    }

    [Fact]
    public void ExactlyOneViewIsOn()
    {
        var calendar = new CalendarViewModel();
        Assert.True(calendar.IsWorkWeekView);
        Assert.False(calendar.IsMonthView);

        // Setting either flag flips the other, in both directions.
        calendar.IsMonthView = true;
        Assert.False(calendar.IsWorkWeekView);

        calendar.IsMonthView = false;
        Assert.True(calendar.IsWorkWeekView);

        calendar.IsWorkWeekView = false;
        Assert.True(calendar.IsMonthView);
    }

    [Fact]
    public void EventsLandOnTheirDayInBothViews()
    {
        var calendar = new CalendarViewModel();

        var monday = calendar.WorkWeekDays[0];
        Assert.Equal("Standup", Assert.Single(monday.Events).Title);
        // ShortTitle prefixes the title with the event date in the culture's short date format.
        Assert.Equal(Monday.ToString("d") + " Standup", monday.Events[0].ShortTitle);
        Assert.Empty(calendar.WorkWeekDays[1].Events);
        var inMonth = calendar.MonthDays.Single(d => d.Date == Monday);
        Assert.Equal("Standup", Assert.Single(inMonth.Events).Title);

        // The week ahead holds no events, and stepping back brings Monday's single event back.
        calendar.NextCommand.Execute(null);
        Assert.All(calendar.WorkWeekDays, d => Assert.Empty(d.Events));
        calendar.PreviousCommand.Execute(null);
        Assert.Single(calendar.WorkWeekDays[0].Events);
    }
}
