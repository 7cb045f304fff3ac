/*
 * Starts the application: the command-line arguments are parsed into the StartUpArguments
 * singleton first, then the Bootstrapper runs.
 */
using System.Windows;
using FenveLia.FA9600.Core.Models;

namespace FenveLia.FA9600.Shell
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // 起動引数の解析
            StartUpArguments.Instance.Parse(e.Args);
            new Bootstrapper().Run();
        }
    }
}
