/*
 * Exception types and an unload helper for a C++ module running under the runtime.
 * ModuleLoadException reports a load failure; ModuleLoadExceptionHandlerException adds a second,
 * nested exception raised while handling the first, keeps it through serialization and prints both
 * in ToString. ModuleUninitializer is a single stack of EventHandler delegates, hooked to domain
 * unload and process exit, that runs every registered handler under a lock, most recently added
 * first.
 */
namespace CrtImplementationDetails {
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.Remoting.Metadata.W3cXsd2001;
    using System.Security;
    using System.Security.Permissions;
    using System.Security.Policy;
    using System.Collections;
    using System.Threading;
    using System.Runtime.ConstrainedExecution;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Serializable, so it keeps the protected serialization constructor used when an instance is
    /// rebuilt from SerializationInfo.
    /// </summary>
    [Serializable()]
    internal class ModuleLoadException : System.Exception {
        /// <summary>
        /// Message text for the case where a second failure happens after the one that stopped the
        /// module from loading.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        
        public ModuleLoadException(string message, Exception innerException) : 
                base(message, innerException) {
        }
        
        public ModuleLoadException(string message) : 
                base(message) {
        }
    }
    
    [Serializable()]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
        /// <summary>
        /// Placeholders 0 to 3 take, in order, the exception type, the message, the inner exception
        /// and the nested exception supplied by ToString.
        /// </summary>
        private const string formatString = (
                    "\n" + "{0}" + ": " + "{1}" + "\n" + "--- Start of primary exception ---" + "\n" + "{2}" + "\n" + "--- End of primary exception ---" + "\n" + "\n" + "--- Start of nested exception ---" + "\n" + "{3}" + "\n" + "--- End of nested exception ---" + "\n");
        /// <summary>
        /// The second exception, kept apart from InnerException, which holds the primary one.
        /// </summary>
        private System.Exception m_nested;
        
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
            String exceptionKind;
            Type originalExceptionType = typeof(System.Exception);
            exceptionKind = "NestedException";
            // Reads the value stored under the same key GetObjectData writes, so the nested
            // exception survives a serialize and deserialize round trip.
            this.NestedException = ((System.Exception)(info.GetValue(exceptionKind, originalExceptionType)));
        }
        
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : 
                base(message, innerException) {
            this.NestedException = nestedException;
        }
        
        public System.Exception NestedException {
            get {
                return this.m_nested;
            }
            set {
                this.m_nested = value;
            }
        }
        
        /// <summary>
        /// Null parts become empty strings, so the start and end markers always print even with no
        /// inner or nested exception.
        /// </summary>
        public override string ToString() {
            string nestedExc;
            String innerExc;
            if ((InnerException != null)) {
                innerExc = InnerException.ToString();
            }
            else {
                innerExc = string.Empty;
            }
            if ((this.NestedException != null)) {
                nestedExc = this.NestedException.ToString();
            }
            else {
                nestedExc = string.Empty;
            }
            return string.Format(formatString, new object[] {
                        this.GetType(),
                        (Message != null ? Message : string.Empty),
                        (innerExc != null ? innerExc : string.Empty),
                        (nestedExc != null ? nestedExc : string.Empty)});
        }
        
        [SecurityCritical()]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            Type originalExceptionType = typeof(System.Exception);
            // Stores the nested exception typed as System.Exception so the serialization
            // constructor can read it back as that type.
            info.AddValue("NestedException", this.NestedException, originalExceptionType);
        }
    }
    
    /// <summary>
    /// Inherits Stack, so handlers live in the base collection and enumeration yields the last
    /// pushed first.
    /// </summary>
    internal class ModuleUninitializer : Stack {
        /// <summary>
        /// Static lock shared by AddHandler and SingletonDomainUnload, so no handler can be added
        /// while the stack is being run.
        /// </summary>
        private static object m_timHandlersLock;
        
        /// <summary>
        /// The one instance, created by the static constructor.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;
        
        [SecuritySafeCritical()]
        internal void AddHandler(EventHandler handler) {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken turns true only once the lock is held, so the finally releases only a
                // lock actually taken.
                Monitor.Enter(m_timHandlersLock, ref lockTaken);
                // Prepares the handler's code in advance so it can be invoked during unload
                // without further preparation.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(m_timHandlersLock);
                }
            }
        }
        
        [SecurityCritical()]
        static ModuleUninitializer() {
            // The lock is created before the instance, so it exists before any handler can be
            // added.
            m_timHandlersLock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }
        
        [SecuritySafeCritical()]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private ModuleUninitializer() {
            // The same handler is attached to both domain unload and process exit.
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
        
        [PrePrepareMethod()]
        [SecurityCritical()]
        private void SingletonDomainUnload(object source, EventArgs arguments) {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(m_timHandlersLock, ref lockTaken);
                // Enumeration does not pop, so handlers stay on the stack after they run.
                IEnumerator myEnum = this.GetEnumerator();
                for (
                ; myEnum.MoveNext(); 
                ) {
                    EventHandler next = ((EventHandler)(myEnum.Current));
                    // A handler that throws ends the loop, so handlers below it on the stack do
                    // not run; the finally still releases the lock.
                    next(source, arguments);
                }
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(m_timHandlersLock);
                }
            }
        }
    }
}
