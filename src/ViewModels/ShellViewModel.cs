using FenveLia.FA9600.Core.Base;
using FenveLia.FA9600.Core.Constants;
using FenveLia.FA9600.Core.Helpers;
using FenveLia.FA9600.Core.Models;
using FenveLia.FA9600.Enums.Status;
using FenveLia.FA9600.ViewBase.Models;
using CommonServiceLocator;
using Unity;
using Prism.Regions;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Diagnostics;
using System.IO;
using System.Reactive.Linq;
using System.Reflection;
using System.Windows;

namespace FenveLia.FA9600.Shell.ViewModels
{
    public class ShellViewModel : ViewModelBase
    {
        // プロパティ
        /// <summary>
        /// UIコンテキスト
        /// </summary>
        private WpfContext UiContext { get; } = new WpfContext();

        /// <summary>
        /// アプリケーションタイトル
        /// </summary>
        public IReadOnlyReactiveProperty<string> Title { get; }

        // 共通ステータス
        /// <summary>
        /// リモートホスト名
        /// </summary>
        public IReadOnlyReactiveProperty<string> RemoteHost { get; }

        /// <summary>
        /// ランチャー名称
        /// Local時のみ、UnitNameが戻る
        /// </summary>
        public IReadOnlyReactiveProperty<string> LauncherName { get; }

        /// <summary>
        /// ユニット名称
        /// </summary>
        public IReadOnlyReactiveProperty<string> UnitName { get; }

        /// <summary>
        /// デバッグオプション表示フラグ
        /// </summary>
        public IReactiveProperty<bool> ShowDebugOption { get; } = new ReactivePropertySlim<bool>(false);

        // ユニットステータス
        public IReadOnlyReactiveProperty<string> ThermalStatusString { get; }
        public IReadOnlyReactiveProperty<ThermalStatus> ThermalStatus { get; }

        public PopupWindowController Debug { get; } = new PopupWindowController(new NotificationContent() { Title = "Debug", ViewName = "DebuggerView", ModuleName = "DebuggerModule" });
        public PopupWindowController About { get; } = new PopupWindowController(new NotificationContent() { Title = "About", ViewName = "AboutView", ModuleName = "AboutModule" });
        public PopupWindowController Inhibit { get; } = new PopupWindowController(new ConfirmationContent() { Title = "Inhibit", ViewName = "InhibitView", ModuleName = "InhibitModule", Action = notification => { } });
        public PopupWindowController Update { get; } = new PopupWindowController(new NotificationContent() { Title = "Update", ViewName = "UpdateTopView", ModuleName = "UpdateModule" });
        public PopupWindowController SystemMode { get; } = new PopupWindowController(new NotificationContent() { Title = "MU Operation", ViewName = "ModeChangeView", ModuleName = "UpdateModule" });

        public ShellViewModel()
        {
            var fileInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            var productVersion = string.Format("{0}.{1:D2}.{2:D2}", fileInfo.FileMajorPart, fileInfo.FileMinorPart, fileInfo.FileBuildPart);
            var updateDate = new FileInfo(Assembly.GetExecutingAssembly().Location).CreationTime;

            CoreModel.Version = string.Format("{0}{1}_{2:yy/MM/dd_HH:mm:ss}", Conditional(), productVersion, updateDate);
            CoreModel.ShellTitle = CreateTitle(productVersion, StartUpArguments.Instance.DebugMode);

            // プロパティに値を格納
            RemoteHost = CoreModel.ObservableControler
                .ObserveProperty(m => m.IPAddress, true)
                .Select(v => v?.ToString() ?? "")
                .ToReadOnlyReactivePropertySlim()
                .AddTo(Disposable);

            var l_LauncherName = CoreModel
                .ObserveProperty(m => m.LauncherName, true)
                .ToReadOnlyReactivePropertySlim()
                .AddTo(Disposable);
            UnitName = CoreModel.Parameter.Setting.Common.Unit
                .ObserveProperty(m => m.UnitName, true)
                .ToReadOnlyReactivePropertySlim()
                .AddTo(Disposable);
            LauncherName = l_LauncherName.CombineLatest(UnitName, (ln, un) => string.IsNullOrWhiteSpace(ln) ? un : ln)
                .ToReadOnlyReactivePropertySlim()
                .AddTo(Disposable);
            Title = CoreModel.ObserveProperty(model => model.ShellTitle, true)
                .CombineLatest(RemoteHost, LauncherName, (title, ip, name) => $"{title} ({ip}:{name})")
                .ToReactiveProperty()
                .AddTo(Disposable);

            CoreModel.ObserveProperty(m => m.Connected, true)
                .ToReadOnlyReactivePropertySlim()
                .Subscribe(state =>
                {
                    var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                    var manager = container.Resolve<IRegionManager>();
                    UiContext.Invoke(() =>
                    {
                        manager.RequestNavigate(RegionName.MainRegion, state ? "VideoTopView" : "MainUnitTopView"); //Connected(Push,Pop) 
                    });
                });

            ShowDebugOption.Value = StartUpArguments.Instance.DebugMode;

            ThermalStatus = CoreModel.Parameter.Status.Common.UnitStatus
                .ObserveProperty(m => m.Thermal, true)
                .ToReadOnlyReactivePropertySlim()
                .AddTo(Disposable);
            ThermalStatusString = ThermalStatus
                .Select(val =>
                {
                    switch (val)
                    {
                        case Enums.Status.ThermalStatus.Status_Normal:
                            return "";
                        case Enums.Status.ThermalStatus.Status_Warning:
                            return "WARNING: High Temperature.";
                        case Enums.Status.ThermalStatus.Status_Stop:
                            return "ERROR: Thermal Shutdown occurred at 105℃.";
                        default:
                            return "";
                    }
                })
                .ToReadOnlyReactivePropertySlim()
                .AddTo(Disposable);
            ThermalStatus.Subscribe(val =>
            {
                if (val == Enums.Status.ThermalStatus.Status_Stop)
                {
                    MessageBox.Show(LauncherName.Value + " (" + RemoteHost.Value + ") stopped due to high temperature. The temperature reached 105℃.", "Temperature abnormality", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            });
        }

        private string CreateTitle(string version, bool isDebugMode)
        {
            var title = "FA-9600 GUI Ver." + version;
            if (isDebugMode)
            {
                title += " -- Debug Mode";
            }
            return title;
        }

        private string Conditional()
        {
#if DEBUG
            return "D";
#else
            return "R";
#endif
        }

    }
}
