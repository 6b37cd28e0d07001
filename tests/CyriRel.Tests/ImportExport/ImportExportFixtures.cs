using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.ImportExport;

namespace CyriRel.Tests.ImportExport
{
    /// <summary>
    /// Look-up data (an electricity utility with its units) and input files for the import and
    /// export tests that run without a project file.
    /// </summary>
    internal static class ImportExportFixtures
    {
        // Unit ids as UtilityHelpers.GetBaseUnitId gives them for an energy utility: consumption
        // 1 (IP) / 2 (SI), demand 3 (IP) / 4 (SI).
        public static readonly Unit KWh = new Unit { Id = 1, Name = "kWh", Multiplier = 1, UnitSystem = UnitSystem.Ip };
        public static readonly Unit KWhSi = new Unit { Id = 2, Name = "kWh", Multiplier = 1, UnitSystem = UnitSystem.Si };
        public static readonly Unit MWh = new Unit { Id = 20, Name = "MWh", Multiplier = 1000, UnitSystem = UnitSystem.Ip };
        public static readonly Unit KW = new Unit { Id = 3, Name = "kW", Multiplier = 1, UnitSystem = UnitSystem.Ip };
        public static readonly Unit KWSi = new Unit { Id = 4, Name = "kW", Multiplier = 1, UnitSystem = UnitSystem.Si };
        public static readonly Unit Therm = new Unit { Id = 30, Name = "therm", Multiplier = 29.3, UnitSystem = UnitSystem.Ip };

        public static readonly Utility Electricity = NewElectricity();

        private static Utility NewElectricity()
        {
            var utility = new Utility
            {
                Id = 1,
                Name = "Electricity",
                Code = "E",
                UtilityType = UtilityType.Electricity,
                UtilityBaseType = UtilityBaseType.Energy
            };
            utility.UtilityTouTypes[TouType.Consumption] = NewTouType(utility, TouType.Consumption, KWh, KWhSi, MWh);
            utility.UtilityTouTypes[TouType.Demand] = NewTouType(utility, TouType.Demand, KW, KWSi);
            return utility;
        }

        private static UtilityTouType NewTouType(Utility utility, TouType touType, params Unit[] units)
        {
            var utilityTouType = new UtilityTouType { Utility = utility, TouType = touType, DefaultUnit = units[0] };
            foreach (var unit in units)
                utilityTouType.UnitList.Add(new UtilityTouTypeUnits { Unit = unit, UnitSystem = unit.UnitSystem, UtilityTouType = utilityTouType });
            return utilityTouType;
        }

        public static IList<Unit> Units => new[] { KWhSi, KWh, KWSi, KW, MWh, Therm };

        public static DbRootData RootData()
        {
            return new DbRootData
            {
                Utilities = new Dictionary<long, Utility> { { Electricity.Id, Electricity } },
                AllUnits = Units.ToDictionary(x => x.Id)
            };
        }

        /// <summary>
        /// One MT1 row: meter, account, utility code, the two conversion factors, the bill date as
        /// year, month and day, the number of days, the total cost and on-peak consumption cost
        /// and usage (columns 15 and 16); the other columns stay empty.
        /// </summary>
        public static string Mt1Row(string meterNumber, int year, int month, int day, int days, string total, string cost, string usage)
        {
            var columns = new string[46];
            columns[0] = "MT1";
            columns[1] = meterNumber;
            columns[2] = "A-1";
            columns[3] = "E";
            columns[4] = "1";
            columns[5] = "1";
            columns[6] = year.ToString();
            columns[7] = month.ToString();
            columns[8] = day.ToString();
            columns[9] = days.ToString();
            columns[10] = total;
            columns[14] = cost;
            columns[15] = usage;
            return string.Join(",", columns.Select(x => x ?? ""));
        }

        public static string WriteFile(string name, params string[] lines)
        {
            var folder = Path.Combine(Path.GetTempPath(), "CyriRel.Tests.ImportExport", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// The database services the import steps ask for their look-up data, answering only the
        /// calls named in <paramref name="answers"/>; any other call fails the step.
        /// </summary>
        public static IDatabaseServices Services(IDictionary<string, Func<object>> answers)
        {
            return (IDatabaseServices)new ServicesProxy(answers).GetTransparentProxy();
        }

        public static IDatabaseServices LookUpServices(IList<Meter> meters = null, IList<Weather> weathers = null)
        {
            return Services(new Dictionary<string, Func<object>>
            {
                { "GetAllUtilities", () => new List<Utility> { Electricity } },
                { "GetAllUnits", () => Units.ToList() },
                { "GetAllMeters", () => meters ?? new List<Meter>() },
                { "GetAllWeathersOnly", () => weathers ?? new List<Weather>() }
            });
        }

        private class ServicesProxy : RealProxy
        {
            private readonly IDictionary<string, Func<object>> _answers;

            public ServicesProxy(IDictionary<string, Func<object>> answers) : base(typeof(IDatabaseServices))
            {
                _answers = answers;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                Func<object> answer;
                if (!_answers.TryGetValue(call.MethodName, out answer))
                    return new ReturnMessage(new NotSupportedException(call.MethodName), call);
                return new ReturnMessage(answer(), null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
