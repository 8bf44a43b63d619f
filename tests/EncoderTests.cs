/*
 * Drives encoding and decoding through the Encoder wrapper and the event provider, built over one
 * server the way the example builds them. Each event is recorded as a string in seen so that its
 * order can be compared. The tests cover event order, stopping a run from inside a handler, adding
 * and removing handlers, a ref value written by a handler, disposal, and a provider over a source
 * that is not a container.
 */
namespace gxMonkey.Tests
{
    using Xunit;

    /// <summary>
    /// Each job through the Encoder RCW and the event provider, as the example gets them.
    /// </summary>
    public class EncoderTests
    {
        
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with its own server and no
        /// advised sinks.
        /// </summary>
        private readonly gxMonkey.Stubs.EncoderServer server = new gxMonkey.Stubs.EncoderServer();
        
        private readonly Encoder encoder;
        
        private readonly __Encoder_Event events;
        
        private readonly System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
        
        public EncoderTests()
        {
            this.encoder = this.server.CreateEncoder();
            this.events = gxMonkey.Stubs.EncoderServer.CreateEventProvider(this.server);
        }
        
        private void SubscribeAll()
        {
            // Percent is stored as text so that progress and done events share one ordered list.
            this.events.Progress += (ref int percent) => this.seen.Add(percent.ToString());
            this.events.EncoderDone += () => this.seen.Add("encoded");
            this.events.DecoderDone += () => this.seen.Add("decoded");
        }
        
        [Fact]
        public void EncodeRaisesProgressThenEncoderDone()
        {
            this.SubscribeAll();
            Assert.True(System.Runtime.InteropServices.Marshal.IsComObject(this.encoder));
            Assert.True(this.encoder.EncoderStart(5));
            // Run steps by 25 from 0 to 100, giving five Progress events, and then raises
            // EncoderDone once.
            Assert.Equal(new[] { "0", "25", "50", "75", "100", "encoded" }, this.seen);
        }
        
        [Fact]
        public void DecodeRaisesProgressThenDecoderDone()
        {
            this.SubscribeAll();
            Assert.True(this.encoder.DecoderStart());
            Assert.Equal(new[] { "0", "25", "50", "75", "100", "decoded" }, this.seen);
        }
        
        [Fact]
        public void StopFromAHandlerEndsTheRunWithNoDone()
        {
            this.SubscribeAll();
            System.Collections.Generic.List<bool> stopped = new System.Collections.Generic.List<bool>();
            __Encoder_ProgressEventHandler stopEncoder = (ref int percent) => { if (percent == 25) stopped.Add(this.encoder.EncoderStop()); };
            this.events.Progress += stopEncoder;
            this.encoder.EncoderStart(1);
            // The stop at 25 clears the running flag, so Run returns before step 50 and
            // EncoderDone is never raised.
            Assert.Equal(new[] { "0", "25" }, this.seen);
            this.events.Progress -= stopEncoder;
            this.seen.Clear();
            // stopEncoder was removed first, so it cannot end the decode run at 25.
            this.events.Progress += (ref int percent) => { if (percent == 50) stopped.Add(this.encoder.DecoderStop()); };
            this.encoder.DecoderStart();
            Assert.Equal(new[] { "0", "25", "50" }, this.seen);
            Assert.Equal(new[] { true, true }, stopped);
            // A stopped run leaves its flag false, so a second Stop reports that it was not
            // running.
            Assert.False(this.encoder.EncoderStop());
            Assert.False(this.encoder.DecoderStop());
        }
        
        [Fact]
        public void SubscribeAndUnsubscribe()
        {
            int calls = 0;
            __Encoder_ProgressEventHandler count = (ref int percent) => calls++;
            __Encoder_EncoderDoneEventHandler done = () => this.seen.Add("encoded");
            this.events.Progress += count;
            this.events.Progress += count;
            this.events.EncoderDone += done;
            this.encoder.EncoderStart(1);
            // The same handler added twice is called twice per step: 2 × 5 = 10.
            Assert.Equal(10, calls);
            this.events.Progress -= count;
            // Removing a handler that was never added, here a new lambda and a DecoderDone
            // handler, changes nothing, as the count of 5 below shows.
            this.events.Progress -= (ref int percent) => { };
            this.events.DecoderDone -= () => { };
            calls = 0;
            this.encoder.EncoderStart(1);
            Assert.Equal(5, calls);
            this.events.Progress -= count;
            calls = 0;
            this.encoder.EncoderStart(1);
            Assert.Equal(0, calls);
            Assert.Equal(new[] { "encoded", "encoded", "encoded" }, this.seen);
            this.events.EncoderDone -= done;
            // With every handler removed, no sink remains advised; adding done again makes it fire
            // once more, giving the fourth "encoded".
            Assert.Empty(this.server.Sinks);
            this.events.EncoderDone += done;
            this.encoder.EncoderStart(1);
            Assert.Equal(4, this.seen.Count);
        }
        
        [Fact]
        public void ProgressHandlerAssignsPercentBackToTheCaller()
        {
            this.events.Progress += (ref int percent) => percent = 42;
            int progressPercent = 7;
            ((__Encoder)(System.Linq.Enumerable.Single(this.server.Sinks.Values))).Progress(ref progressPercent);
            Assert.Equal(42, progressPercent);
        }
        
        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            this.SubscribeAll();
            ((System.IDisposable)(this.events)).Dispose();
            Assert.Empty(this.server.Sinks);
            this.encoder.EncoderStart(1);
            this.encoder.DecoderStart();
            Assert.Empty(this.seen);
        }
        
        [Fact]
        public void ProviderOverANonContainerThrowsInvalidCast()
        {
            // Activator wraps the exception thrown by the provider's constructor in
            // TargetInvocationException, so the cast failure is its inner exception.
            System.Reflection.TargetInvocationException e = Assert.Throws<System.Reflection.TargetInvocationException>(() => gxMonkey.Stubs.EncoderServer.CreateEventProvider(new object()));
            Assert.IsType<System.InvalidCastException>(e.InnerException);
        }
    }
}
