/*
 * Sizes a DevExpress NavBarControl so its height fits its first group, expanded or collapsed. It
 * reads the control's non-public view-info and group-painter fields by reflection to measure the
 * group header, footer and scroll buttons. RegisterAsExpander hooks expand, collapse and
 * look-and-feel style events, and each of them runs ResizeNavBar. The navbar needs a parent and at
 * least one group.
 */
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using Sytebex.UI.Infrastructure.Utils;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CyriRel.UI.Extensions
{
	public static class NavBarControlExtensions
	{
		/// <summary>
		/// Reads NavBarControl's non-public instance field "viewInfo" by reflection; the result is
		/// null if the stored object isn't a NavBarViewInfo.
		/// </summary>
		public static NavBarViewInfo GetViewInfo(NavBarControl navBar)
		{
			FieldInfo fi = typeof(NavBarControl).GetField("viewInfo", BindingFlags.Instance | BindingFlags.NonPublic);
			return fi.GetValue(navBar) as NavBarViewInfo;
		}

		/// <summary>
		/// Same reflection lookup, for the "groupPainter" field, cast to the explorer-bar painter
		/// type.
		/// </summary>
		public static ExplorerBarNavGroupPainter GetGroupPainter(NavBarControl navBar)
		{
			FieldInfo fi = typeof(NavBarControl).GetField("groupPainter", BindingFlags.Instance | BindingFlags.NonPublic);
			return fi.GetValue(navBar) as ExplorerBarNavGroupPainter;
		}

		/// <summary>
		/// Calls the painter to compute footer bounds, then returns the group's bottom minus the
		/// up-button height. For example, a bottom of 120 and an up button of 20 give 100. Returns
		/// 30 when the group has no view info.
		/// </summary>
		public static int GetGroupBarHeight(NavBarGroup navBarGroup)
		{
			NavBarControl navBar = navBarGroup.NavBar;
			NavBarViewInfo viewInfo = GetViewInfo(navBar);
			ExplorerBarNavGroupPainter painter = GetGroupPainter(navBar);

			Rectangle upButtonBounds = viewInfo.UpButtonBounds;
			NavGroupInfoArgs groupInfo = viewInfo.GetGroupInfo(navBarGroup);

			if (groupInfo == null) { return 30; }

			painter.CalcFooterBounds(groupInfo, groupInfo.Bounds, Size.Empty);
			int groupBarHeight = groupInfo.Bounds.Bottom - upButtonBounds.Height;

			return groupBarHeight;
		}

		/// <summary>
		/// Returns false, with a scaled 74 and a zero button height, when the group has no view
		/// info. Otherwise it sums the group bottom, the footer height, both scroll buttons and a
		/// scaled 4. For example, 100 + 10 + 16 + 16 + 4 = 146 when scaling leaves 4 unchanged.
		/// </summary>
		public static bool CalculateHeight(NavBarGroup navBarGroup, out int groupBarHeight, out int upDownButtonHeight)
		{
			NavBarControl navBar = navBarGroup.NavBar;
			NavBarViewInfo viewInfo = GetViewInfo(navBar);
			ExplorerBarNavGroupPainter painter = GetGroupPainter(navBar);

			int upButtonHeight = viewInfo.UpButtonBounds.Height;
			int downButtonHeight = viewInfo.DownButtonBounds.Height;
			NavGroupInfoArgs groupInfo = viewInfo.GetGroupInfo(navBarGroup);

			if (groupInfo == null)
			{
				groupBarHeight = UI_Utils.AlignToDisplayScalingFactor(74d);
				upDownButtonHeight = 0;
				return false;
			}

			painter.CalcFooterBounds(groupInfo, groupInfo.Bounds, Size.Empty);
			upDownButtonHeight = upButtonHeight + downButtonHeight;
			groupBarHeight = groupInfo.Bounds.Bottom + groupInfo.FooterBounds.Height + upButtonHeight + downButtonHeight + UI_Utils.AlignToDisplayScalingFactor(4d);

			return true;
		}

		/// <summary>
		/// Each call adds another set of subscriptions, so registering twice resizes twice per
		/// event.
		/// </summary>
		public static void RegisterAsExpander(this NavBarControl navBar)
		{
			navBar.GroupExpanded += NavBarControlGroupExpanded;
			navBar.GroupCollapsed += NavBarControlGroupCollapsed;
			navBar.LookAndFeel.StyleChanged += LookAndFeelStyleChanged;
		}

		private static void LookAndFeelStyleChanged(object sender, EventArgs e)
		{
			var lookAndFeel = sender as DevExpress.LookAndFeel.Helpers.ControlUserLookAndFeel;
			if (lookAndFeel == null) { return; }

			var navBar = (lookAndFeel.OwnerControl as NavBarControl);
			if (navBar == null) { return; }

			ResizeNavBar(navBar);

			// Windows functions to get around the horrendous rendering of the navbar
			navBar.BeginUpdate();
			navBar.Parent.SuspendLayout();
			navBar.SuspendLayout();

			// Detaching the expand and collapse handlers keeps the double toggle below from
			// re-entering ResizeNavBar, and the two toggles leave Expanded as it was.
			navBar.GroupExpanded -= NavBarControlGroupExpanded;
			navBar.GroupCollapsed -= NavBarControlGroupCollapsed;
			NavBarGroup group = navBar.Groups[0];
			group.Expanded = !group.Expanded;
			group.Expanded = !group.Expanded; // Do this to get around rendering issue
			navBar.GroupExpanded += NavBarControlGroupExpanded;
			navBar.GroupCollapsed += NavBarControlGroupCollapsed;
			navBar.ResumeLayout();
			navBar.Parent.ResumeLayout();
			navBar.EndUpdate();
		}

		private static void NavBarControlGroupCollapsed(object sender, NavBarGroupEventArgs e)
		{
			var navBar = (sender as NavBarControl);
			if (navBar == null) { return; }

			ResizeNavBar(navBar);
		}

		private static void NavBarControlGroupExpanded(object sender, NavBarGroupEventArgs e)
		{
			var navBar = (sender as NavBarControl);
			if (navBar == null) { return; }

			ResizeNavBar(navBar);
		}

		private static void ResizeNavBar(NavBarControl navBar)
		{
			if (navBar == null) { throw new ArgumentNullException("navBar"); }

			navBar.BeginUpdate();
			navBar.Parent.SuspendLayout();
			navBar.SuspendLayout();
			

			// Only the first group is measured, and CalculateHeight's fallback height applies when
			// it returns false.
			NavBarGroup navBarGroup = navBar.Groups[0];

			int groupBarHeight, upDownButtonHeight;
			CalculateHeight(navBarGroup, out groupBarHeight, out upDownButtonHeight);
			int height = (navBarGroup.Expanded) ? groupBarHeight + navBarGroup.GroupClientHeight : groupBarHeight;
			navBar.Height = height;

			navBar.ResumeLayout();
			navBar.Parent.ResumeLayout();
			navBar.EndUpdate();
		}
	}
}
