/*
 * Row model for one weather location offered for import, carrying its identifiers, selection,
 * chosen action, status and whether it already exists.
 */
namespace Sytebex.ImportExport.Bills.Import.Weather
{
    public class WeatherImportViewModel
    {
        public string Wban { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public bool IsSelected { get; set; }

        public ImportAction Action { get; set; }

        public ImportStatus Status { get; set; }

        public bool IsExisting { get; set; }

        /// <summary>
        /// Renders IsExisting as the text Yes or No.
        /// </summary>
        public string IsExistingStr
        {
            get
            {
                if (IsExisting)
                    return "Yes";
                return "No";
            }
        }
    }
}
