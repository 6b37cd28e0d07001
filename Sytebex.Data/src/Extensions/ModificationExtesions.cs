/*
 * Persists a modification with its items, each item's data rows and its modifier members through
 * an NHibernate session, parent before child. Save inserts the modification and its items but
 * passes item data and modifier members to SaveOrUpdate, so those may be inserted or updated; the
 * SaveOrUpdate method uses SaveOrUpdate for every object.
 */
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions
{
    public static class ModificationExtesions
    {
        public static void Save(this Modification modification, ISession session)
        {
            // Goes first so each item is handed to the session after its parent.
            session.Save(modification);
            foreach (var modificationItem in modification.ModificationItems)
            {
                session.Save(modificationItem);
				foreach (var modificationItemData in modificationItem.ModificationItemsData)
				{
					session.SaveOrUpdate(modificationItemData);
				}
			}
            foreach (var modificationModifierMember in modification.ModificationModifierMembers)
            {
                session.SaveOrUpdate(modificationModifierMember);
            }
        }

        public static void SaveOrUpdate(this Modification modification, ISession session)
        {
            session.SaveOrUpdate(modification);
            foreach (var modificationItem in modification.ModificationItems)
            {
                session.SaveOrUpdate(modificationItem);
				foreach (var modificationItemData in modificationItem.ModificationItemsData)
				{
					session.SaveOrUpdate(modificationItemData);
				}
			}
            foreach (var modificationModifierMember in modification.ModificationModifierMembers)
            {
                session.SaveOrUpdate(modificationModifierMember);
            }
        }
    }
}
