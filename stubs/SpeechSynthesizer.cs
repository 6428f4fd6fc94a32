// Stand-in for System.Speech.Synthesis (a speech device; Mono has no System.Speech): instead of
// speaking, each text is written as one line "Speak: ..." to standard output. While paused, texts
// wait in a queue until Resume; SpeakAsyncCancelAll drops what waits. Once disposed, it refuses
// to speak or resume, as a disposed synthesizer does.
using System;
using System.Collections.Generic;

namespace System.Speech.Synthesis
{
    public enum SynthesizerState
    {
        Ready,
        Speaking,
        Paused
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private readonly List<string> queue = new List<string>();
        private bool disposed;

        public SynthesizerState State { get; private set; }

        public int Rate { get; set; }

        public void SetOutputToDefaultAudioDevice()
        {
        }

        public void SpeakAsync(string textToSpeak)
        {
            CheckDisposed();
            lock (queue)
            {
                queue.Add(textToSpeak);
                if (State != SynthesizerState.Paused)
                {
                    Flush();
                }
            }
        }

        public void SpeakAsyncCancelAll()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        public void Pause()
        {
            State = SynthesizerState.Paused;
        }

        public void Resume()
        {
            CheckDisposed();
            lock (queue)
            {
                State = SynthesizerState.Ready;
                Flush();
            }
        }

        public void Dispose()
        {
            SpeakAsyncCancelAll();
            disposed = true;
        }

        private void CheckDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(nameof(SpeechSynthesizer));
            }
        }

        private void Flush()
        {
            foreach (string text in queue)
            {
                Console.WriteLine("Speak: " + text);
            }
            queue.Clear();
        }
    }
}
