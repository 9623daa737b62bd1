using System;
using System.Runtime.InteropServices;
using EvveDex;
using RAINBOWOBJECTHANDLERSRVLib;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;

namespace RainbowComponents
{
    public partial class ObjectBrowserControl
    {
        private RainbowObjectHandlerClass _obh;

        /// <summary>
        /// Connects to the controller's object handler; null releases it.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_obh, null))
                {
                    Marshal.FinalReleaseComObject(_obh);
                    _obh = null;
                }
                return;
            }
            if (ReferenceEquals(_obh, null))
            {
                _obh = new RainbowObjectHandlerClass();
            }
            _obh.SetInterface(com, 0);
        }

        partial void ReadObject(ObjectId objectId, ref ObjectInstanceData data)
        {
            if (ReferenceEquals(_obh, null))
            {
                return;
            }
            try
            {
                object description = ReferenceEquals(ObjectTypeDescription, null) ? null : ObjectTypeDescription.Unmanaged;
                object state = 0;
                var read = _obh.ReadObjectSecurity(objectId.BuildNoMember(), true, _language, ref description, _securityLevel, (RainbowUnitSystemType_t)_engineeringUnit, ref state);
                int error = Convert.ToInt32(state);
                if (error != 0 || ReferenceEquals(read, null))
                {
                    OnWarning(string.Format("Object {0} could not be read (state {1}).", objectId.BuildNoMember(), error));
                    return;
                }
                data = new ObjectInstanceData(read.GetObjectInstanceData());
                if (Marshal.IsComObject(read))
                {
                    Marshal.FinalReleaseComObject(read);
                }
            }
            catch (COMException ex)
            {
                OnError(ex.Message);
            }
        }
    }
}
