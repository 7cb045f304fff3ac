/*
 * NotificationContent describes a popup: a title, the module to load and the registered view name
 * to show. Executing Command loads that module once and resolves the view by name from the
 * container. It stores the view in Content and shows it in a modal window owned by the main
 * window. For a ConfirmationContent, its Action is then called with the same notification.
 */
using System;
using System.Windows;
using CommonServiceLocator;
using FenveLia.FA9600.Core.Helpers;
using Reactive.Bindings;

namespace FenveLia.FA9600.ViewBase.Models
{
    public class NotificationContent
    {
        public string Title { get; set; }

        public string ViewName { get; set; }

        public string ModuleName { get; set; }

        /// <summary>
        /// 表示中のビュー
        /// </summary>
        public object Content { get; set; }
    }

    public class ConfirmationContent : NotificationContent
    {
        /// <summary>
        /// ポップアップを閉じた後に呼ばれる
        /// </summary>
        public Action<NotificationContent> Action { get; set; }
    }

    public class PopupWindowController
    {
        public ReactiveCommand Command { get; } = new ReactiveCommand();

        public PopupWindowController(NotificationContent notification)
        {
            // The notification is captured, so each execution reuses it and overwrites Content
            // with the newly resolved view.
            Command.Subscribe(_ =>
            {
                // This must come first, because the view name is registered only when its module
                // initializes.
                ModuleHelper.LoadModuleOnce(notification.ModuleName);
                notification.Content = ServiceLocator.Current.GetInstance<object>(notification.ViewName);
                // ShowDialog blocks until the window closes, so the Action below runs only after
                // the popup is closed.
                new Window { Title = notification.Title, Content = notification.Content, Owner = Application.Current.MainWindow }.ShowDialog();
                (notification as ConfirmationContent)?.Action?.Invoke(notification);
            });
        }
    }
}
