/*
 * Keeps one process-wide instance, built by the static constructor, that holds one UpdateWorker
 * per type key. Create reads the "type" parameter from an init string, builds the matching
 * interface and registers it with that key's worker. Find, FindAll and Remove use the same key to
 * reach that worker. The start, stop, suspend, resume, Clear and Dispose calls go to every worker,
 * and enumeration yields each worker's interfaces in turn. Dispose empties the dictionary, so any
 * later call that looks up a type key throws KeyNotFoundException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir915;
using OBLEMEX.Interfaces.Lir917;
using OBLEMEX.Interfaces.Lir530;
using OBLEMEX.Interfaces.Lir940P;
using OBLEMEX.Interfaces.Lir941P;

namespace OBLEMEX.Framework
{
    public class LirFramework : IDisposable, IEnumerable<IInterface>
    {
        #region singleton support
        private static LirFramework instance;
        #endregion

        /// <summary>
        /// Keys must equal the strings Create switches on, because Create indexes this dictionary
        /// with the same string.
        /// </summary>
        private Dictionary<string, UpdateWorker> workers = new Dictionary<string, UpdateWorker>();

        static LirFramework()
        { instance = new LirFramework(); }

        private LirFramework()
        { 
            // Each type has its own worker, so once updating starts each type has its own update
            // thread.
            workers.Add("lir941p", new UpdateWorker());
            workers.Add("lir940p", new UpdateWorker());
            workers.Add("lir915", new UpdateWorker());
            workers.Add("lir917", new UpdateWorker());
            workers.Add("lir530", new UpdateWorker());
        }

        /// <summary>
        /// Sums each worker's list size; for example, two lir915 and three lir530 interfaces give
        /// 5.
        /// </summary>
        public int Count
        {
            get
            {
                int cnt = 0;

                foreach (UpdateWorker w in workers.Values)
                    cnt += w.Count;

                return cnt;
            }
        }

        public IInterface Create(string initStr)
        {
            IInterface ifc = null;
            string type = SettingsHelper.GetParameter("type", initStr);

            // A missing type parameter skips creation and returns null without registering
            // anything.
            if (type != null)
            {
                switch (type)
                {
                    case "lir917":
                        ifc = new Lir917Interface(initStr);
                        break;
                    case "lir915":
                        ifc = new Lir915Interface(initStr);
                        break;
                    case "lir530":
                        ifc = new Lir530Interface(initStr);
                        break;
                    case "lir940p":
                        ifc = new Lir940PInterface(initStr);
                        break;
                    case "lir941p":
                        ifc = new Lir941PInterface(initStr);
                        break;
                    // Unknown type strings leave ifc null, so nothing is registered and the caller
                    // gets null.
                    default:
                        break;
                }

                // Only a constructed interface is registered, and the worker ignores duplicates.
                if (ifc != null)
                    workers[type].Add(ifc);
            }

            return ifc;
        }

        public void Remove(IInterface ifc)
        {
            // Routes by the interface's own Type; the worker's Remove also disposes it, even if it
            // was not in the list.
            workers[ifc.Type].Remove(ifc);
        }

        public IInterface Find(string type, int address)
        {
            // Returns the first interface with that address in that type's worker, or null; an
            // unknown type key throws.
            return workers[type].Find((ifc) => ifc.Address == address);
        }

        public List<IInterface> FindAll(string type)
        {
            // Returns a new list holding only the items whose Type equals the key.
            return workers[type].FindAll((ifc) => ifc.Type == type);
        }

        public static LirFramework Current
        {
            get
            {
                return instance;
            }
        }

        public void StartUpdating()
        {
            foreach (UpdateWorker w in workers.Values)
                w.StartUpdating();
        }

        public void StopUpdating()
        {
            foreach (UpdateWorker w in workers.Values)
                w.StopUpdating();
        }

        public void SuspendUpdating()
        {
            foreach (UpdateWorker w in workers.Values)
                w.SuspendUpdating();
        }

        public void ResumeUpdating()
        {
            foreach (UpdateWorker w in workers.Values)
                w.ResumeUpdating();
        }

        public void Clear()
        {
            foreach (UpdateWorker w in workers.Values)
                w.Clear();
        }

        #region IDisposable implementation
        /// <summary>
        /// Each worker stops its thread and disposes its interfaces before the dictionary is
        /// emptied.
        /// </summary>
        public void Dispose()
        {
            foreach (UpdateWorker w in workers.Values)
                w.Dispose();

            workers.Clear();
        }
        #endregion

        /// <summary>
        /// Walks each worker's live list, so the order follows dictionary enumeration rather than
        /// creation order.
        /// </summary>
        public IEnumerator<IInterface> GetEnumerator()
        {
            foreach (UpdateWorker w in workers.Values)
            foreach (IInterface i in w)
                yield return i;
        }

        #region IEnumerable implementation
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
