/*
 * Each namespace pairs a module with its empty UserControl views. A module's constructor passes
 * its view types to ViewModuleBase, which registers each one in the container under its class name
 * when the module initializes. A view can then be resolved by that name, for example
 * "VideoTopView" after VideoModule has loaded. UpdateModule is the only one that registers two
 * views.
 */
using System.Windows.Controls;
using FenveLia.FA9600.ViewBase;

// 各モジュールとそのビュー(表示内容は各モジュールの実装による)
namespace FenveLia.FA9600.MainUnit
{
    public class MainUnitModule : ViewModuleBase
    {
        /// <summary>
        /// Initializing this module registers MainUnitTopView under the name "MainUnitTopView".
        /// </summary>
        public MainUnitModule() : base(typeof(MainUnitTopView)) { }
    }

    /// <summary>
    /// An empty control; it is reached through the container by its class name, not by direct
    /// construction.
    /// </summary>
    public class MainUnitTopView : UserControl { }
}

namespace FenveLia.FA9600.Video
{
    public class VideoModule : ViewModuleBase
    {
        public VideoModule() : base(typeof(VideoTopView)) { }
    }

    public class VideoTopView : UserControl { }
}

namespace FenveLia.FA9600.Audio
{
    public class AudioModule : ViewModuleBase
    {
        public AudioModule() : base(typeof(AudioTopView)) { }
    }

    public class AudioTopView : UserControl { }
}

namespace FenveLia.FA9600.Gpi
{
    public class GpiModule : ViewModuleBase
    {
        public GpiModule() : base(typeof(GpiTopView)) { }
    }

    public class GpiTopView : UserControl { }
}

namespace FenveLia.FA9600.Event
{
    public class EventModule : ViewModuleBase
    {
        public EventModule() : base(typeof(EventTopView)) { }
    }

    public class EventTopView : UserControl { }
}

namespace FenveLia.FA9600.Network
{
    public class NetworkModule : ViewModuleBase
    {
        public NetworkModule() : base(typeof(NetworkTopView)) { }
    }

    public class NetworkTopView : UserControl { }
}

namespace FenveLia.FA9600.Status
{
    public class StatusModule : ViewModuleBase
    {
        public StatusModule() : base(typeof(StatusTopView)) { }
    }

    public class StatusTopView : UserControl { }
}

namespace FenveLia.FA9600.Debugger
{
    public class DebuggerModule : ViewModuleBase
    {
        /// <summary>
        /// This view's registered name is "DebuggerView", without "Top", like those of the About
        /// and Inhibit modules.
        /// </summary>
        public DebuggerModule() : base(typeof(DebuggerView)) { }
    }

    public class DebuggerView : UserControl { }
}

namespace FenveLia.FA9600.About
{
    public class AboutModule : ViewModuleBase
    {
        public AboutModule() : base(typeof(AboutView)) { }
    }

    public class AboutView : UserControl { }
}

namespace FenveLia.FA9600.Inhibit
{
    public class InhibitModule : ViewModuleBase
    {
        public InhibitModule() : base(typeof(InhibitView)) { }
    }

    public class InhibitView : UserControl { }
}

namespace FenveLia.FA9600.Update
{
    public class UpdateModule : ViewModuleBase
    {
        /// <summary>
        /// One Initialize registers both names, so after this module loads, "UpdateTopView" and
        /// "ModeChangeView" can both be resolved.
        /// </summary>
        public UpdateModule() : base(typeof(UpdateTopView), typeof(ModeChangeView)) { }
    }

    public class UpdateTopView : UserControl { }

    public class ModeChangeView : UserControl { }
}
