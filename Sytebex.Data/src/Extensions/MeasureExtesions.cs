/*
 * Persists a measure together with its items, each item's data rows and its modifier members
 * through an NHibernate session, parent before child. Save inserts the measure, items and members,
 * while SaveOrUpdate lets NHibernate choose insert or update for each object; item data goes
 * through SaveOrUpdate in both methods.
 */
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class MeasureExtesions
    {
        public static void Save(this Measure measure, ISession session)
        {
            // The measure goes to the session first, so its items and members follow their parent.
            session.Save(measure);
            foreach (var measureItem in measure.MeasureItems)
            {
                session.Save(measureItem);
				foreach (var measureItemData in measureItem.MeasureItemsData)
				{
					session.SaveOrUpdate(measureItemData);
				}
            }
            foreach (var measureModifierMember in measure.MeasureModifierMembers)
            {
                session.Save(measureModifierMember);
            }
        }

        public static void SaveOrUpdate(this Measure measure, ISession session)
        {
            session.SaveOrUpdate(measure);
            foreach (var measureItem in measure.MeasureItems)
            {
                session.SaveOrUpdate(measureItem);
				foreach (var measureItemData in measureItem.MeasureItemsData)
				{
					session.SaveOrUpdate(measureItemData);
				}
			}
            foreach (var measureModifierMember in measure.MeasureModifierMembers)
            {
                session.SaveOrUpdate(measureModifierMember);
            }
        }
    }
}
