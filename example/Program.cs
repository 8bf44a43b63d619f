/*
 * Reads one integer argument and builds an encoder and an event provider over the same server
 * object. It prints each Progress, EncoderDone and DecoderDone event while encoding and then
 * decoding, and finally unsubscribes the handlers and disposes the provider.
 */
namespace gxMonkey.Example
{
    
    /// <summary>
    /// Encodes at the compression level given, then decodes, printing every event.
    /// </summary>
    internal static class Program
    {
        
        private static int Main(string[] args)
        {
            int compression;
            // Exits with code 1 unless there is exactly one argument that parses as an int; for
            // example "fast", or two arguments, both fail.
            if (((args.Length != 1) || (!int.TryParse(args[0], out compression))))
            {
                System.Console.Error.WriteLine("usage: Example.exe COMPRESSION-LEVEL");
                return 1;
            }
            gxMonkey.Stubs.EncoderServer server = new gxMonkey.Stubs.EncoderServer();
            Encoder encoder = server.CreateEncoder();
            __Encoder_Event events = gxMonkey.Stubs.EncoderServer.CreateEventProvider(server);
            __Encoder_ProgressEventHandler progress = delegate (ref int progressPercent) { System.Console.WriteLine("progress " + progressPercent + "%"); };
            __Encoder_EncoderDoneEventHandler encoderDone = delegate { System.Console.WriteLine("encoder done at level " + compression); };
            __Encoder_DecoderDoneEventHandler decoderDone = delegate { System.Console.WriteLine("decoder done"); };
            events.Progress += progress;
            events.EncoderDone += encoderDone;
            events.DecoderDone += decoderDone;
            // Each call returns after its whole run, so every event has printed before the
            // handlers are removed below.
            encoder.EncoderStart(compression);
            encoder.DecoderStart();
            events.Progress -= progress;
            events.EncoderDone -= encoderDone;
            events.DecoderDone -= decoderDone;
            ((System.IDisposable)(events)).Dispose();
            return 0;
        }
    }
}
