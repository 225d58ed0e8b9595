/*
 * Checks EpochUtil: 1970-01-02 gives 86400, and toEpoch followed by fromEpoch returns the same
 * date to the second.
 */
using System;
using Jalveren.Core;
using Xunit;

namespace Jalveren.Tests
{
    public class CoreTests
    {
        [Fact]
        public void EpochUtil_round_trips_a_date_and_counts_from_1970()
        {
            Assert.Equal(86400, EpochUtil.toEpoch(new DateTime(1970, 1, 2)));
            var date = new DateTime(2026, 12, 13, 10, 35, 12);
            Assert.Equal(date, EpochUtil.fromEpoch(EpochUtil.toEpoch(date)));
        }
    }
}
