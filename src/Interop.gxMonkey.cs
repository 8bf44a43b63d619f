/*
 * Declares the .NET side of a COM encoder component and routes its COM events to .NET delegates.
 * Callers create the object through the Encoder interface and call its start and stop methods,
 * which the runtime forwards to the COM object by dispatch ID. Subscribing to Progress,
 * DecoderDone or EncoderDone goes through __Encoder_EventProvider. The provider finds the
 * component's connection point for the __Encoder source interface, advises one new
 * __Encoder_SinkHelper per handler and keeps the sinks in a list. When the component calls a sink,
 * the sink invokes its stored delegate; removing the last handler unadvises it and releases the
 * connection point.
 */
#pragma warning disable CS1591

namespace gxMonkey
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Runtime-callable wrapper for the COM class; the GUID is its class ID, and FCanCreate marks
    /// it as creatable. Its members have no bodies: InternalCall hands each call to the runtime,
    /// which forwards it to the COM object. ComSourceInterfaces names __Encoder as the interface
    /// the object raises its events through.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("B44E48F3-B2F1-48C9-8697-41619EA01F98")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("gxMonkey.__Encoder")]
    [System.Runtime.InteropServices.ComImport()]
    public class EncoderClass : _Encoder, Encoder, __Encoder_Event
    {
        
        /// <summary>
        /// The DispIds on these four methods equal those on _Encoder, so a call reaches the same
        /// COM member whichever of the two types the caller holds. The result is whatever the COM
        /// method returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        public virtual extern bool DecoderStop();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        public virtual extern bool DecoderStart();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        public virtual extern bool EncoderStop();
        
        /// <summary>
        /// Compression is passed to the COM method as given; no code here checks its value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        public virtual extern bool EncoderStart([System.Runtime.InteropServices.InAttribute()] int Compression);
        
        /// <summary>
        /// The runtime sends adding and removing handlers for these three events to
        /// __Encoder_EventProvider, as named by ComEventInterface on __Encoder_Event.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event __Encoder_ProgressEventHandler Progress;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event __Encoder_DecoderDoneEventHandler DecoderDone;
        
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern event __Encoder_EncoderDoneEventHandler EncoderDone;
    }
    
    /// <summary>
    /// The coclass interface: <c>new Encoder()</c> creates an EncoderClass.
    /// </summary>
    [System.Runtime.InteropServices.Guid("4455F373-0CF7-430F-A95C-A54B40E483E0")]
    [System.Runtime.InteropServices.CoClass(typeof(EncoderClass))]
    [System.Runtime.InteropServices.ComImport()]
    public interface Encoder : _Encoder, __Encoder_Event
    {
    }
    
    /// <summary>
    /// Dispatch-only source interface that the COM object calls to raise events. DispId 1, 2 and 3
    /// select Progress, DecoderDone and EncoderDone, and __Encoder_SinkHelper implements it to
    /// receive those calls.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("6909D39F-6EAD-43F6-8CD9-5E5F0AC9ED0E")]
    [System.Runtime.InteropServices.ComImport()]
    public interface __Encoder
    {
        
        /// <summary>
        /// progressPercent goes by reference in both directions, so a handler can read the value
        /// and write a new one back to the calling component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispId(1)]
        void Progress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int progressPercent);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispId(2)]
        void DecoderDone();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispId(3)]
        void EncoderDone();
    }
    
    /// <summary>
    /// These handler types mirror the three source-interface methods one for one; ComVisible(false)
    /// keeps them out of COM's view.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __Encoder_ProgressEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int progressPercent);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __Encoder_DecoderDoneEventHandler();
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __Encoder_EncoderDoneEventHandler();
    
    /// <summary>
    /// The events of the source interface __Encoder. Handlers are added and removed through
    /// __Encoder_EventProvider.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(__Encoder), typeof(__Encoder_EventProvider))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface __Encoder_Event
    {
        
        event __Encoder_ProgressEventHandler Progress;
        
        event __Encoder_DecoderDoneEventHandler DecoderDone;
        
        event __Encoder_EncoderDoneEventHandler EncoderDone;
    }
    
    /// <summary>
    /// Sink object handed to the connection point by Advise. Each instance is created for one
    /// subscription and holds that one handler, plus the cookie needed to disconnect it again.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __Encoder_SinkHelper : __Encoder
    {
        
        /// <summary>
        /// The provider sets only the delegate for the event this sink was created for; the other
        /// two stay null.
        /// </summary>
        public __Encoder_ProgressEventHandler m_ProgressDelegate;
        
        public __Encoder_DecoderDoneEventHandler m_DecoderDoneDelegate;
        
        public __Encoder_EncoderDoneEventHandler m_EncoderDoneDelegate;
        
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs it to detach exactly this sink. It is 0 until
        /// Advise succeeds.
        /// </summary>
        public int m_dwCookie;
        
        public void Progress(ref int progressPercent)
        {
            // The connection point may call every advised sink for every event. A sink made for
            // another event has a null delegate here and ignores the call. For example, with one
            // handler of each kind, a Progress call reaches three sinks but only one calls out.
            if ((this.m_ProgressDelegate != null))
            {
                this.m_ProgressDelegate(ref progressPercent);
            }
        }

        public void DecoderDone()
        {
            if ((this.m_DecoderDoneDelegate != null))
            {
                this.m_DecoderDoneDelegate();
            }
        }
        
        public void EncoderDone()
        {
            if ((this.m_EncoderDoneDelegate != null))
            {
                this.m_EncoderDoneDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates sinks. All fields
        /// start empty until the provider fills them in.
        /// </summary>
        internal __Encoder_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProgressDelegate = null;
            this.m_DecoderDoneDelegate = null;
            this.m_EncoderDoneDelegate = null;
        }
    }
    
    /// <summary>
    /// Dual, dispatchable form of the component's methods, sharing its GUID with Encoder. The
    /// DispIds match those on EncoderClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("4455F373-0CF7-430F-A95C-A54B40E483E0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _Encoder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        bool DecoderStop();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        bool DecoderStart();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        bool EncoderStop();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        bool EncoderStart([System.Runtime.InteropServices.InAttribute()] int Compression);
    }
    
    internal sealed partial class __Encoder_EventProvider : __Encoder_Event, System.IDisposable
    {
        
        /// <summary>
        /// Source object cast in the constructor; Init asks it for the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sinks currently advised, in the order they were added. It is null before the first Init
        /// and again after the last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no connection is held. Each add method checks this to decide whether to run
        /// Init first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Connects lazily. It runs only from an add method under the lock, and again after a full
        /// disconnect.
        /// </summary>
        private void Init()
        {
            System.Guid interfaceId;

            interfaceId = typeof(__Encoder).GUID;

            // Looks the connection point up by the GUID of __Encoder, the source interface named
            // on EncoderClass.
            m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out m_ConnectionPoint);

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a separate sink, so adding the same delegate twice yields two sinks
        /// and the handler runs twice per event.
        /// </summary>
        public void add_Progress(__Encoder_ProgressEventHandler EventCallback)
        {
            // Locks on the provider itself, so add and remove calls for all three events run one
            // at a time.
            System.Threading.Monitor.Enter(this);

            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                __Encoder_SinkHelper sinkHelper = new __Encoder_SinkHelper();

                int cookie = 0;

                // Advise runs before the sink is stored, so the cookie is known when the sink
                // enters the list. If Advise throws, nothing is added and the lock is still
                // released.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;

                sinkHelper.m_ProgressDelegate = EventCallback;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Takes off at most one subscription per call: the first sink whose Progress delegate
        /// equals the handler. Each duplicate add therefore needs its own remove.
        /// </summary>
        public void remove_Progress(__Encoder_ProgressEventHandler EventCallback)
        {
            System.Threading.Monitor.Enter(this);

            try
            {
                // A null list means nothing is connected, so the call does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // lastElement is taken before removal. A value of 0 means the list held
                    // exactly one sink, so this removal empties it.
                    int lastElement = (this.m_aEventSinkHelpers.Count - 1);

                    int i;

                    for (i = 0; (i <= lastElement); i = (i + 1))
                    {
                        __Encoder_SinkHelper sinkHelper = ((__Encoder_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        // Delegate Equals compares target and method. If nothing matches, the list
                        // and the connection are left unchanged.
                        if (((sinkHelper.m_ProgressDelegate != null) 
                                    && sinkHelper.m_ProgressDelegate.Equals(EventCallback)))
                        {
                            // The loop breaks right after RemoveAt, because the removal shifts
                            // later indices and makes lastElement out of date.
                            this.m_aEventSinkHelpers.RemoveAt(i);

                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // Example: with two sinks, lastElement is 1 and removing one keeps the
                            // connection. Removing the remaining sink then sees lastElement 0 and
                            // disconnects.
                            if ((lastElement <= 0))
                            {
                                // Releases the connection point and clears both fields, so the
                                // next add runs Init and reconnects from scratch.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                this.m_ConnectionPoint = null;

                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Progress; the handler is stored in m_DecoderDoneDelegate, so only
        /// DecoderDone calls reach it.
        /// </summary>
        public void add_DecoderDone(__Encoder_DecoderDoneEventHandler EventCallback)
        {
            System.Threading.Monitor.Enter(this);

            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                __Encoder_SinkHelper sinkHelper = new __Encoder_SinkHelper();

                int cookie = 0;

                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;

                sinkHelper.m_DecoderDoneDelegate = EventCallback;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as remove_Progress, but it matches on m_DecoderDoneDelegate.
        /// </summary>
        public void remove_DecoderDone(__Encoder_DecoderDoneEventHandler EventCallback)
        {
            System.Threading.Monitor.Enter(this);

            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int lastElement = (this.m_aEventSinkHelpers.Count - 1);

                    int i;

                    for (i = 0; (i <= lastElement); i = (i + 1))
                    {
                        __Encoder_SinkHelper sinkHelper = ((__Encoder_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((sinkHelper.m_DecoderDoneDelegate != null) 
                                    && sinkHelper.m_DecoderDoneDelegate.Equals(EventCallback)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);

                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if ((lastElement <= 0))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                this.m_ConnectionPoint = null;

                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_Progress; the handler is stored in m_EncoderDoneDelegate.
        /// </summary>
        public void add_EncoderDone(__Encoder_EncoderDoneEventHandler EventCallback)
        {
            System.Threading.Monitor.Enter(this);

            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                __Encoder_SinkHelper sinkHelper = new __Encoder_SinkHelper();

                int cookie = 0;

                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;

                sinkHelper.m_EncoderDoneDelegate = EventCallback;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as remove_Progress, but it matches on m_EncoderDoneDelegate.
        /// </summary>
        public void remove_EncoderDone(__Encoder_EncoderDoneEventHandler EventCallback)
        {
            System.Threading.Monitor.Enter(this);

            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int lastElement = (this.m_aEventSinkHelpers.Count - 1);

                    int i;

                    for (i = 0; (i <= lastElement); i = (i + 1))
                    {
                        __Encoder_SinkHelper sinkHelper = ((__Encoder_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((sinkHelper.m_EncoderDoneDelegate != null) 
                                    && sinkHelper.m_EncoderDoneDelegate.Equals(EventCallback)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);

                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if ((lastElement <= 0))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);

                                this.m_ConnectionPoint = null;

                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Keeps the source only as a connection-point container. The cast throws
        /// InvalidCastException if the source does not implement IConnectionPointContainer, and no
        /// connection is made until a handler is added.
        /// </summary>
        public __Encoder_EventProvider(object Source)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(Source));
        }
        
        /// <summary>
        /// Calls Finalize directly, then SuppressFinalize so the garbage collector does not call it
        /// a second time for this object.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();

            System.GC.SuppressFinalize(this);
        }
    }
}
