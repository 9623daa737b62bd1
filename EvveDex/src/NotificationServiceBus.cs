/*
 * Fans notifications out to subscribers stored in a dictionary keyed by each subscriber's
 * NotificationId. RecieveNotification has the shape of an event handler, so it can be attached to
 * an event. It calls each target's own RecieveNotification with the same sender and arguments,
 * either for the ids named in the arguments or for every subscriber.
 */
using System;
using System.Collections.Generic;

namespace EvveDex
{   
    public class NotifiedEventArgs : EventArgs
    {
        public object NotificationItem;
        /// <summary>
        /// Null or an empty list means a broadcast to every subscriber; otherwise only the listed
        /// ids receive the notification.
        /// </summary>
        public IList<string> DestinationIdList;

        public NotifiedEventArgs(object notificationItem, IList<string> destinationIdList = null)
        {
            NotificationItem = notificationItem;
            DestinationIdList = destinationIdList;
        }
    }

    public class NotificationServiceBus
    {
        private Dictionary<string, INotifiable> _subscribersObjects;
        
        public NotificationServiceBus()
        {
            _subscribersObjects = new Dictionary<string, INotifiable>();
        }

        public void Subscribe(INotifiable o)
        {
            // A second object whose id is already present is ignored, so the first registration
            // keeps receiving.
            if (!_subscribersObjects.ContainsKey(o.NotificationId))
            {
                _subscribersObjects.Add(o.NotificationId, o);
            }
        }

        public void Unsubscribe(INotifiable o)
        {
            // Removal is by id alone, so it removes whatever object holds that id, even one other
            // than o.
            if (_subscribersObjects.ContainsKey(o.NotificationId))
            {
                _subscribersObjects.Remove(o.NotificationId);
            }
        }

        public void RecieveNotification(object sender, NotifiedEventArgs e)
        {
            if (e.DestinationIdList != null && e.DestinationIdList.Count > 0)
            {
                // A duplicate id in the list delivers twice, and ids with no subscriber are
                // skipped without error.
                foreach (string id in e.DestinationIdList)
                {
                    if (_subscribersObjects.ContainsKey(id))
                    {
                        _subscribersObjects[id].RecieveNotification(sender, e);
                    }
                }
            }
            else
            {
                // The loop runs over a copy, so a handler may subscribe or unsubscribe during
                // the broadcast.
                foreach (INotifiable o in new List<INotifiable>(_subscribersObjects.Values))
                {
                    o.RecieveNotification(sender, e);
                }
            }
        }
    }
}
