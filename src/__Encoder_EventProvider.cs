/*
 * Exposes the Progress, DecoderDone and EncoderDone events of __Encoder_Event as explicit
 * interface events, and each add and remove passes the handler to the matching add_ or remove_
 * method of this partial class. Finalize tears the connection down: it unadvises each sink by its
 * cookie and releases the connection point, holding the monitor on this instance throughout.
 */
namespace gxMonkey
{
    
    internal sealed partial class __Encoder_EventProvider
    {
        
        event __Encoder_ProgressEventHandler __Encoder_Event.Progress
        {
            add
            {
                this.add_Progress(value);
            }
            remove
            {
                this.remove_Progress(value);
            }
        }
        
        event __Encoder_DecoderDoneEventHandler __Encoder_Event.DecoderDone
        {
            add
            {
                this.add_DecoderDone(value);
            }
            remove
            {
                this.remove_DecoderDone(value);
            }
        }
        
        event __Encoder_EncoderDoneEventHandler __Encoder_Event.EncoderDone
        {
            add
            {
                this.add_EncoderDone(value);
            }
            remove
            {
                this.remove_EncoderDone(value);
            }
        }
        
        /// <summary>
        /// Called by Dispose. Every sink still in the list is unadvised and the connection point is
        /// released, as after the last removal. A provider that never had a sink does nothing.
        /// </summary>
        public void Finalize()
        {
            // Enter comes before try, so Exit runs only once the lock is held.
            System.Threading.Monitor.Enter(this);

            try
            {
                // Nulling the connection point at the end makes any later call skip this block.
                if ((this.m_ConnectionPoint != null))
                {
                    foreach (__Encoder_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }

                    // ReleaseComObject accepts only a COM object, so the connection point must be
                    // one.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);

                    this.m_ConnectionPoint = null;

                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
