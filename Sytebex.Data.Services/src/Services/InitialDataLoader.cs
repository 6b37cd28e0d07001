/*
 * Static entry point that runs a new loader's Load against the given database.
 */
using Sytebex.Data.Database;

namespace Sytebex.Data.Services 
{
    public partial class InitialDataLoader : IDataLoader
    {
        /// <summary>
        /// Standard .NET numeric format: group separators and no decimal places.
        /// </summary>
        private readonly string DEFAULT_UNIT_DISPLAY_FORMAT = "n0";

        public static void LoadData(INHibernateDatabase database)
        {
            var loader = new InitialDataLoader();
            loader.Load(database);
        }
    }
}
