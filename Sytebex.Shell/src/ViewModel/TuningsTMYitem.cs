/*
 * Holds one month's row comparing pre-retrofit and post-retrofit figures, and derives normalized
 * savings from the two modified values; every value is fixed by the constructor and is read-only
 * afterwards.
 */
using System.Globalization;
using GalaSoft.MvvmLight;
using Sytebex.UI.Infrastructure.Resources;

namespace Sytebex.Shell.ViewModel
{
    public class TuningsTMYitem : ObservableObject
    {
        public TuningsTMYitem(int month, int days, double? preretrofitCDD, double? preretrofitHDD, double? postretrofitCDD, double? postretrofitHDD, double preretrofit, double postretrofit,
            double preretrofitMod, double postretrofitMod)
        {
            // Month names come from the resource culture when it is set, otherwise from the
            // current culture; GetMonthName accepts 1 to 13 and throws outside that range.
            var currentCulture = Strings.Culture ?? CultureInfo.CurrentCulture;
            TMYPeriod = currentCulture.DateTimeFormat.GetMonthName(month);
            Days = days;
            PreRetrofitCDD = preretrofitCDD;
            PreRetrofitHDD = preretrofitHDD;
            PostRetrofitCDD = postretrofitCDD;
            PostRetrofitHDD = postretrofitHDD;
            PreRetrofit = preretrofit;
            PostRetrofit = postretrofit;
            PreRetrofitMod = preretrofitMod;
            PostRetrofitMod = postretrofitMod;
            // Savings use only the Mod values. A preretrofitMod of 200 and a postretrofitMod of
            // 150 give savings of 50 and a percent of 0.25, a fraction rather than 25. A zero
            // preretrofitMod gives a percent of 0 instead of dividing by zero.
            NormalizedSavings = preretrofitMod - postretrofitMod;
            NormalizedSavingsPercent = preretrofitMod == 0 ? 0 : NormalizedSavings / preretrofitMod;
        }

        public string TMYPeriod { get; }

        public int Days { get; }

        public double? PreRetrofitCDD { get; }

        public double? PostRetrofitCDD { get; }

        public double? PreRetrofitHDD { get; }

        public double? PostRetrofitHDD { get; }

        public double PreRetrofit { get; }

        public double PostRetrofit { get; }

        public double PreRetrofitMod { get; }

        public double PostRetrofitMod { get; }

        public double NormalizedSavings { get; }

        public double NormalizedSavingsPercent { get; }
    }
}
