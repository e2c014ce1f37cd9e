// Stand-in for the maker's framework (RaltaLia.Acq): acquisition data frames, the provider the
// server fills and the client thread that hands the frames to the program.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using RaltaLia.AcqInterfaces;

namespace RaltaLia.Acq
{
    /// <summary>Kind of an acquisition frame; instruments cast their InstrumentDataType to it.</summary>
    public enum LVAcqDataType { }

    public enum InstrumentDataType { LV8960 }

    /// <summary>One acquisition frame: raw bytes the server fills and the instrument decodes.</summary>
    [Serializable]
    public abstract class LVAcqData : ICloneable
    {
        protected byte[] mData;
        private readonly LVAcqDataType mType;

        protected LVAcqData(LVAcqDataType type, int nbBytes)
        {
            mType = type;
            mData = new byte[nbBytes];
        }

        public byte[] RawData => mData;
        public LVAcqDataType DataType => mType;

        public abstract object Clone();
    }

    /// <summary>Lives in the server; the server pushes frames, the program's client thread takes them.</summary>
    public class LVBasicAcqDataProvider : MarshalByRefObject, IAcqDataProvider
    {
        private const int MaxQueued = 16;
        private readonly Queue<LVAcqData> mQueue = new Queue<LVAcqData>();
        private int mBufferSize = 1;

        public Type DataType { get; private set; }

        public void InitDataReception(Type dataType, int bufferSize)
        {
            lock (mQueue)
            {
                DataType = dataType;
                mBufferSize = Math.Max(1, bufferSize);
                mQueue.Clear();
            }
        }

        public void Push(LVAcqData sample)
        {
            lock (mQueue)
            {
                mQueue.Enqueue(sample);
                while (mQueue.Count > MaxQueued) mQueue.Dequeue();
                Monitor.PulseAll(mQueue);
            }
        }

        public LVAcqData[] GetData(int timeoutMs)
        {
            lock (mQueue)
            {
                if (mQueue.Count == 0) Monitor.Wait(mQueue, timeoutMs);
                if (mQueue.Count == 0) return null;
                LVAcqData[] batch = new LVAcqData[Math.Min(mBufferSize, mQueue.Count)];
                for (int i = 0; i < batch.Length; i++) batch[i] = mQueue.Dequeue();
                return batch;
            }
        }

        public override object InitializeLifetimeService() => null;
    }

    public delegate IAcqDataProvider InitDataHandler();
    public delegate void UpdateDataHandler(LVAcqData[] data);

    /// <summary>Background thread: gets a provider from init(), then passes each batch of frames to update().</summary>
    public class LVAcqClient : IAcqClient
    {
        private readonly InitDataHandler mInit;
        private readonly UpdateDataHandler mUpdate;
        private Thread mThread;
        private volatile bool mRunning;

        public LVAcqClient(InitDataHandler init, UpdateDataHandler update)
        {
            mInit = init;
            mUpdate = update;
        }

        public void ResumeThread()
        {
            if (mThread != null) return;
            mRunning = true;
            mThread = new Thread(Run) { IsBackground = true, Name = "LVAcqClient" };
            mThread.Start();
        }

        /// <summary>Does not wait: the thread ends within one GetData timeout.</summary>
        public void StopThread() => mRunning = false;

        private void Run()
        {
            IAcqDataProvider provider = null;
            while (mRunning)
            {
                LVAcqData[] batch;
                try
                {
                    // A provider that fails (server not up yet, or gone) is replaced after a second.
                    if (provider == null) provider = mInit();
                    batch = provider.GetData(500);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("LVAcqClient: " + e.Message);
                    provider = null;
                    Thread.Sleep(1000);
                    continue;
                }
                if (batch != null && mRunning) mUpdate(batch);
            }
        }
    }
}
