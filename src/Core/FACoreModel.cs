using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using FenveLia.FA9600.Enums.Status;

namespace FenveLia.FA9600.Core.Models
{
    public abstract class NotifyModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class FACoreModel : NotifyModel
    {
        public static FACoreModel Instance { get; } = new FACoreModel();

        private string shellTitle;
        private string launcherName;
        private bool connected;

        public string Version { get; set; }

        public string ShellTitle { get => shellTitle; set => SetProperty(ref shellTitle, value); }

        public string LauncherName { get => launcherName; set => SetProperty(ref launcherName, value); }

        public bool Connected { get => connected; set => SetProperty(ref connected, value); }

        public ObservableControler ObservableControler { get; } = new ObservableControler();

        public FAParameter Parameter { get; } = new FAParameter();

        /// <summary>
        /// 起動引数を取り込む
        /// </summary>
        public void Initialize()
        {
            LauncherName = StartUpArguments.Instance.LauncherName;
            ObservableControler.IPAddress = StartUpArguments.Instance.IPAddress;
        }
    }

    public class ObservableControler : NotifyModel
    {
        private IPAddress ipAddress;

        public IPAddress IPAddress { get => ipAddress; set => SetProperty(ref ipAddress, value); }
    }

    public class FAParameter
    {
        public SettingParameter Setting { get; } = new SettingParameter();

        public StatusParameter Status { get; } = new StatusParameter();
    }

    public class SettingParameter
    {
        public CommonSetting Common { get; } = new CommonSetting();
    }

    public class CommonSetting
    {
        public UnitSetting Unit { get; } = new UnitSetting();
    }

    public class UnitSetting : NotifyModel
    {
        private string unitName;

        public string UnitName { get => unitName; set => SetProperty(ref unitName, value); }
    }

    public class StatusParameter
    {
        public CommonStatus Common { get; } = new CommonStatus();
    }

    public class CommonStatus
    {
        public UnitStatus UnitStatus { get; } = new UnitStatus();
    }

    public class UnitStatus : NotifyModel
    {
        private ThermalStatus thermal;

        public ThermalStatus Thermal { get => thermal; set => SetProperty(ref thermal, value); }
    }
}
