// Part of the stand-in for the controller's COM servers (see StandIn.cs).
// Under Mono a managed object handed back through a COM call arrives at the caller as the managed
// object itself, so the caller's Marshal.FinalReleaseComObject on it throws. Wrap gives the caller
// a real COM wrapper instead: its interface pointers are copies of the object's own COM-callable
// entries (vtable and wrapper slot), which Mono does not recognise as its own and so wraps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ControllerStandIn
{
    public static class ComObjects
    {
        private delegate int QueryInterfaceHandler(IntPtr self, ref Guid iid, out IntPtr ppv);

        private static readonly QueryInterfaceHandler QueryInterfaceDelegate = QueryInterface;
        private static readonly IntPtr QueryInterfacePointer = Marshal.GetFunctionPointerForDelegate(QueryInterfaceDelegate);
        private static readonly Guid IidIUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        private static readonly Guid IidIDispatch = new Guid("00020400-0000-0000-C000-000000000046");

        /// <summary>Copy pointer to the object it stands for: its own IUnknown and its class.</summary>
        private static readonly Dictionary<IntPtr, Tuple<IntPtr, Type>> Targets = new Dictionary<IntPtr, Tuple<IntPtr, Type>>();

        /// <summary>Entry pointer of Mono's wrapper to the copy made of it, with the entry's two words.</summary>
        private static readonly Dictionary<IntPtr, Tuple<IntPtr, IntPtr, IntPtr>> Copies = new Dictionary<IntPtr, Tuple<IntPtr, IntPtr, IntPtr>>();

        /// <summary>A COM wrapper over the managed object, for handing it back to a caller.</summary>
        public static object Wrap(object target)
        {
            if (target == null || Marshal.IsComObject(target))
            {
                return target;
            }
            IntPtr unknown = Marshal.GetIUnknownForObject(target);
            try
            {
                return Marshal.GetObjectForIUnknown(CopyOf(unknown, unknown, 3, target.GetType()));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        private static IntPtr CopyOf(IntPtr entry, IntPtr unknown, int slots, Type type)
        {
            lock (Targets)
            {
                IntPtr vtable = Marshal.ReadIntPtr(entry);
                IntPtr wrapper = Marshal.ReadIntPtr(entry, IntPtr.Size);
                Tuple<IntPtr, IntPtr, IntPtr> known;
                IntPtr copy;
                // A copy is reused only while the entry still holds the same two words; an entry
                // freed with its object may come back at the same address for another object.
                if (Copies.TryGetValue(entry, out known) && known.Item2 == vtable && known.Item3 == wrapper)
                {
                    copy = known.Item1;
                }
                else
                {
                    IntPtr table = Marshal.AllocHGlobal(slots * IntPtr.Size);
                    for (int i = 0; i < slots; i++)
                    {
                        Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.ReadIntPtr(vtable, i * IntPtr.Size));
                    }
                    Marshal.WriteIntPtr(table, QueryInterfacePointer);
                    copy = Marshal.AllocHGlobal(2 * IntPtr.Size);
                    Marshal.WriteIntPtr(copy, table);
                    Marshal.WriteIntPtr(copy, IntPtr.Size, wrapper);
                    Copies[entry] = Tuple.Create(copy, vtable, wrapper);
                }
                Targets[copy] = Tuple.Create(unknown, type);
                return copy;
            }
        }

        /// <summary>QueryInterface of the copies: asks the object's own entry, hands out a copy.</summary>
        private static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            Tuple<IntPtr, Type> target;
            lock (Targets)
            {
                if (!Targets.TryGetValue(self, out target))
                {
                    return unchecked((int)0x80004002);
                }
            }
            int slots;
            if (iid == IidIUnknown)
            {
                slots = 3;
            }
            else if (iid == IidIDispatch)
            {
                slots = 7;
            }
            else
            {
                Guid wanted = iid;
                Type itf = target.Item2.GetInterfaces().FirstOrDefault(i => i.GUID == wanted);
                if (itf == null)
                {
                    return unchecked((int)0x80004002);
                }
                // The entry's vtable: IUnknown (and IDispatch unless the interface is IUnknown
                // based), then the interface's own methods.
                var kind = (InterfaceTypeAttribute)Attribute.GetCustomAttribute(itf, typeof(InterfaceTypeAttribute));
                slots = (kind != null && kind.Value == ComInterfaceType.InterfaceIsIUnknown ? 3 : 7)
                        + itf.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Length;
            }
            IntPtr entry;
            int hr = Marshal.QueryInterface(target.Item1, ref iid, out entry);
            if (hr < 0)
            {
                return hr;
            }
            // The reference taken on the object's wrapper stands for the copy handed out: AddRef and
            // Release of a copy count on the same wrapper.
            ppv = CopyOf(entry, target.Item1, slots, target.Item2);
            return 0;
        }
    }
}
