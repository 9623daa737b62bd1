/*
 * Gives the browser its online side: one connection to the object handler, and the ReadObject hook
 * that ShowObject calls only when Online, Active and started.
 */
using EvveDex;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;

namespace RainbowComponents
{
    public partial class ObjectBrowserControl
    {
        private readonly ObjectAccess _access = new ObjectAccess();

        /// <summary>
        /// Connects to the controller's object handler; null releases it.
        /// </summary>
        public void SetInterface(object com)
        {
            _access.SetInterface(com);
        }

        partial void ReadObject(ObjectId objectId, ref ObjectInstanceData data)
        {
            if (!_access.Connected)
            {
                return;
            }
            object description = ReferenceEquals(ObjectTypeDescription, null) ? null : ObjectTypeDescription.Unmanaged;
            // A refused or failed read returns null, so data keeps the cached object data; the
            // texts go out through ControlWarning or ControlError.
            data = _access.Read(objectId, description, _language, _securityLevel, _engineeringUnit, OnWarning, OnError) ?? data;
        }
    }
}
