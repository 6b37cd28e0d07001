/*
 * Turns a Rate's four fixed season slots (Active, Name, From, To for each of seasons 1 to 4) into
 * RateSeason objects. A slot's empty name or unset date (DateTime with zero ticks) is replaced by
 * a default. The default depends on how many seasons are active in an unbroken run from season 1.
 * GetSeasonList gathers the active seasons and marks an all-year entry with id 0. Default dates
 * use the year 2000 and, for a season that crosses the new year, 2001.
 */
using System;
using System.Collections.Generic;

using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.Data.Extensions
{
    public static class RateExtensions
    {
        /// <summary>
        /// Ids 1 to 4 give a season whose name and dates have defaults filled in; any other id
        /// gives null.
        /// </summary>
        public static RateSeason GetSeasonById(this Rate rate, int id)
        {
            switch (id)
            {
                case 1:
                    return new RateSeason(1, rate.GetSeasonName(1), rate.GetSeasonFrom(1), rate.GetSeasonTo(1));
                case 2:
                    return new RateSeason(2, rate.GetSeasonName(2), rate.GetSeasonFrom(2), rate.GetSeasonTo(2));
                case 3:
                    return new RateSeason(3, rate.GetSeasonName(3), rate.GetSeasonFrom(3), rate.GetSeasonTo(3));
                case 4:
                    return new RateSeason(4, rate.GetSeasonName(4), rate.GetSeasonFrom(4), rate.GetSeasonTo(4));
                default:
                    return null;
            }
        }

        /// <summary>
        /// No active seasons give an empty list. Slots are checked one by one, so seasons 1, 2 and
        /// 4 active give three entries plus the all-year one.
        /// </summary>
        public static IList<RateSeason> GetSeasonList(this Rate rate)
        {
            var list = new List<RateSeason>();

            for (var k = 1; k <= 4; k++)
            {
                if (!rate.GetSeasonActive(k))
                {
                    continue;
                }

                list.Add(rate.GetSeasonById(k));
            }

            if (list.Count == 1)
            {
                // A lone active season becomes the all-year entry itself, keeping its own name and
                // dates but taking id 0.
                list[0].Season_Id = 0;
            }
            else if (list.Count > 1)
            {
                // Jan 2000 is Leap Year
                list.Insert(0, new RateSeason(0, Strings.AllYear, new DateTime(2000, 1, 1), new DateTime(2000, 12, 31)));
            }

            return list;
        }

        /// <summary>
        /// Indexes outside 1 to 4 count as inactive, which also ends the counting loops below.
        /// </summary>
        public static bool GetSeasonActive(this Rate rate, int index)
        {
            switch (index)
            {
                case 1:
                    return rate.Season1Active;
                case 2: 
                    return rate.Season2Active;
                case 3: 
                    return rate.Season3Active;
                case 4:
                    return rate.Season4Active;
                default: 
                    return false; 
            }
        }

        public static string GetSeasonName(this Rate rate, int index, bool allowDefault = true)
        {
            switch (index)
            {
                case 1: 
                    // A null or empty name is replaced by the default only when allowDefault is
                    // true; with false, the stored value is returned even if it is null.
                    return (rate.Season1Name ?? "") == "" && allowDefault ? rate.GetSeasonDefaultName(1) : rate.Season1Name;
                case 2: 
                    return (rate.Season2Name ?? "") == "" && allowDefault ? rate.GetSeasonDefaultName(2) : rate.Season2Name;
                case 3: 
                    return (rate.Season3Name ?? "") == "" && allowDefault ? rate.GetSeasonDefaultName(3) : rate.Season3Name;
                case 4: 
                    return (rate.Season4Name ?? "") == "" && allowDefault ? rate.GetSeasonDefaultName(4) : rate.Season4Name;
                default:
                    return "";
            }
        }

        public static DateTime GetSeasonFrom(this Rate rate, int index, bool allowDefault = true)
        {
            switch (index)
            {
                case 1: 
                    // A zero-tick DateTime (1 January of year 1) marks an unset date.
                    return rate.Season1From.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultFrom(1) : rate.Season1From;
                case 2: 
                    return rate.Season2From.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultFrom(2) : rate.Season2From;
                case 3: 
                    return rate.Season3From.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultFrom(3) : rate.Season3From;
                case 4: 
                    return rate.Season4From.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultFrom(4) : rate.Season4From;
                default:
                    return new DateTime(0);
            }
        }

        public static DateTime GetSeasonTo(this Rate rate, int index, bool allowDefault = true)
        {
            switch (index)
            {
                case 1: 
                    return rate.Season1To.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultTo(1) : rate.Season1To;
                case 2: 
                    return rate.Season2To.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultTo(2) : rate.Season2To;
                case 3: 
                    return rate.Season3To.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultTo(3) : rate.Season3To;
                case 4: 
                    return rate.Season4To.Equals(new DateTime(0)) && allowDefault ? rate.GetSeasonDefaultTo(4) : rate.Season4To;
                default:
                    return new DateTime(0);
            }
        }

        /// <summary>
        /// The loop stops at the first inactive slot, and the decrement leaves the number of
        /// leading active seasons. With seasons 1 and 2 active and 3 inactive, it breaks at 3 and
        /// the count becomes 2. If season 4 is also active, index 4 is still above the count and
        /// gets an empty name.
        /// </summary>
        static string GetSeasonDefaultName(this Rate rate, int index)
        {
            var name = "";

            // determine number of active seasons
            var count = 1;
            for (; count <= 4; count++)
            {
                if (!rate.GetSeasonActive(count))
                {
                    break;
                }
            }

            count--;

            // return empty if season is not active
            if (count < index)
            {
                return name;
            }

            // determine default name
            if (count == 1)
            {
                // With one season the name is AllYear, with two it is Summer then Winter, and with
                // three or four it is the Season resource followed by the index.
                name = Strings.AllYear;
            }
            else if (count == 2 && index == 1)
            {
                name = Strings.Summer;
            }
            else if (count == 2 && index == 2)
            {
                name = Strings.Winter;
            }
            else
            {
                name = Strings.Season + index.ToString();
            }

            return name;
        }

        /// <summary>
        /// Uses the same leading-active count as GetSeasonDefaultName; a count of 0 leaves every
        /// index at zero ticks.
        /// </summary>
        static DateTime GetSeasonDefaultFrom(this Rate rate, int index)
        {
            DateTime from = new DateTime(0);

            // determine number of active seasons
            var count = 1;
            for (; count <= 4; count++)
            {
                if (!rate.GetSeasonActive(count))
                {
                    break;
                }
            }

            count--;

            // return zeros if season is not active
            if (count < index)
            {
                return from;
            }

            // determine default start date
            // Jan 2000 is Leap Year
            if (count == 1)
            {
                from = new DateTime(2000, 1, 1);
            }
            else if (count == 2 && index == 1)
            {
                from = new DateTime(2000, 4, 15);
            }
            else if (count == 2 && index == 2)
            {
                from = new DateTime(2000, 10, 15);
            }

            // Only one or two seasons get a default start: 1 January for one season, 15 April and
            // 15 October for two. With three or four, the start stays at zero ticks.
            return from;
        }

        /// <summary>
        /// A default end is set only when the neighbouring start (after its own default) is the
        /// default date. For two seasons with season 2's start unset, season 2 starts 15 October,
        /// so season 1 ends 14 October. If season 2 starts on 1 November instead, season 1's end
        /// stays at zero ticks.
        /// </summary>
        static DateTime GetSeasonDefaultTo(this Rate rate, int index)
        {
            // Jan 2000 is Leap Year
            DateTime to = new DateTime(0);

            // determine number of active seasons
            var count = 1;
            for (; count <= 4; count++)
            {
                if (!rate.GetSeasonActive(count))
                {
                    break;
                }
            }

            count--;

            // return zeros if season is not active
            if (count < index)
            {
                return to;
            }

            // determine default end date
            // Jan 2000 is Leap Year
            if (count == 1 && rate.GetSeasonFrom(1).Equals(new DateTime(2000, 1, 1)))
            {
                to = new DateTime(2000, 12, 31);
            }
            else if (count == 2 && index == 1 && rate.GetSeasonFrom(2).Equals(new DateTime(2000, 10, 15)))
            {
                to = new DateTime(2000, 10, 14);
            }
            else if (count == 2 && index == 2 && rate.GetSeasonFrom(1).Equals(new DateTime(2000, 4, 15)))
            {
                // The winter season runs past the new year, so its end falls in 2001.
                to = new DateTime(2001, 4, 14);
            }

            return to;
        }
    }

    /// <summary>
    /// Plain holder for one resolved season; in GetSeasonList, Season_Id 0 marks the all-year
    /// entry.
    /// </summary>
    public class RateSeason
    {
        public int Season_Id { get; set; }

        public string Name { get; set; }

        public DateTime SeasonFrom { get; set; }

        public DateTime SeasonTo { get; set; }

        public RateSeason(int id, string seasonName, DateTime seasonFrom, DateTime seasonTo)
        {
            Season_Id = id;
            Name = seasonName;
            SeasonFrom = seasonFrom;
            SeasonTo = seasonTo;
        }
    }
}
