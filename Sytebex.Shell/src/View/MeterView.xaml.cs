/*
 * Extends BaseView as the partial MeterView class and nests a private sealed type that wraps one
 * integer field.
 */
using Sytebex.Shell.Chart;
using Sytebex.Shell.View;
using CyriRel.BusinessLogic;
using CyriRel.BusinessLogic.Enum;
using CyriRel.Common.Enum;
using CyriRel.Data;
using CyriRel.Data.Database.Entity;
using CyriRel.Data.Database.Enum;
using CyriRel.Data.Database.Query;
using CyriRel.Data.Reporting;
using CyriRel.Data.Reporting.Enum;
using CyriRel.Data.Reporting.Model;
using CyriRel.UI.Charts;
using CyriRel.UI.Charts.Model;
using CyriRel.UI.Infrastructure;
using CyriRel.UI.Infrastructure.Model.Menu;
using System.Windows;
using System.Windows.Controls;

namespace Sytebex.Shell.View {
    /// <summary>
    /// Interaction logic for MeterView.xaml
    /// </summary>
    public partial class MeterView : BaseView {
        /// <summary>
        /// Because cl is a class, every holder of the same instance reads and writes one shared
        /// localIndex, and a change made through one reference is seen through all of them.
        /// </summary>
        private sealed class cl {
            public int localIndex;
        }
    }
}
