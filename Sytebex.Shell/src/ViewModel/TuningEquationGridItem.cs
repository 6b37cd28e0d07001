/*
 * Presents one term of a tuning equation as an observable grid row. The constructor copies the
 * member's t-statistic, coefficient and bias, and converts its balance point to the project's
 * temperature unit. After that the row keeps its own copies, which raise change notifications when
 * edited. The displayed coefficient is the stored coefficient plus the bias adjustment. Names and
 * formula labels depend on the member kind and the TOU type.
 */
using GalaSoft.MvvmLight;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting;
using Sytebex.UI.Reporting;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.Shell.Utils;
using System;
using System.Drawing;

namespace Sytebex.Shell.ViewModel
{
    public class TuningEquationGridItem : ObservableObject
    {
        #region Fields

        private readonly TouPeriod _touPeriod;

        /// <summary>
        /// Any TOU type other than Consumption switches the cooling and heating labels to their DT
        /// forms.
        /// </summary>
        private readonly TouType _touType;

        private bool _isIncluded;

        private double _tstats;

        private double _regressionCoefficient;

        private double _biasAdjustValue;

        private double _balancePoint;

        private Image _icon;

        #endregion

        public TuningEquationGridItem(TuningEquationMember _equationMember, TouType touType, TouPeriod touPeriod)
        {
            this.equationMember = _equationMember;
            _touType = touType;
            _touPeriod = touPeriod;

            TStats = EquationMember.TStats;
            // The coefficient is assigned before the bias, because the coefficient setter resets
            // the bias to 0.
            RegressionCoefficient = EquationMember.RegressionCoefficient;
            BiasAdjustValue = EquationMember.BiasAdjustValue;
            // Stored in the project's display unit, not in the member's own unit.
            BalancePoint = EquationMember.BalancePoint.ConvertToDisplay(CacheManager.ProjectSettings.TemperatureUnit);
            Icon = null;
        }

        /// <summary>
        /// Swaps the underlying member without recopying its statistics, so TStats, the
        /// coefficient, the bias and the balance point keep their earlier values.
        /// </summary>
        public void SetEquationMember(TuningEquationMember _equationMember)
        {
            this.equationMember = _equationMember;
        }

        /// <summary>
        /// Item equation member
        /// </summary>
        private TuningEquationMember equationMember;

        /// <summary>
        /// Item equation member
        /// </summary>
        public TuningEquationMember EquationMember
        {
            get
            {
                return equationMember;
            }
        }

        public TuningEquationMemberKind MemberKind
        {
            get
            {
                return EquationMember.TuningEquationMemberKind;
            }
        }

        public long Id
        {
            get
            {
                return EquationMember.Id;
            }
        }

        /// <summary>
        /// Variable
        /// </summary>
        public long VariableId
        {
            // Returns 0 for any member that is not a variable.
            get
            {
                return EquationMember.TuningEquationMemberKind != TuningEquationMemberKind.Variable
                    ? 0
                    : EquationMember.Variable.Id;
            }
        }

        public bool IsIncluded
        {
            get
            {
                return _isIncluded;
            }
            set
            {
                Set<bool>("IsIncluded", ref _isIncluded, value);
            }
        }

        /// <summary>
        /// EquationMember tStats
        /// </summary>
        public double TStats
        {
            get
            {
                return _tstats;
            }
            set
            {
                Set<double>("TStats", ref _tstats, value);
            }
        }

        /// <summary>
        /// EquationMember regressionCoefficient
        /// </summary>
        public double RegressionCoefficient
        {
            get
            {
                // Example: a stored coefficient of 2.0 with a bias of 0.5 reads as 2.5, while
                // OriginalRegressionCoefficient reads 2.0.
                return _regressionCoefficient + _biasAdjustValue;
            }
            set
            {
                // Setting stores the raw coefficient and clears the bias without raising a
                // BiasAdjustValue notification, so the row then reads exactly the value that was
                // set.
                Set<double>("RegressionCoefficient", ref _regressionCoefficient, value);
                _biasAdjustValue = 0;
            }
        }

        public double OriginalRegressionCoefficient
        {
            get
            {
                return _regressionCoefficient;
            }
        }

        /// <summary>
        /// Item equation member biasadjust
        /// </summary>
        public double BiasAdjustValue
        {
            get
            {
                return _biasAdjustValue;
            }
            set
            {
                if (Set<double>("BiasAdjustValue", ref _biasAdjustValue, value))
                {
                    // A bias change also raises a notification for RegressionCoefficient, because
                    // its displayed value includes the bias.
                    RaisePropertyChanged("RegressionCoefficient");
                }
            }
        }

        public double BalancePoint
        {
            get
            {
                return _balancePoint;
            }
            set
            {
                Set<double>("BalancePoint", ref _balancePoint, value);
            }
        }

        public string Name
        {
            get
            {
                // A variable member without a Variable object gets an empty name, and an unknown
                // member kind throws.
                switch (EquationMember.TuningEquationMemberKind)
                {
                    case TuningEquationMemberKind.Variable:
                        return EquationMember.Variable != null ? EquationMember.Variable.Name : "";
                    case TuningEquationMemberKind.Baseload:
                        return "Baseload";
                    case TuningEquationMemberKind.Cooling:
                        return _touType != TouType.Consumption ? "Clg DT" : "CDD";
                    case TuningEquationMemberKind.Heating:
                        return _touType != TouType.Consumption ? "Htg DT" : "HDD";
                    default:
                        throw new Exception("Unsupported");
                }
            }
        }

        public string FormulaText
        {
            get
            {
                // Matches Name for variables, but uses its own labels for baseload and for the
                // cooling and heating DT forms.
                switch (EquationMember.TuningEquationMemberKind)
                {
                    case TuningEquationMemberKind.Variable:
                        return EquationMember.Variable != null ? EquationMember.Variable.Name : "";
                    case TuningEquationMemberKind.Baseload:
                        return "#Days";
                    case TuningEquationMemberKind.Cooling:
                        return _touType != TouType.Consumption ? "CDT" : "CDD";
                    case TuningEquationMemberKind.Heating:
                        return _touType != TouType.Consumption ? "HDT" : "HDD";
                    default:
                        throw new Exception("Unsupported");
                }
            }
        }

        public Image Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                Set<Image>("Icon", ref this._icon, value);
            }
        }
    }
}
