// Stand-in for Prism, which no registry here serves: only the members this program calls,
// doing their work on the Unity container. Written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Prism.Modularity;
using Prism.Regions;
using Unity;

namespace Prism.Modularity
{
    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }

    public interface IModule
    {
        void Initialize();
    }

    public class ModuleCatalog
    {
        internal Dictionary<string, (Type Type, InitializationMode Mode)> Modules { get; } = new Dictionary<string, (Type, InitializationMode)>();

        /// <summary>A module's name is its type's name.</summary>
        public void AddModule(Type moduleType, InitializationMode mode = InitializationMode.WhenAvailable)
        {
            // Reusing a name silently overwrites the earlier entry here; Prism's ModuleCatalog
            // rejects duplicate module names when it validates the catalog.
            Modules[moduleType.Name] = (moduleType, mode);
        }
    }

    public interface IModuleManager
    {
        void LoadModule(string moduleName);
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IUnityContainer container;
        private readonly ModuleCatalog catalog;

        public ModuleManager(IUnityContainer container, ModuleCatalog catalog)
        {
            this.container = container;
            this.catalog = catalog;
        }

        /// <summary>
        /// Each call resolves and initializes the module again, and an unknown name throws
        /// KeyNotFoundException; Prism's ModuleManager initializes a module only once and throws
        /// ModuleNotFoundException for an unknown name.
        /// </summary>
        public void LoadModule(string moduleName)
        {
            ((IModule)container.Resolve(catalog.Modules[moduleName].Type)).Initialize();
        }

        internal void InitializeWhenAvailable()
        {
            foreach (var module in catalog.Modules.Where(m => m.Value.Mode == InitializationMode.WhenAvailable).ToList())
            {
                LoadModule(module.Key);
            }
        }
    }
}

namespace Prism.Regions
{
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, string source);
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        private readonly Dictionary<string, Region> regions = new Dictionary<string, Region>();

        public static string GetRegionName(DependencyObject target) => (string)target.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject target, string value) => target.SetValue(RegionNameProperty, value);

        // Creates the region and attaches every default behavior to it.
        private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            var manager = (RegionManager)ServiceLocator.Current.GetInstance<IRegionManager>();
            // Only a ContentControl can host a region here, and the cast throws for any other
            // element; Prism also adapts ItemsControl and Selector.
            var region = new Region((ContentControl)target, manager);
            manager.regions[(string)e.NewValue] = region;
            ((RegionBehaviorFactory)ServiceLocator.Current.GetInstance<IRegionBehaviorFactory>()).Attach(region);
        }

        public void RequestNavigate(string regionName, string source)
        {
            if (!regions.TryGetValue(regionName, out var region))
            {
                return;
            }
            var view = region.Views.FirstOrDefault(v => v.GetType().Name == source);
            if (view == null)
            {
                view = ServiceLocator.Current.GetInstance<object>(source);
                region.Views.Add(view);
            }
            region.Control.Content = view;
        }
    }

    public class Region
    {
        public Region(ContentControl control, IRegionManager regionManager)
        {
            Control = control;
            RegionManager = regionManager;
        }

        internal ContentControl Control { get; }

        public ObservableCollection<object> Views { get; } = new ObservableCollection<object>();

        public IRegionManager RegionManager { get; }
    }

    public abstract class RegionBehavior
    {
        public Region Region { get; set; }

        public abstract void OnAttach();
    }

    public interface IRegionBehaviorFactory
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);
    }

    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly Dictionary<string, Type> behaviors = new Dictionary<string, Type>();

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (!behaviors.ContainsKey(behaviorKey))
            {
                behaviors.Add(behaviorKey, behaviorType);
            }
        }

        internal void Attach(Region region)
        {
            foreach (var type in behaviors.Values)
            {
                var behavior = (RegionBehavior)ServiceLocator.Current.GetInstance(type);
                behavior.Region = region;
                behavior.OnAttach();
            }
        }
    }
}

namespace Prism.Unity
{
    public abstract class UnityBootstrapper
    {
        protected IUnityContainer Container { get; } = new UnityContainer();

        protected ModuleCatalog ModuleCatalog { get; } = new ModuleCatalog();

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            // No default behaviors are registered here; Prism's bootstrapper adds its standard set
            // of region behaviors to the factory.
            return Container.Resolve<IRegionBehaviorFactory>();
        }

        public void Run()
        {
            var modules = new ModuleManager(Container, ModuleCatalog);
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterInstance<IModuleManager>(modules);
            Container.RegisterInstance<IRegionManager>(new RegionManager());
            Container.RegisterInstance<IRegionBehaviorFactory>(new RegionBehaviorFactory());
            var locator = new UnityServiceLocator(Container);
            ServiceLocator.SetLocatorProvider(() => locator);

            ConfigureModuleCatalog();
            ConfigureDefaultRegionBehaviors();
            CreateShell();
            InitializeShell();
            modules.InitializeWhenAvailable();
        }
    }

    class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer container;

        public UnityServiceLocator(IUnityContainer container)
        {
            this.container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key) => container.Resolve(serviceType, key);

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => container.ResolveAll(serviceType);
    }
}
