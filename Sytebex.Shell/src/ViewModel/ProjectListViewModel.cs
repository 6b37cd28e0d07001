/*
 * Fills a bindable grid list with one row per entity of a chosen type, read through
 * Application.DataReader, and refreshes single rows in place. GetList builds the rows in a
 * separate list and then passes them to Reset on the ExtendedBindingList. RefreshListItem reloads
 * one row by its Id and EntityType and copies the current name, description, parent name and
 * account into it. For a type with no matching branch, GetList leaves the list empty and
 * RefreshListItem changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalaSoft.MvvmLight;
using Sytebex.Shell.ViewModel.EditorBase;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.Data.Model;

namespace Sytebex.Shell.ViewModel
{
	public class ProjectListViewModel : ViewModelBase
	{
		private ExtendedBindingList<ListViewGridItem> _listViewItems = new ExtendedBindingList<ListViewGridItem>();

		public ProjectListViewModel() 
		{

		}

		public ExtendedBindingList<ListViewGridItem> ListViewItems
		{
			get { return _listViewItems; }
		}

		/// <summary>
		/// Each row records its parent: sites point to projects, areas to sites, meters to areas,
		/// modifications and measures to meters, variables to each owner that is set, and weather
		/// to its site.
		/// </summary>
		public void GetList(Type entityType)
		{


			// Clearing happens before any data is read, so the list is left empty if a read
			// throws.
			_listViewItems.Clear();

			var gridItems = new List<ListViewGridItem>();



			if (entityType == typeof(Project))
			{
				var projects = Application.DataReader.GetAllProjects();

				foreach (var project in projects)
				{
					// Projects have no parent, so Parent_Id stays -1 and ParentType and ParentName
					// stay null.
					gridItems.Add(new ListViewGridItem(project.Id, typeof(Project), project.Name, project.Description));
				}
			}
			else if (entityType == typeof(Site))
			{
				var sites = Application.DataReader.GetAllSites();

				foreach (var site in sites)
				{
					gridItems.Add(new ListViewGridItem(site.Id, typeof(Site), site.Name, site.Description, site.Project.Id, typeof(Project), site.Project.Name));
				}
			}
			else if (entityType == typeof(Area))
			{
				var areas = Application.DataReader.GetAllAreas();

				foreach (var area in areas)
				{
					gridItems.Add(new ListViewGridItem(area.Id, typeof(Area), area.Name, area.Description, area.Site.Id, typeof(Site), area.Site.Name));
				}
			}
			else if (entityType == typeof(Meter))
			{
				var meters = Application.DataReader.GetJustAllMeters();

				foreach (var meter in meters)
				{
					gridItems.Add(new ListViewGridItem(meter.Id, typeof(Meter), meter.Name, meter.Description, meter.Area.Id, typeof(Area), meter.Area.Name, meter.AccountNumber));
				}
			}
			else if (entityType == typeof(Modification))
			{
				var modifications = Application.DataReader.GetAllModifications();

				foreach (var modification in modifications)
				{
					gridItems.Add(new ListViewGridItem(modification.Id, typeof(Modification), modification.Name, null, modification.Meter.Id, typeof(Meter), modification.Meter.Name));
				}
			}
			else if (entityType == typeof(Measure))
			{
				var measures = Application.DataReader.GetAllMeasures();

				foreach (var measure in measures)
				{
					gridItems.Add(new ListViewGridItem(measure.Id, typeof(Measure), measure.Name, null, measure.Meter.Id, typeof(Meter), measure.Meter.Name));
				}
			}
			else if (entityType == typeof(Variable))
			{
				var variables = Application.DataReader.GetAllVariables();

				foreach (var variable in variables)
				{
					// A variable yields one row per non-null owner among Project, Site, Area and
					// Meter, so the same variable Id can appear up to four times with different
					// parents.
					if(variable.Project != null)
						gridItems.Add(new ListViewGridItem(variable.Id, typeof(Variable), variable.Name, variable.VariableDefinition.Description, variable.Project.Id, typeof(Project), variable.Project.Name));
					if (variable.Site != null)
						gridItems.Add(new ListViewGridItem(variable.Id, typeof(Variable), variable.Name, variable.VariableDefinition.Description, variable.Site.Id, typeof(Site), variable.Site.Name));
					if (variable.Area != null)
						gridItems.Add(new ListViewGridItem(variable.Id, typeof(Variable), variable.Name, variable.VariableDefinition.Description, variable.Area.Id, typeof(Area), variable.Area.Name));
					if (variable.Meter != null)
						gridItems.Add(new ListViewGridItem(variable.Id, typeof(Variable), variable.Name, variable.VariableDefinition.Description, variable.Meter.Id, typeof(Meter), variable.Meter.Name));
				}
			}
			else if (entityType == typeof(Weather))
			{
				// Weather rows come from sites, so a weather record linked to two sites appears
				// twice, once for each site.
				var sites = Application.DataReader.GetAllSitesWithWeather();

				foreach (var site in sites)
				{
					gridItems.Add(new ListViewGridItem(site.Weather.Id, typeof(Weather), site.Weather.Name, site.Weather.Description, site.Id, typeof(Site), site.Name));
				}
			}

			_listViewItems.Reset(gridItems);
		}

		public void ClearList()
		{
			_listViewItems.Clear();
		}

		/// <summary>
		/// Indexes outside the list are ignored. Only names, descriptions, parent names and the
		/// meter account are refreshed; Parent_Id and ParentType keep their values.
		/// </summary>
		public void RefreshListItem(int itemIndex)
		{
			if (itemIndex >= 0 && _listViewItems.Count > itemIndex)
			{
				var listItem = _listViewItems[itemIndex];

				if (listItem.EntityType == typeof(Project))
				{
					var project = Application.DataReader.GetProjectById(listItem.Id);
					listItem.Name = project.Name;
					listItem.Description = project.Description;
				}
				else if (listItem.EntityType == typeof(Site))
				{
					var site = Application.DataReader.GetSiteById(listItem.Id);
					listItem.Name = site.Name;
					listItem.Description = site.Description;
					listItem.ParentName = site.Project.Name;
				}
				else if (listItem.EntityType == typeof(Area))
				{
					var area = Application.DataReader.GetAreaById(listItem.Id);
					listItem.Name = area.Name;
					listItem.Description = area.Description;
					listItem.ParentName = area.Site.Name;
				}
				else if (listItem.EntityType == typeof(Meter))
				{
					var meter = Application.DataReader.GetMeterById(listItem.Id);
					listItem.Name = meter.Name;
					listItem.Description = meter.Description;
					listItem.ParentName = meter.Area.Name;
					listItem.Account = meter.AccountNumber;
				}
				else if (listItem.EntityType == typeof(Modification))
				{
					var modification = Application.DataReader.GetModificationById(listItem.Id);
					listItem.Name = modification.Name;
					listItem.ParentName = modification.Meter.Name;
				}
				else if (listItem.EntityType == typeof(Measure))
				{
					var measure = Application.DataReader.GetMeasureById(listItem.Id);
					listItem.Name = measure.Name;
					listItem.ParentName = measure.Meter.Name;
				}
				else if (listItem.EntityType == typeof(Variable))
				{
					// Variables are found by scanning GetAllVariables; if none has this Id, the
					// row is left as it is.
					var variable = Application.DataReader.GetAllVariables().Where(x => x.Id == listItem.Id).FirstOrDefault();

					if (variable != null)
					{
						listItem.Name = variable.Name;
						listItem.Description = variable.VariableDefinition.Description;
					}
				}
				else if (listItem.EntityType == typeof(Weather))
				{
					// Each pass of the loop overwrites the row, so when several sites share this
					// weather Id, the last site returned sets ParentName.
					var weatherSites = Application.DataReader.GetAllSitesWithWeather().Where(x => x.Weather.Id == listItem.Id);

					foreach (var site in weatherSites)
					{
						listItem.Name = site.Weather.Name;
						listItem.Description = site.Weather.Description;
						listItem.ParentName = site.Name;
					}
				}
			}
		}
	}
}
