/*
 * Declares an object that has a notification id, raises notifications and handles ones sent to it.
 */
using System;

namespace EvveDex
{
    public interface INotifiable
    {
        string NotificationId { get; }
        event EventHandler<NotifiedEventArgs> SendNotification;
        void OnSendNotification(NotifiedEventArgs e);
        void RecieveNotification(object sender, NotifiedEventArgs e);
    }
}
