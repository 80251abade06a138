/*
 * Runs a background thread that keeps calling Update on each registered interface, steered by a
 * shared command field. The thread loop leaves on the stop value, sleeps in 200 ms ticks on the
 * suspend value, and on the resume value calls UpdateOnce repeatedly with a 1 ms pause between
 * passes. Add, Remove, Clear and UpdateOnce take the same lock, so the list does not change during
 * a pass. StartUpdating creates the thread, and StopUpdating joins it and drops it so a later
 * start makes a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Framework
{
    public class UpdateWorker : IDisposable, IEnumerable<IInterface>
    {
        /// <summary>
        /// The worker disposes these interfaces on Remove, Clear and Dispose.
        /// </summary>
        private List<IInterface> interfaces = new List<IInterface>();

        private const int THREAD_STOP_READ = 255;
        private const int THREAD_SUSPEND_READ = 128;
        private const int THREAD_SUSPEND_TICK = 200;
        private const int THREAD_RESUME_READ = 0;

        private readonly object sync = new object();
        /// <summary>
        /// Starts at the stop value, so a new worker has no running thread.
        /// </summary>
        private int threadCommand = THREAD_STOP_READ;

        private Thread updateThread;

        private void UpdateInterfaces()
        {
            while (threadCommand != THREAD_STOP_READ)
            {
                while (threadCommand == THREAD_SUSPEND_READ)
                {
                    Thread.Sleep(THREAD_SUSPEND_TICK);
                }
                // A suspend or stop takes effect only after the current pass finishes.
                while (threadCommand == THREAD_RESUME_READ)
                {
                    UpdateOnce();
                }
            }
        }

        private void UpdateOnce()
        {
            lock (sync)
            {
                foreach (IInterface ifc in interfaces)
                    ifc.Update();
            }
            // The sleep is outside the lock, so Add and Remove can get the lock between passes.
            Thread.Sleep(1);
        }

        public void StartUpdating()
        {
            if (threadCommand == THREAD_RESUME_READ)
                ResumeUpdating();
            else
            {
                // An existing thread here is suspended, so it only needs resuming; otherwise a new
                // thread is created.
                if (updateThread == null)
                {
                    updateThread = new Thread(new ThreadStart(UpdateInterfaces));
                    updateThread.IsBackground = true;

                    // Set before Start so the loop goes straight into updating instead of exiting
                    // on the initial stop value.
                    threadCommand = THREAD_RESUME_READ;

                    updateThread.Start();
                }
                else
                    ResumeUpdating();
            }
        }

        public void StopUpdating()
        {
            if (updateThread != null)
            {
                lock (sync)
                    threadCommand = THREAD_STOP_READ;

                // Waits up to 200 ms for the loop to notice the stop value after its current pass
                // or sleep tick, and aborts the thread otherwise.
                if (!updateThread.Join(THREAD_SUSPEND_TICK))
                    updateThread.Abort();

                updateThread = null;
            }
        }

        public void SuspendUpdating()
        {
            lock (sync)
                threadCommand = THREAD_SUSPEND_READ;
        }

        public void ResumeUpdating()
        {
            lock (sync)
                threadCommand = THREAD_RESUME_READ;
        }

        public int Count
        {
            get { return interfaces.Count; }
        }

        public void Add(IInterface ifc)
        {
            // A repeated reference is skipped, so each interface is updated once per pass.
            if (!interfaces.Contains(ifc))
            {
                lock (sync)
                    interfaces.Add(ifc);
            }
        }

        public void Remove(IInterface ifc)
        {
            lock (sync)
                interfaces.Remove(ifc);
            ifc.Dispose();
        }

        public void Clear()
        {
            lock (sync)
            {
                foreach (IInterface ifc in interfaces)
                    ifc.Dispose();
                // Disposal happens inside the lock, so no update pass runs on an interface that is
                // already disposed.
                interfaces.Clear();
            }
        }

        public IInterface Find(Predicate<IInterface> predicate)
        {
            return interfaces.Find(predicate);
        }

        public List<IInterface> FindAll(Predicate<IInterface> predicate)
        {
            return interfaces.FindAll(predicate);
        }

        public void Dispose()
        {
            // Stops the thread first so no pass runs while Clear disposes the interfaces.
            StopUpdating();
            Clear();
        }

        public IEnumerator<IInterface> GetEnumerator()
        {
            return interfaces.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return interfaces.GetEnumerator();
        }
    }
}
