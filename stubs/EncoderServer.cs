// Stand-in for the native gxMonkey encoder object behind EncoderClass. Neither the native COM
// server nor a COM runtime is on this machine: this plain object takes the native object's place
// under Mono's COM layer. It encodes and decodes nothing; it raises the events that the native
// object raises, on every advised sink, and hands out what Windows would.

namespace gxMonkey.Stubs
{
    
    /// <summary>
    /// The object behind EncoderClass: runs raise Progress from 0 up to 100, then their Done event.
    /// </summary>
    public sealed class EncoderServer : _Encoder, System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
    {
        
        private readonly EncoderConnectionPoint m_ConnectionPoint = new EncoderConnectionPoint();
        
        private bool m_Encoding;
        
        private bool m_Decoding;
        
        /// <summary>
        /// The advised sinks, by cookie.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, object> Sinks
        {
            get
            {
                return this.m_ConnectionPoint.Sinks;
            }
        }
        
        /// <summary>
        /// What <c>new Encoder()</c> gives on Windows: the RCW of EncoderClass, over this object.
        /// </summary>
        public Encoder CreateEncoder()
        {
            return ((Encoder)(Wrap(this, typeof(EncoderClass))));
        }
        
        /// <summary>
        /// What the CLR makes for <c>encoder.Progress += …</c>: the provider type named on
        /// __Encoder_Event, over the given source. Its constructor is internal, so through
        /// reflection.
        /// </summary>
        public static __Encoder_Event CreateEventProvider(object source)
        {
            System.Type provider = ((System.Runtime.InteropServices.ComEventInterfaceAttribute)(System.Attribute.GetCustomAttribute(typeof(__Encoder_Event), typeof(System.Runtime.InteropServices.ComEventInterfaceAttribute)))).EventProvider;
            return ((__Encoder_Event)(System.Activator.CreateInstance(provider, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { source }, null)));
        }
        
        private static object Wrap(object target, System.Type type)
        {
            System.IntPtr unknown = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(target);
            try
            {
                return System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(unknown, type);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.Release(unknown);
            }
        }
        
        public bool EncoderStart(int Compression)
        {
            return this.Run(ref this.m_Encoding, true);
        }
        
        public bool EncoderStop()
        {
            return Stop(ref this.m_Encoding);
        }
        
        public bool DecoderStart()
        {
            return this.Run(ref this.m_Decoding, false);
        }
        
        public bool DecoderStop()
        {
            return Stop(ref this.m_Decoding);
        }
        
        private static bool Stop(ref bool running)
        {
            bool wasRunning = running;
            running = false;
            return wasRunning;
        }
        
        /// <summary>
        /// Raises Progress on every sink for each step while the run is not stopped, then the
        /// run's Done event on every sink.
        /// </summary>
        private bool Run(ref bool running, bool encoding)
        {
            running = true;
            for (int percent = 0; (percent <= 100); percent = (percent + 25))
            {
                foreach (__Encoder sink in new System.Collections.Generic.List<object>(this.Sinks.Values))
                {
                    int progressPercent = percent;
                    sink.Progress(ref progressPercent);
                    if ((!running))
                    {
                        return true;
                    }
                }
            }
            running = false;
            foreach (__Encoder sink in new System.Collections.Generic.List<object>(this.Sinks.Values))
            {
                if (encoding)
                {
                    sink.EncoderDone();
                }
                else
                {
                    sink.DecoderDone();
                }
            }
            return true;
        }
        
        public void FindConnectionPoint(ref System.Guid riid, out System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP)
        {
            if ((riid != typeof(__Encoder).GUID))
            {
                throw new System.Runtime.InteropServices.COMException("CONNECT_E_NOCONNECTION", unchecked((int)(0x80040200)));
            }
            ppCP = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(Wrap(this.m_ConnectionPoint, typeof(ConnectionPointObject))));
        }
        
        public void EnumConnectionPoints(out System.Runtime.InteropServices.ComTypes.IEnumConnectionPoints ppEnum)
        {
            throw new System.NotImplementedException();
        }
    }
    
    /// <summary>
    /// The COM class the connection point is wrapped as, so that Marshal.ReleaseComObject takes it.
    /// It lists no interfaces: casts reach the wrapped object by QueryInterface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("5F0B7E21-3C1A-4E8D-9B6F-2A7C4D1E8B30")]
    internal class ConnectionPointObject
    {
    }
    
    internal sealed class EncoderConnectionPoint : System.Runtime.InteropServices.ComTypes.IConnectionPoint
    {
        
        public readonly System.Collections.Generic.Dictionary<int, object> Sinks = new System.Collections.Generic.Dictionary<int, object>();
        
        private int m_LastCookie;
        
        public void Advise(object pUnkSink, out int pdwCookie)
        {
            this.m_LastCookie = (this.m_LastCookie + 1);
            pdwCookie = this.m_LastCookie;
            this.Sinks.Add(pdwCookie, pUnkSink);
        }
        
        public void Unadvise(int dwCookie)
        {
            this.Sinks.Remove(dwCookie);
        }
        
        public void GetConnectionInterface(out System.Guid pIID)
        {
            throw new System.NotImplementedException();
        }
        
        public void GetConnectionPointContainer(out System.Runtime.InteropServices.ComTypes.IConnectionPointContainer ppCPC)
        {
            throw new System.NotImplementedException();
        }
        
        public void EnumConnections(out System.Runtime.InteropServices.ComTypes.IEnumConnections ppEnum)
        {
            throw new System.NotImplementedException();
        }
    }
}
