/*
 * Shared static helpers for the chart data classes: one builds chart titles, the other checks
 * whether meters have bills beyond their tuning range. PrepareTitles writes a long Title and a
 * ShortTitle onto a ChartData. It uses the request level, entity names loaded through
 * Globals.CurrentDatabase, the project name and an optional period suffix. DataExistsAfterTuning
 * gathers the meters for a level and id and compares each meter's bill count with the end of its
 * tuning range. Both methods dereference Globals.CurrentDatabase, so a database must be current
 * before either is called.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.QuickCharts;
using Sytebex.Data.Database;
using Sytebex.UI.Infrastructure;
using Resources = Sytebex.UI.Infrastructure.Resources.Strings;
using Sytebex.UI.Infrastructure.Extensions;


namespace Sytebex.UI.Charts.Data {
    public class ChartDataBase {

        /// <summary>
        /// Title gets the full hierarchy and always ends with the project name, while ShortTitle
        /// gets only the name at the request's own level. Example: for meter M1 in area A of site S
        /// in project P, Title is the base title, then "Meter M1, Area A, Site S, Project P", and
        /// ShortTitle is the base title, then "Meter M1", each label being its resource string.
        /// </summary>
        protected static void PrepareTitles(string baseTitle, ChartData data, ChartDataRequest chartDataRequest, ProjectSettings projectSettings, int periodMonths = 0, DataResponse response = null) {
            data.Title = baseTitle;
            data.ShortTitle = baseTitle;
            Site s;
            Meter m;
            Area a;
            switch ( chartDataRequest.Level ) {
                case Level.Meter:
                    m = Globals.CurrentDatabase.DatabaseServices.GetMeterById( chartDataRequest.Id );
                    if ( m != null ) {
                        data.Title += Resources.Meter + " " + m.Name;
                        data.ShortTitle += Resources.Meter + " " + m.Name;
                        if ( m.Area != null ) {
                            data.Title += ", " + Resources.Area + " " + m.Area.Name;
                            if ( m.Area.Site != null ) {
                                data.Title += ", " + Resources.Site + " " + m.Area.Site.Name;
                            }
                        }
                        // The trailing separator sits before the project name appended after the
                        // switch; if the lookup returned null, nothing is added and Title is just
                        // the base title plus the project.
                        data.Title += ", ";
                    }
                    break;
                case Level.Area:
                    a = Globals.CurrentDatabase.DatabaseServices.GetAreaById( chartDataRequest.Id );
                    if ( a != null ) {
                        data.Title += Resources.Area + " " + a.Name;
                        data.ShortTitle += Resources.Area + " " + a.Name;
                        if ( a.Site != null ) {
                            // The site is reloaded by id rather than read from a.Site; a null
                            // result leaves the site part out.
                            s = Globals.CurrentDatabase.DatabaseServices.GetSiteById( a.Site.Id );
                            if ( s != null ) {
                                data.Title += ", " + Resources.Site + " " + s.Name;
                            }
                        }
                        data.Title += ", ";
                    }
                    break;
                case Level.Site:
                    s = Globals.CurrentDatabase.DatabaseServices.GetSiteById( chartDataRequest.Id );
                    if ( s != null ) {
                        data.Title += Resources.Site + " " + s.Name + ", ";
                        data.ShortTitle += Resources.Site + " " + s.Name;
                    }
                    break;
                // At project level only ShortTitle is extended here, because Title gets the
                // project name for every level below.
                case Level.Project:
                    data.ShortTitle += Resources.Project + " " + projectSettings.Project.Name;
                    break;
            }
            // For Meter, Area and Site levels, ShortTitle never contains the project name.
            data.Title += Resources.Project + " " + projectSettings.Project.Name;

            // Period dates from the response take precedence and the early return skips the
            // periodMonths suffix; both periods must be present, otherwise the month-count rule
            // applies.
            if ( response != null && response.Period1 != null && response.Period2 != null ) {
                var umBlow = ":\n" + response.Period1.StartDate.ToString("MMM yyyy") + " - " + response.Period2.StartDate.ToString("MMM yyyy");
                data.Title += umBlow;
                data.ShortTitle += umBlow;
                return;
            }
            // periodMonths only switches the suffix on: the range always starts one year before
            // the current date and ends with the Present resource string, whatever positive value
            // is passed.
            if ( periodMonths > 0 ) {
                var usBlow = ":\n" + DateTime.Now.AddYears( -1 ).ToString( "MMM yyyy" ) + " - " + Resources.Present;
                data.Title += usBlow;
                data.ShortTitle += usBlow;
            }
        }


        /// <summary>
        /// Returns true as soon as any one meter has at least TuningStartBillNumber +
        /// TuningNumberOfBills bills; an unknown level or an empty meter list gives false. Example:
        /// start 3 and 12 tuning bills means a meter needs 15 bills.
        /// </summary>
        protected static bool DataExistsAfterTuning( Level lvl, long ID ) {
            // This empty list is used only by the Meter case; the other levels replace it with the
            // service result.
            IList<Meter> meters = new List<Meter>( );
            switch ( lvl ) {
                case Level.Project:
                    meters = Globals.CurrentDatabase.DatabaseServices.GetJustAllMeters( );
                    break;
                case Level.Area:
                    meters = Globals.CurrentDatabase.DatabaseServices.GetMetersByAreaId( ID );
                    break;
                case Level.Site:
                    meters = Globals.CurrentDatabase.DatabaseServices.GetMetersBySiteId( ID );
                    break;
                case Level.Meter:
                    // The single meter is wrapped in the list so the loop below treats every level
                    // the same way.
                    meters.Add( Globals.CurrentDatabase.DatabaseServices.GetJustMeterById( ID ) );
                    break;
                default:
                    return false;
            }
            foreach ( Meter m in meters ) {
                var lastTuningBill = m.TuningStartBillNumber + m.TuningNumberOfBills;
                if ( Globals.CurrentDatabase.DatabaseServices.GetBillCount( m ) >= lastTuningBill ) {
                    return true;
                }
            }
            return false;
        }

    }
}
