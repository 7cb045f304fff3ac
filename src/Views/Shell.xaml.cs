/*
 * The main window takes its view model by constructor and sets it as DataContext before building
 * its XAML.
 */
using System.Windows;
using FenveLia.FA9600.Shell.ViewModels;

namespace FenveLia.FA9600.Shell.Views
{
    public partial class Shell : Window
    {
        public Shell(ShellViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
