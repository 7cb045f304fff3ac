/*
 * FACoreModel is the application-wide state singleton. Initialize copies the launcher name and
 * unit address from StartUpArguments and, when an address was given, connects to the unit over TCP
 * on a thread-pool task. The task reads "Name=Value" lines until the unit closes the connection
 * and writes each known one into the nested Parameter tree. The leaf classes derive from
 * NotifyModel, so a changed value raises PropertyChanged on the thread that set it, which for
 * received lines is the reading task rather than the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenveLia.FA9600.Enums.Status;

namespace FenveLia.FA9600.Core.Models
{
    public abstract class NotifyModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when the value differs by default equality, so setting Connected
        /// to true twice raises it once. The property name comes from the calling setter through
        /// CallerMemberName.
        /// </summary>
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

        /// <summary>
        /// The unit is always contacted on this port; the tests listen on the same number.
        /// </summary>
        private const int UnitPort = 9600;

        private string shellTitle;
        private string launcherName;
        private bool connected;

        public string Version { get; set; }

        public string ShellTitle { get => shellTitle; set => SetProperty(ref shellTitle, value); }

        public string LauncherName { get => launcherName; set => SetProperty(ref launcherName, value); }

        public bool Connected { get => connected; set => SetProperty(ref connected, value); }

        /// <summary>
        /// Getter-only and created once, so every caller shares these same instances for the life
        /// of the singleton.
        /// </summary>
        public ObservableControler ObservableControler { get; } = new ObservableControler();

        public FAParameter Parameter { get; } = new FAParameter();

        /// <summary>
        /// 起動引数を取り込み、ユニットに接続する
        /// </summary>
        public void Initialize()
        {
            LauncherName = StartUpArguments.Instance.LauncherName;
            // The address is stored for binding and kept in a local for the connection; a null
            // address means no valid IP argument was given, and nothing connects.
            var address = ObservableControler.IPAddress = StartUpArguments.Instance.IPAddress;
            if (address != null)
            {
                // Runs on the thread pool so Initialize returns at once while the blocking connect
                // and the reading loop continue in the background.
                Task.Run(() => Connect(address));
            }
        }

        // ユニットから "Name=Value" の行を受信する
        private void Connect(IPAddress address)
        {
            try
            {
                using (var client = new TcpClient(address.AddressFamily))
                {
                    client.Connect(address, UnitPort);
                    // Set only after the connection succeeds, so a refused connection never
                    // reports true.
                    Connected = true;
                    var reader = new StreamReader(client.GetStream());
                    string line;
                    // ReadLine gives null once the unit closes its end, which ends the loop and
                    // disposes the client.
                    while ((line = reader.ReadLine()) != null)
                    {
                        Apply(line);
                    }
                }
            }
            finally
            {
                // Runs on a normal close and on any connect or read exception, so Connected is
                // false whenever no connection is open; an exception still propagates out of
                // Connect.
                Connected = false;
            }
        }

        private void Apply(string line)
        {
            // A count of 2 keeps any further '=' in the value: "UnitName=A=B" gives "UnitName" and
            // "A=B". A line without '=' yields one element and is skipped.
            var pair = line.Split(new[] { '=' }, 2);
            if (pair.Length < 2)
            {
                return;
            }
            // Keys match case-sensitively, and keys other than UnitName and Thermal are ignored.
            if (pair[0] == "UnitName")
            {
                Parameter.Setting.Common.Unit.UnitName = pair[1];
            }
            else if (pair[0] == "Thermal" && Enum.IsDefined(typeof(ThermalStatus), pair[1]))
            {
                // IsDefined with a string accepts only exact member names, so "Status_Warning" is
                // applied while "Hot" and "2" are dropped; without the check, Enum.Parse would
                // accept "2" as a numeric value.
                Parameter.Status.Common.UnitStatus.Thermal = (ThermalStatus)Enum.Parse(typeof(ThermalStatus), pair[1]);
            }
        }
    }

    public class ObservableControler : NotifyModel
    {
        private IPAddress ipAddress;

        public IPAddress IPAddress { get => ipAddress; set => SetProperty(ref ipAddress, value); }
    }

    /// <summary>
    /// Settings are reached through Setting.Common.Unit and live status through
    /// Status.Common.UnitStatus; only the leaf objects raise change notifications.
    /// </summary>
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
