/*
 * Each test loads closes straight into MainWorker.ClosePrice, CloseVolume and HistoryCounter
 * through Helpers.SetHistory and calls one rule. The expected values are traced from simple
 * series: straight lines, a 1 % daily compounding path, single dips and turns on the last day.
 */
using System;
using Xunit;

namespace ZalleDor.Tests
{
    /// <summary>
    /// The indicator rules the chart, the filter screen and the volatility table rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void MomentumScore_AveragesTheSixAndTwelveMonthChange()
        {
            // With 251 rows there is not enough history, and "-100" comes back.
            Helpers.SetHistory(Helpers.Series(251, i => 100 + i));
            Assert.Equal("-100", MainWorker.MomentumScore());

            Helpers.SetHistory(Helpers.Series(300, i => 100 + i));
            // The last close is 399. 275 and 149 are the closes 124 and 250 rows earlier. The
            // score is 1 plus the mean of the two changes.
            double rising = (399.0 / 275 - 1) * 0.5 + (399.0 / 149 - 1) * 0.5;
            Assert.Equal((1 + rising).ToString("N2"), MainWorker.MomentumScore());

            Helpers.SetHistory(Helpers.Series(300, i => 400 - i));
            // A negative mean is reported as 1 / (1 − mean). Here the mean is about −0.632, which
            // gives about 0.61.
            double falling = (101.0 / 225 - 1) * 0.5 + (101.0 / 351 - 1) * 0.5;
            Assert.Equal((1 / (1 - falling)).ToString("N2"), MainWorker.MomentumScore());
        }

        [Fact]
        public void AroonResult_CountsDaysSinceHighAndLow_AndCallsTheTurns()
        {
            // 101 rows are too few, so the result is "NA".
            Helpers.SetHistory(Helpers.Series(101, i => 100 + i));
            Assert.Equal("NA", MainWorker.AroonResult());

            Helpers.SetHistory(Helpers.Series(200, i => 100 + i));
            // On a climb the high is 1 day back and the low 101.
            Assert.Equal("Rising 1 / 101", MainWorker.AroonResult());

            Helpers.SetHistory(Helpers.Series(200, i => 400 - i));
            Assert.Equal("Falling 101 / 1", MainWorker.AroonResult());

            // Falling to a low yesterday, then a new high today.
            Helpers.SetHistory(Helpers.Series(150, i => i < 149 ? 300 - i : 400));
            Assert.Equal("Buy! 1 / 2", MainWorker.AroonResult());
            // Today the high is 1 day back and the low 2. The day before, the low was 1 day back
            // and the high 100.
            Assert.Equal(new[] { 1, 2, 100, 1 }, new[] { MainWorker.SpecificUpResult, MainWorker.SpecificDownResult, MainWorker.SpecificUpResultPrevious, MainWorker.SpecificDownResultPrevious });

            // Rising to a high yesterday, then a new low today.
            Helpers.SetHistory(Helpers.Series(150, i => i < 149 ? 100 + i : 10));
            Assert.Equal("Sell! 2 / 1", MainWorker.AroonResult());
        }

        [Fact]
        public void AroonRecommendation_RanksTheDaysSinceHighAndLow()
        {
            // The rank climbs as the second count grows (5, 15, 30), then as the first count
            // shrinks (40, 25, 15, 8).
            Assert.Equal(1, MainWorker.AroonRecommendation(40, 5));
            Assert.Equal(2, MainWorker.AroonRecommendation(40, 15));
            Assert.Equal(3, MainWorker.AroonRecommendation(40, 30));
            Assert.Equal(4, MainWorker.AroonRecommendation(25, 30));
            Assert.Equal(5, MainWorker.AroonRecommendation(15, 30));
            Assert.Equal(6, MainWorker.AroonRecommendation(8, 30));
        }

        [Fact]
        public void LineOfBestFit_FitsTheLastDaysAndReportsTheFirstAndLastFittedValues()
        {
            Helpers.SetHistory(new double[] { 500, 500, 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110 });
            // The two 500s lie outside the fitted span. The points fitted lie on a straight line,
            // so the fit returns 100 and 109 exactly.
            MainWorker.LineOfBestFitDataCalculation(10, out double first, out double last);
            Assert.Equal(100, first, 9);
            Assert.Equal(109, last, 9);

            // A span as long as the whole history gives zeros.
            MainWorker.LineOfBestFitDataCalculation(13, out first, out last);
            Assert.Equal(new double[] { 0, 0 }, new[] { first, last });
        }

        [Fact]
        public void TrendQuality_MeasuresTheGapToACompoundingPath()
        {
            Func<int, double> path = k => 100 * Math.Pow(1.01, k);
            Helpers.SetHistory(Helpers.Series(50, path));
            // A series that follows the 1 % path exactly has no gap.
            Assert.Equal(0, MainWorker.TrendQualityEvaluation(path(30), path(50), 20), 12);

            Helpers.SetHistory(Helpers.Series(50, k => path(k) * (k % 2 == 0 ? 1.05 : 0.95)));
            // Nine days 5 % above the path and ten days 5 % below. Each gap is taken as a share of
            // that day's close, and the sum is divided by 20.
            double expected = (9 * 0.05 / 1.05 + 10 * 0.05 / 0.95) / 20;
            Assert.Equal(expected, MainWorker.TrendQualityEvaluation(path(30), path(50), 20), 12);

            // A span of 49 days on 50 rows gives 0, and so does a zero start value.
            Assert.Equal(0, MainWorker.TrendQualityEvaluation(path(30), path(50), 49));
            Assert.Equal(0, MainWorker.TrendQualityEvaluation(0, path(50), 20));
        }

        [Fact]
        public void ShortAverageRateChange_TellsHowManyDaysAgoTheAverageDipped()
        {
            // A flat 100 series with one close of 80 at index count − day.
            Func<int, int, Func<int, double>> dips = (count, day) => i => i == count - day ? 80 : 100;

            // The dip at index 125 is 4 rows before the last one.
            Helpers.SetHistory(Helpers.Series(130, dips(130, 5)));
            Assert.Equal(4, MainWorker.CalculateShortAverageRateChange());

            // With 120 rows there is too little history, and the result is −1. Two dips, or no dip
            // at all, also give −1.
            Helpers.SetHistory(Helpers.Series(120, dips(120, 5)));
            Assert.Equal(-1, MainWorker.CalculateShortAverageRateChange());

            Helpers.SetHistory(Helpers.Series(130, i => i == 125 || i == 129 ? 80 : 100));
            Assert.Equal(-1, MainWorker.CalculateShortAverageRateChange());

            Helpers.SetHistory(Helpers.Series(130, i => 100));
            Assert.Equal(-1, MainWorker.CalculateShortAverageRateChange());
        }

        [Fact]
        public void OBV20DayAvgAt12MOPeak_IsTrueOnlyNearTheYearsHighestAverage()
        {
            // 250 rows are not enough for the 12-month check, so it is false.
            Helpers.SetHistory(Helpers.Series(250, i => 100 + i));
            Assert.False(MainWorker.OBV20DayAvgAt12MOPeak());

            Helpers.SetHistory(Helpers.Series(300, i => 100 + i));
            Assert.True(MainWorker.OBV20DayAvgAt12MOPeak());

            // The climb tops out at 379, then falls 1 % a day for 20 days, which pulls the 20-day
            // average off its peak.
            Helpers.SetHistory(Helpers.Series(300, i => i < 280 ? 100 + i : 379 * Math.Pow(0.99, i - 279)));
            Assert.False(MainWorker.OBV20DayAvgAt12MOPeak());
        }
    }
}
