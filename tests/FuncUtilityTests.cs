/*
 * Checks that the Utils converters read numeric text as exchanges send it, including exponent form
 * and long runs of trailing zeros, as well as boxed numbers and DBNull. On empty or unparsable
 * input they return zero, DateTime.MinValue or an empty string instead of throwing.
 */
using System;
using FuncUtility;
using Xunit;

namespace Tests
{
    public class FuncUtilityTests
    {
        [Fact]
        public void ConversionsReadExchangeTextsAndDatabaseValues()
        {
            Assert.Equal(0M, Utils.GetDecimal("0E-18"));
            Assert.Equal(10M, Utils.GetDecimal("10.000000000000000000"));
            Assert.Equal(-0.0073321334M, Utils.GetDecimal("-0.0073321334"));
            Assert.Equal(0M, Utils.GetDecimal(""));
            Assert.Equal(0M, Utils.GetDecimal("abc"));
            Assert.Equal(2.5M, Utils.GetDecimal(2.5));
            Assert.Equal(1537591488417L, Utils.GetLong("1537591488417"));
            // Integer text with a decimal part still converts: "20.0" gives 20 rather than the
            // fallback 0.
            Assert.Equal(20L, Utils.GetLong("20.0"));
            Assert.Equal(0L, Utils.GetLong(DBNull.Value));
            Assert.Equal(0L, Utils.GetLong("x"));
            Assert.Equal(20, Utils.GetInt("20"));
            Assert.Equal(7L, Utils.GetLong(7));
            Assert.Equal(new DateTime(2024, 2, 10, 8, 30, 0), Utils.GetDateTime("2024-02-10 08:30:00"));
            Assert.Equal(DateTime.MinValue, Utils.GetDateTime(DBNull.Value));
            Assert.Equal(DateTime.MinValue, Utils.GetDateTime("not a date"));
            Assert.Equal("", Utils.SafeString(DBNull.Value));
            Assert.Equal("", Utils.SafeString(null));
            Assert.Equal("12", Utils.SafeString(12));
        }
    }
}
