/*
 * A pivot item that can be hidden and shown at runtime by removing itself from its parent Pivot's
 * Items and inserting itself again, keeping the items ordered by Position. Changing IsVisible
 * marks the item as explicitly set and applies the change; otherwise the first Loaded event
 * applies HiddenByDefault. Both paths go through UpdateVisibility, which acts only on a real
 * change and posts the insert or remove to the UI thread.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Toolkit.Common;
namespace GamesHub.View
{
	public class GamesHubPivotItem : PivotItem
	{
		private const string ComponentName = "GamesHubPivotItem";
		private const int DefaultPosition = -1;
		private int position;
		private bool visibilityModified;
		/// <summary>
		/// The callback runs only when the value actually changes, so assigning false while it is
		/// still at the default false neither sets visibilityModified nor hides the item.
		/// </summary>
		public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(GamesHubPivotItem), new PropertyMetadata(false, delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			GamesHubPivotItem gamesHubPivotItem = d as GamesHubPivotItem;
			gamesHubPivotItem.visibilityModified = true;
			gamesHubPivotItem.UpdateVisibility((bool)e.NewValue);
		}));
		public bool HiddenByDefault
		{
			get;
			set;
		}
		public bool IsVisible
		{
			get
			{
				return (bool)base.GetValue(GamesHubPivotItem.IsVisibleProperty);
			}
			set
			{
				base.SetValue(GamesHubPivotItem.IsVisibleProperty, value);
			}
		}
		public int Position
		{
			get
			{
				return this.position;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value", "New value for Position must be >= 0");
				}
				this.position = value;
			}
		}
		private Pivot ParentPivot
		{
			get;
			set;
		}
		public GamesHubPivotItem()
		{
			// Assigned to the field directly because the Position setter rejects negatives; -1
			// marks a position not set from XAML, and hiding requires one.
			this.position = DefaultPosition;
			base.Loaded += new RoutedEventHandler(this.GamesHubPivotItem_Loaded);
		}
		private Pivot FindPivotParent(Control parent)
		{
			if (this.ParentPivot != null)
			{
				return this.ParentPivot;
			}
			// Climbs Control parents until it finds a Pivot; the result is cached in ParentPivot,
			// so a later call made after the item has been removed from the pivot still finds it.
			while (parent != null && !(parent is Pivot))
			{
				parent = (parent.Parent as Control);
			}
			if (parent != null)
			{
				this.ParentPivot = (parent as Pivot);
			}
			return this.ParentPivot;
		}
		private void GamesHubPivotItem_Loaded(object sender, RoutedEventArgs e)
		{
			// Detached on the first run so the default visibility is applied at most once.
			base.Loaded -= new RoutedEventHandler(this.GamesHubPivotItem_Loaded);
			if (!this.visibilityModified)
			{
				this.UpdateVisibility(!this.HiddenByDefault);
			}
		}
		private void UpdateVisibility(bool visible)
		{
			if ((visible && base.Visibility == Visibility.Collapsed) || (!visible && base.Visibility == Visibility.Visible))
			{
				base.Visibility = (visible ? Visibility.Visible : Visibility.Collapsed);
				this.UpdateParentLayout(visible);
			}
		}
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Want to catch exceptions before they crash the UI")]
		private void UpdateParentLayout(bool visible)
		{
			Pivot pivot = this.FindPivotParent(base.Parent as Control);
			if (pivot != null)
			{
				if (visible)
				{
					Container.Instance.ThreadManager().UIThreadPost(delegate
					{
						int positionToInsert = this.GetPositionToInsert(pivot.Items);
						pivot.Items.Insert(positionToInsert, this);
					}, true);
					return;
				}
				if (this.Position == DefaultPosition)
				{
					throw new InvalidOperationException("Position must be set from XAML to enable hiding.");
				}
				Container.Instance.ThreadManager().UIThreadPost(delegate
				{
					pivot.Items.Remove(this);
				}, true);
			}
		}
		private int GetPositionToInsert(ItemCollection itemCollection)
		{
			if (itemCollection == null)
			{
				throw new ArgumentNullException("itemCollection");
			}
			// Scans from the end and settles on the slot just after the last GamesHubPivotItem
			// whose Position is not greater than this one's, stepping over other item types. With
			// positions 0, 2 and 5 and this item at 3, index 2 is returned, which places it
			// between 2 and 5.
			int insertIndex = itemCollection.Count;
			int i = itemCollection.Count;
			while (i > 0)
			{
				GamesHubPivotItem gamesHubPivotItem = itemCollection[i - 1] as GamesHubPivotItem;
				if (gamesHubPivotItem != null)
				{
					if (gamesHubPivotItem.Position <= this.Position)
					{
						break;
					}
					insertIndex = i - 1;
				}
				i--;
			}
			return insertIndex;
		}
	}
}
