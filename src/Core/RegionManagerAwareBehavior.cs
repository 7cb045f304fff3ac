/*
 * A region behavior that, whenever views are added to its region, gives the region's manager to
 * each new view that implements IRegionManagerAware, or whose DataContext does.
 */
using System.Windows;
using Prism.Regions;

namespace FenveLia.FA9600.Core.Behaviors
{
    public interface IRegionManagerAware
    {
        IRegionManager RegionManager { get; set; }
    }

    /// <summary>
    /// リージョンに追加されたビューへRegionManagerを渡す
    /// </summary>
    public class RegionManagerAwareBehavior : RegionBehavior
    {
        public const string Key = "RegionManagerAware";

        public override void OnAttach()
        {
            Region.Views.CollectionChanged += (sender, e) =>
            {
                // NewItems is null for removals and resets, so those events loop over an empty
                // array.
                foreach (var view in e.NewItems ?? new object[0])
                {
                    // The view is checked first; its DataContext is consulted only when the view
                    // itself is not aware.
                    var aware = view as IRegionManagerAware ?? (view as FrameworkElement)?.DataContext as IRegionManagerAware;
                    if (aware != null)
                    {
                        aware.RegionManager = Region.RegionManager;
                    }
                }
            };
        }
    }
}
