/*
 * Sets up the Prism application on a Unity container. Prism calls ConfigureModuleCatalog and
 * ConfigureDefaultRegionBehaviors before CreateShell and InitializeShell. The catalog step
 * registers the modules, and the behavior step adds one custom region behavior. InitializeShell
 * then initializes the core model, loads the feature modules and visits each top view in the main
 * region. It ends on the main unit view and shows the window.
 */
using System.Windows;
using FenveLia.FA9600.Core.Constants;
using FenveLia.FA9600.Core.Helpers;
using FenveLia.FA9600.Core.Models;
using FenveLia.FA9600.Shell.Views;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using Unity;

namespace FenveLia.FA9600.Shell
{
    class Bootstrapper : UnityBootstrapper
    {
        #region 基底クラスオーバーライド

        protected override DependencyObject CreateShell()
        {
            // The shell is resolved through the container so that its constructor dependencies are
            // injected.
            return Container.Resolve<Views.Shell>();
        }

        protected override void InitializeShell()
        {
            // Core生成
            FACoreModel.Instance.Initialize();

            var manager = Container.Resolve<IRegionManager>();

            // モジュール読み込み
            ModuleHelper.LoadModuleOnce("MainUnitModule");
            // Each name matches a module type registered as OnDemand in ConfigureModuleCatalog, so
            // it loads only through calls like these.
            ModuleHelper.LoadModuleOnce("VideoModule");
            ModuleHelper.LoadModuleOnce("AudioModule");
            ModuleHelper.LoadModuleOnce("GpiModule");
            ModuleHelper.LoadModuleOnce("EventModule");
            ModuleHelper.LoadModuleOnce("NetworkModule");
            ModuleHelper.LoadModuleOnce("StatusModule");

            // メインリージョンの初期化
            manager.RequestNavigate(RegionName.MainRegion, "MainUnitTopView");
            // Prism navigation creates a view and adds it to the region if it is not already
            // there, so visiting every top view once puts all seven in the main region.
            manager.RequestNavigate(RegionName.MainRegion, "VideoTopView");
            manager.RequestNavigate(RegionName.MainRegion, "AudioTopView");
            manager.RequestNavigate(RegionName.MainRegion, "GpiTopView");
            manager.RequestNavigate(RegionName.MainRegion, "EventTopView");
            manager.RequestNavigate(RegionName.MainRegion, "NetworkTopView");
            manager.RequestNavigate(RegionName.MainRegion, "StatusTopView");

            // 初期画面に戻す
            manager.RequestNavigate(RegionName.MainRegion, "MainUnitTopView");

            // GUI表示を許可
            Application.Current.MainWindow?.Show();
        }

        protected override void ConfigureModuleCatalog()
        {
            base.ConfigureModuleCatalog();

            var catalog = (ModuleCatalog)ModuleCatalog;
            // This module has no mode argument, so it uses Prism's default and initializes at
            // startup, unlike the OnDemand modules below.
            catalog.AddModule(typeof(ViewBase.ViewBaseModule));
            catalog.AddModule(typeof(MainUnit.MainUnitModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Video.VideoModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Audio.AudioModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Gpi.GpiModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Event.EventModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Network.NetworkModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Status.StatusModule), InitializationMode.OnDemand);
            // This module and the three after it are not loaded in InitializeShell and stay
            // unloaded until something requests them.
            catalog.AddModule(typeof(Debugger.DebuggerModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(About.AboutModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Inhibit.InhibitModule), InitializationMode.OnDemand);
            catalog.AddModule(typeof(Update.UpdateModule), InitializationMode.OnDemand);
        }

        protected override IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            var factory = base.ConfigureDefaultRegionBehaviors();
            // AddIfMissing leaves any behavior already registered under this key in place, so
            // every region gets this behavior only when the key is free.
            factory.AddIfMissing(Core.Behaviors.RegionManagerAwareBehavior.Key, typeof(Core.Behaviors.RegionManagerAwareBehavior));
            return factory;
        }
        #endregion
    }
}
