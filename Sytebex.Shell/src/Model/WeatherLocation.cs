/*
 * Loads weather station locations once from an embedded tab-separated resource and answers lookups
 * over them. LocationsList parses the resource on first access and caches the result in a static
 * field; Countries, the state and location filters and both code lookups read through it, so
 * whichever is called first triggers the load. WeatherLocation is one parsed row, and its ToString
 * supplies the text a ComboBox shows. LocationsList and Countries hand out the cached lists
 * themselves, so a caller that changes them changes what every later call sees.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Sytebex.Shell.Model
{
    public class WeatherLocation
    {
        /// <summary>
        /// Location is the code matched by the two lookup methods; the other fields come from the
        /// same row of the resource.
        /// </summary>
        public string Location;
        public string WBANcode;
        public string Description;
        public string State;
        public string Country;

        // Overrides ToString() method to implement connection between 
        // this class and the ComboBox UI element, which will use location names
        public override string ToString()
        {
          return Description;
        }
    }

    public static class WeatherLocations
    {
        /// <summary>
        /// Both start null and are filled on first use; nothing here resets them afterwards.
        /// </summary>
        private static List<WeatherLocation> _WeatherLocations;
        private static List<string> _Countries;

        public static List<WeatherLocation> LocationsList
        {
            get
            {
                if (_WeatherLocations == null)
                {
                    // Sets the weather locations list
                    _WeatherLocations = new List<WeatherLocation>();
                    // The name must match the embedded resource's full name; if it is not found,
                    // GetManifestResourceStream returns null and the StreamReader constructor
                    // throws ArgumentNullException.
                    Stream wldbstream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Sytebex.Shell.Resources.WtrDatabaseLocations.csv");
                    var reader = new StreamReader(wldbstream);
                    try
                    {
                        // True with the first entry, to indicate a header 
                        // line is present in the Locations csv file
                        bool isfirst = true;
                        while (!reader.EndOfStream)
                        {
                            var line = reader.ReadLine();
                            // Blank lines are skipped before the header check, so leading blank
                            // lines are not mistaken for the header.
                            if (!string.IsNullOrEmpty(line))
                            {
                                if (isfirst)
                                {
                                    isfirst = false;
                                    continue; // Skips the header file row
                                }
                                // A row must split on tabs into exactly five fields in the order
                                // location, WBAN code, description, state, country; rows with more
                                // or fewer fields are dropped without notice.
                                var fields = line.Split('\t');
                                if (fields.Length == 5)
                                {
                                    var location = fields[0];
                                    var wban = fields[1];
                                    var descripton = fields[2];
                                    var state = fields[3];
                                    var country = fields[4];

                                    // State may be empty, but the other four fields must all be
                                    // non-empty; for example a row with an empty WBAN field is
                                    // dropped.
                                    if (!string.IsNullOrEmpty(location) && !string.IsNullOrEmpty(wban) &&
                                        !string.IsNullOrEmpty(descripton) && !string.IsNullOrEmpty(country))
                                    {
                                        var wl = new WeatherLocation
                                                {
                                                    Location = location,
                                                    WBANcode = wban,
                                                    Description = descripton,
                                                    State = state ?? "",
                                                    Country = country
                                                };

                                        // Weather data for US and Canada requested the most,
                                        // so read them first thus they will appear on the 
                                        // top of the lists instead after a sorting.
                                        if (wl.Country.ToUpper() == "USA" || wl.Country.ToUpper() == "CANADA")
                                        {
                                            // Each USA or Canada row goes to index 0, putting
                                            // these rows ahead of all others but in reverse file
                                            // order: rows read as A then B end up as B, A. ToUpper
                                            // makes the country test case-insensitive.
                                            _WeatherLocations.Insert(0, wl);
                                        }
                                        else
                                            _WeatherLocations.Add(wl);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Runs even when parsing throws, closing the reader and then the resource
                        // stream.
                        reader.Close();
                        wldbstream.Close();
                    }
                }

                return _WeatherLocations;
            }
        }

        public static List<string> Countries
        {
            get
            {
                // Creates the Countries list
                if (_Countries == null)
                {
                    // Distinct countries in the order they first appear in LocationsList, so USA
                    // and Canada come first; the match is case-sensitive, so "USA" and "usa" would
                    // be listed separately.
                    _Countries = new List<string>();
                    foreach (WeatherLocation wl in LocationsList)
                    {
                        if (!_Countries.Contains(wl.Country))
                            _Countries.Add(wl.Country);
                    }
                }
                return _Countries;
            }
        }

        public static List<string> GetStatesByCountry(string country)
        {
            // Scans the whole list on every call and returns a new list of distinct non-empty
            // states for an exact, case-sensitive country match, in first-seen order; an unknown
            // country gives an empty list.
            var states = new List<string>();
            foreach (var wl in LocationsList)
            {
                if (wl.Country == country)
                    if (!(string.IsNullOrEmpty(wl.State) || states.Contains(wl.State)))
                        states.Add(wl.State);
            }
            return states;
        }

        public static List<WeatherLocation> GetWeatherLocationsByCountryAndState(string country, string state)
        {
            // A null or empty state selects the country's locations that have no state, e.g.
            // ("Canada", "") returns Canadian rows whose State is empty; otherwise State must
            // match exactly.
            List<WeatherLocation> weatherLocations = new List<WeatherLocation>();
            foreach (WeatherLocation wl in LocationsList)
            {
                if (wl.Country == country)
                    if ((string.IsNullOrEmpty(state) && string.IsNullOrEmpty(wl.State))||wl.State == state)
                    {
                        // WeatherLocation does not override Equals, so Contains compares
                        // references and rows with identical fields are all kept.
                        if (!weatherLocations.Contains(wl)) weatherLocations.Add(wl);
                    }
            }
            return weatherLocations;
        }

        public static WeatherLocation WeatherLocationByLocationCode(string locationCode)
        {
          // Returns the first location whose Location equals the code exactly, or null when none
          // does.
          return LocationsList.Where(x => x.Location == locationCode).FirstOrDefault();
        }

        public static string WeatherLocationNameByLocationCode(string locationCode)
        {
            WeatherLocation wl = LocationsList.Where(x => x.Location == locationCode).FirstOrDefault();
            // The code itself is returned when no location matches.
            string name = locationCode;
            if (wl != null)
            {
                // Country is appended only when a state is present: Description "Alpha", State
                // "AB", Country "USA" gives "Alpha, AB, USA", while an empty state gives just
                // "Alpha".
                name = wl.Description + (string.IsNullOrEmpty(wl.State)? "":", " + wl.State + (string.IsNullOrEmpty(wl.Country) ? "" : ", " + wl.Country));
            }
            return name;
        }

    }
}
