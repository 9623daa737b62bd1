using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace QuanoZa
{
    /// <summary>
    /// Subscription to the events of the controller's COM servers, shared by the panels.
    /// </summary>
    internal static class ComEvents
    {
        /// <summary>
        /// The interop's event provider of the source interface T for a COM object, made as the
        /// runtime makes it for `com.Event += handler` (the ComEventInterface attribute names it):
        /// it advises its sink on the object's connection point. Handlers are added with += on
        /// the provider; disposing it unadvises.
        /// </summary>
        public static T Provider<T>(object com) where T : class
        {
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            return (T)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { com }, null);
        }
    }
}
