/*
 * Keeps one process-wide stack of cleanup handlers and runs them when the application domain
 * unloads or the process exits. The static constructor creates the single ModuleUninitializer, and
 * its constructor subscribes SingletonDomainUnload to both events. Callers register handlers
 * through AddHandler. AddHandler and SingletonDomainUnload share one static lock, so pushing a
 * handler and running the stack cannot overlap.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using System.Collections;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException() : base()
        {
        }
    }

    internal class ModuleUninitializer : Stack
    {
        //never remove me...I am important (and set in the ccctor of this class at first native dll load)
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// Static, so the singleton's AddHandler and SingletonDomainUnload both lock the same
        /// object.
        /// </summary>
        static readonly Object @lock = new Object();
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken stays false if Enter does not acquire the lock, so the finally block
                // calls Exit only when the lock is held.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler before it is pushed, so it is ready when the unload path
                // invokes it.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler dom_delegate = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += dom_delegate;
            AppDomain.CurrentDomain.ProcessExit += dom_delegate;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Enumerating a Stack returns the most recently pushed item first, so handlers run
                // in reverse order of registration: if A and then B were added, B runs before A.
                foreach (EventHandler handler in this)
                    handler(source, arguments);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }

        //handles the prepareness within the Singleton class...
        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Runs once, on first use of the type, so _ModuleUninitializer exists before any
            // AddHandler call made through it.
            _ModuleUninitializer = new ModuleUninitializer();
        }
    }
}
