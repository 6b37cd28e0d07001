/*
 * Maps report folders as a tree. Each folder may reference a parent, and it holds child folders
 * and report definitions through inverse collections. The database deletes both child folders and
 * definitions with the folder.
 */
using FluentNHibernate.Mapping;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.NHibernate;

namespace Sytebex.Data.Mapping
{
	public class ReportFolderMap : ClassMap<ReportFolder>
	{
		public ReportFolderMap()
		{
			Id(x => x.Id).UniqueKey(MapUtils.Col<ReportFolder>(x => x.Id)).GeneratedBy.TsHiLo("NHHiLoIdentity", "NextHiValue", "1000", "[EntityName] = '[ReportFolder]'").Not.Nullable();
			Map(x => x.Name).Not.Nullable();
			Map(x => x.ReportFolderType).EnumType<ReportFolderType>().Not.Nullable();
			Map(x => x.ReportHeader);
			Map(x => x.ReportFooter);
			Map(x => x.ViewInOC);
			Map(x => x.ExportToPDF);
			Map(x => x.ExportToExcel);
			// The reference is nullable, so a folder can exist without a parent.
			References(x => x.ParentReportFolder);
			// Child folder rows carry a non-null key to their folder, and deleting a folder
			// cascades to them in the database.
			HasMany(x => x.ChildReportFolders).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
			HasMany(x => x.ReportDefinitions).Inverse().ForeignKeyCascadeOnDelete().Not.KeyNullable();
		}
	}
}
