/*
 * Checks the battery-test arithmetic: compensation factors for each correction standard, the
 * values corrected by a factor, and the time series lookup that the graph cursor uses.
 */
using System;
using LogicPart.Model;
using Xunit;

namespace Tests
{
    public class LogicPartTests
    {
        [Fact]
        public void CompensationFactorsFollowTheChosenStandard()
        {
            double cf = 5;
            // Each call overwrites cf, so the starting value of 5 is never expected back.
            CompensationSettings.GetCompensationFactor(ref cf, MethodSettings.CorrectionType.IEEE_Rate, 22.7, TimeSpan.FromHours(1));
            Assert.Equal(1.031, cf, 3);
            CompensationSettings.GetCompensationFactor(ref cf, MethodSettings.CorrectionType.IEEE_Time, 12, TimeSpan.FromHours(1));
            Assert.Equal(0.8232, cf, 4);
            CompensationSettings.GetCompensationFactor(ref cf, MethodSettings.CorrectionType.IEC_20, 30, TimeSpan.FromHours(3));
            Assert.Equal(1.06, cf, 4);
            // The same standard and temperature give 1.06 over three hours but 1.1 over one hour,
            // so the test duration changes the factor.
            CompensationSettings.GetCompensationFactor(ref cf, MethodSettings.CorrectionType.IEC_20, 30, TimeSpan.FromHours(1));
            Assert.Equal(1.1, cf, 4);
            CompensationSettings.GetCompensationFactor(ref cf, MethodSettings.CorrectionType.Time_Manual, 30, TimeSpan.FromHours(1));
            Assert.Equal(1.1, cf, 4);
            // With no correction chosen the factor becomes 0.
            CompensationSettings.GetCompensationFactor(ref cf, MethodSettings.CorrectionType.None, 30, TimeSpan.FromHours(1));
            Assert.Equal(0, cf);
        }

        [Fact]
        public void CompensatedValuesAndTheirZeroFactor()
        {
            // A current is divided by the factor, giving 100 / 1.19 = 84.03, while a capacity is
            // multiplied by it, giving 100 × 1.19 = 119.
            Assert.Equal(84.03, RateCompensation.GetCorrected_I_Value(100, 1.19), 2);
            Assert.Equal(119, RateCompensation.GetCorrected_C_Value(100, 1.19), 6);
            // A zero factor gives a corrected capacity of 0.
            Assert.Equal(0, TimeCompensation.GetCorrected_C_Value(100, 0));
            Assert.Equal(50m, Math.Round(TimeCompensation.GetPercentageCapacity_C_Value(MethodSettings.CorrectionType.IEEE_Time, 10, 5, 25), 6));
        }

        // The graph's cursor reads the first sample at or after its time, the first one too.
        [Fact]
        public void TheGraphCursorReadsTheSampleAtOrAfterItsTime()
        {
            TimeSeries u = new TimeSeries("U", "U", "V");
            foreach (int t in new[] { 0, 10, 20 })
                u.SampleList.Add(new Sample(t * 1000, 100 + t));
            Assert.Equal(100, u.GetSampleDataByTime(TimeSpan.Zero));
            // At 15 s no sample lies exactly at that time, so the next one, at 20 s with the value
            // 120, is read.
            Assert.Equal(120, u.GetSampleDataByTime(TimeSpan.FromSeconds(15)));
        }
    }
}
