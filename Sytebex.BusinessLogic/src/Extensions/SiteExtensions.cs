/*
 * Copies a site while keeping its Id and sharing its Project and weather references, and clones
 * each area under the copy.
 */
using Sytebex.Data.Model;

namespace Sytebex.BusinessLogic.Extensions
{
    /// <summary>
    /// Provides extension methods for Site class.
    /// </summary>
    public static class SiteExtensions
    {
        public static Site Clone(this Site source)
        {
            var site = new Site
            {
                Id = source.Id,
                Name = source.Name,
                Country = source.Country,
                State = source.State,
                Description = source.Description,
                Project = source.Project,
                Weather = source.Weather,
                WeatherTMY = source.WeatherTMY,
            };

            foreach (var area in source.Areas)
            {
                var newArea = area.Clone();
                // Makes the copy the cloned area's parent, whatever site area.Clone left on it.
                newArea.Site = site;
                site.Areas.Add(newArea);
            }

            return site;
        }
    }
}
