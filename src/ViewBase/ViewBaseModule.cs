/*
 * ViewModuleBase registers each given view type in the Unity container as a mapping from object
 * under the type's class name, so callers resolve views with GetInstance<object>(name).
 * ViewBaseModule passes no types, so initializing it registers nothing.
 */
using System;
using CommonServiceLocator;
using Prism.Modularity;
using Unity;

namespace FenveLia.FA9600.ViewBase
{
    /// <summary>
    /// ビューをクラス名でコンテナに登録するモジュール
    /// </summary>
    public abstract class ViewModuleBase : IModule
    {
        private readonly Type[] views;

        protected ViewModuleBase(params Type[] views)
        {
            // A params call with no arguments gives an empty array rather than null, so Initialize
            // loops zero times.
            this.views = views;
        }

        public void Initialize()
        {
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            foreach (var view in views)
            {
                container.RegisterType(typeof(object), view, view.Name);
            }
        }
    }

    /// <summary>
    /// 共通ビュー部のモジュール(ビューなし)
    /// </summary>
    public class ViewBaseModule : ViewModuleBase
    {
    }
}
