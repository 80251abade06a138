/*
 * A single shared refresher, reached through Current, keeps a list of IUserInterface objects and
 * calls UpdateUserInterface on each from one background thread. The thread loops on an integer
 * command: while it holds the resume value the thread refreshes the whole list and then sleeps 1
 * ms, while suspended it polls every 200 ms, and it ends on the stop value. StartUpdating creates
 * the thread or resumes it, SuspendUpdating and ResumeUpdating flip the command, and StopUpdating
 * or Dispose end it. The sync lock guards the list and writes to the command.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Threading;

namespace OBLEMEX.Skif
{
    public interface IUserInterface
    {
        void UpdateUserInterface();
    }
    public delegate void UpdateInterfaceDelegate();

    public class UserInterfaceController : IDisposable
    {
        /// <summary>
        /// Command values held in threadCommand, which the worker only compares for equality.
        /// THREAD_SUSPEND_TICK is both the suspended poll interval and the stop join timeout, in
        /// milliseconds.
        /// </summary>
        const int THREAD_STOP_READ = 0xFF;
        const int THREAD_SUSPEND_READ = 0x80;
        const int THREAD_SUSPEND_TICK = 200;
        const int THREAD_RESUME_READ = 0x00;

        static readonly object sync;
        Thread updateThread;
        /// <summary>
        /// Starts at stop, so no worker loop runs until StartUpdating.
        /// </summary>
        int threadCommand = THREAD_STOP_READ;
        List<IUserInterface> interfaces = new List<IUserInterface>();

        static UserInterfaceController controller;

        private UserInterfaceController() { }

        static UserInterfaceController()
        {
            sync = new object();
            controller = new UserInterfaceController();
        }

        public static UserInterfaceController Current
        {
            get
            {
                return controller;
            }
        }


        /// <summary>
        /// Adding an object that is already listed has no effect.
        /// </summary>
        public void AddInterface(IUserInterface ifc)
        {
            if (!interfaces.Contains(ifc))
            {
                lock (sync)
                {
                    interfaces.Add(ifc);
                }
            }
        }

        public void RemoveInterface(IUserInterface ifc)
        {
            lock (sync)
            {
                interfaces.Remove(ifc);
            }
        }

        /// <summary>
        /// Worker body: each inner loop exits as soon as the command changes, and the outer loop
        /// then checks for stop.
        /// </summary>
        private void UpdateInterfaces()
        {
            while (threadCommand != THREAD_STOP_READ)
            {
                while (threadCommand == THREAD_SUSPEND_READ)
                {
                    Thread.Sleep(THREAD_SUSPEND_TICK);
                }

                while (threadCommand == THREAD_RESUME_READ)
                {
                    UpdateOnce();
                }
            }
        }

        /// <summary>
        /// The lock is held for the whole pass, so AddInterface and RemoveInterface wait until
        /// every object has been called.
        /// </summary>
        private void UpdateOnce()
        {
            lock (sync)
            {
                foreach (IUserInterface uiElement in interfaces)
                {
                    uiElement.UpdateUserInterface();
                }
            }
            Thread.Sleep(1);
        }

        /// <summary>
        /// Creates and starts the thread when there is none (a readout window disposed after a
        /// stop may have left the command at resume); otherwise just sets the resume state.
        /// </summary>
        public void StartUpdating()
        {
            if (updateThread == null || threadCommand != THREAD_RESUME_READ)
            {
                if (updateThread == null)
                {
                    updateThread = new Thread(this.UpdateInterfaces);
                    threadCommand = THREAD_RESUME_READ;
                    updateThread.Start();
                }
                else
                {
                    ResumeUpdating();
                }
            }
            else
            {
                ResumeUpdating();
            }
        }
        public void StopUpdating()
        {
            if (updateThread != null)
            {
                lock (sync)
                {
                    threadCommand = THREAD_STOP_READ;
                }
                // Waits up to 200 ms for the loop to see the stop command, and aborts the thread
                // if it has not ended by then.
                if (!updateThread.Join(THREAD_SUSPEND_TICK))
                {
                    updateThread.Abort();
                }
                // Clearing the field lets the next StartUpdating build a new thread.
                updateThread = null;
            }
        }

        public void SuspendUpdating()
        {
            lock (sync)
            {
                threadCommand = THREAD_SUSPEND_READ;
            }
        }

        public void ResumeUpdating()
        {
            lock (sync)
            {
                threadCommand = THREAD_RESUME_READ;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Ends the worker before emptying the list; the singleton itself stays in Current.
        /// </summary>
        public void Dispose()
        {
            StopUpdating();
            lock (sync)
            {
                interfaces.Clear();
            }
        }

        #endregion
    }
}
