/*
 * Adapts the COM event interface `_IRainbowArchiveEvents` to .NET delegates. Each incoming call is
 * forwarded to the matching delegate field, or dropped when that field is null. The owner stores
 * the Advise cookie in `m_dwCookie` so the connection can later be unadvised.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRainbowArchiveEvents_SinkHelper : _IRainbowArchiveEvents
    {
        /// <summary>
        /// Connection cookie from `IConnectionPoint.Advise`; the owner needs it for `Unadvise`. It
        /// stays 0 until assigned.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each delegate field serves one event method and stays null until a handler is combined
        /// in.
        /// </summary>
        public _IRainbowArchiveEvents_ReadValuesFinishedEventHandler m_ReadValuesFinishedDelegate;
        public _IRainbowArchiveEvents_ReadValuesFinished2EventHandler m_ReadValuesFinished2Delegate;
        public _IRainbowArchiveEvents_ReadValuesProgressEventHandler m_ReadValuesProgressDelegate;
        public _IRainbowArchiveEvents_ReadValuesProgress2EventHandler m_ReadValuesProgress2Delegate;
        public _IRainbowArchiveEvents_ReadValuesStartedEventHandler m_ReadValuesStartedDelegate;

        /// <summary>
        /// Internal, so only this assembly can create helpers and advise them to a connection
        /// point.
        /// </summary>
        internal _IRainbowArchiveEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ReadValuesStartedDelegate = null;
            this.m_ReadValuesProgressDelegate = null;
            this.m_ReadValuesFinishedDelegate = null;
            this.m_ReadValuesFinished2Delegate = null;
            this.m_ReadValuesProgress2Delegate = null;
        }

        public void ReadValuesFinished(int retVal, string remoteName, string fileName, int col, int row)
        {
            if (this.m_ReadValuesFinishedDelegate != null)
            {
                this.m_ReadValuesFinishedDelegate(retVal, remoteName, fileName, col, row);
            }
        }

        public void ReadValuesFinished2(int retVal, string remoteName, string fileName, int col, int row, short selector)
        {
            if (this.m_ReadValuesFinished2Delegate != null)
            {
                this.m_ReadValuesFinished2Delegate(retVal, remoteName, fileName, col, row, selector);
            }
        }

        /// <summary>
        /// `value` is passed by ref, so a handler that reassigns it changes what the calling event
        /// source sees after the call.
        /// </summary>
        public void ReadValuesProgress(string remoteName, int index, DateTime ts, ref object value, int status)
        {
            if (this.m_ReadValuesProgressDelegate != null)
            {
                this.m_ReadValuesProgressDelegate(remoteName, index, ts, ref value, status);
            }
        }

        /// <summary>
        /// The null test below is what turns the call into a no-op when nothing is subscribed to
        /// this event.
        /// </summary>
        public void ReadValuesProgress2(string remoteName, int index, DateTime ts, ref object value, int status, int value1, short depleted, short count, int uniqueId)
        {
            if (this.m_ReadValuesProgress2Delegate != null)
            {
                this.m_ReadValuesProgress2Delegate(remoteName, index, ts, ref value, status, value1, depleted, count, uniqueId);
            }
        }

        public void ReadValuesStarted(string remoteName, int index, DateTime startTs, DateTime endTs, int col, int row)
        {
            if (this.m_ReadValuesStartedDelegate != null)
            {
                this.m_ReadValuesStartedDelegate(remoteName, index, startTs, endTs, col, row);
            }
        }
    }
}
