namespace VelriVia {
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    
    /// <summary>
    /// Base class for exceptions carrying an error code.
    /// </summary>
    [Serializable()]
    public abstract class TaskException : Exception {
        
        /// <summary>
        /// See <see cref="P:VelriVia.TaskException.Code"/>.
        /// </summary>
        private int code;

        /// <summary>
        /// Protected constructor to prevent this class from being instantiated directly.
        /// </summary>
        protected TaskException() {
        }
        
        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal TaskException(int code) {
            this.code = code;
        }

        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal TaskException(string message) : 
                base(message) {
        }

        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal TaskException(int code, string message) : 
                base(message) {
            this.code = code;
        }

        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal TaskException(string message, Exception innerException) : 
                base(message, innerException) {
        }

        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal TaskException(int code, string message, Exception innerException) : 
                base(message, innerException) {
            this.code = code;
        }
        
        /// <summary>
        /// Protected constructor to serialize exception information (should it be needed in the future).
        /// </summary>
        protected TaskException(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
            this.code = info.GetInt32("Code");
        }
        
        /// <summary>
        /// Override of the GetObjectData method of the base class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            // The check runs first so a null info fails with a clear argument name before the base
            // call.
            if ((info == null)) {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);
            info.AddValue("Code", this.code);
        }
        
        ///<summary>
        ///Returns the error Number.
        ///</summary>
        public int Code {
            // The code is 0 unless a constructor or the setter gave one.
            get {
                return this.code;
            }
            set {
                this.code = value;
            }
        }
        
        ///<summary>
        ///Returns the message of this exception and of its inner exceptions.
        ///</summary>
        public override string Message {
            get {
                // Message is built by ToString, so ToString must read base.Message and never this
                // Message, or they would recurse.
                return this.ToString();
            }
        }
        
        /// <summary>
        /// Override of the ToString method of the base class. It builds a string containing all available information about the exception.
        /// </summary>
        public override string ToString() {
            StringBuilder exceptionString = new StringBuilder();
            exceptionString.AppendLine(base.Message);
            // Walks the inner exception chain, one line per level, so the text holds every nested
            // message. An inner exception of this kind already holds its own chain, so the walk
            // stops there.
            for (Exception innerExcep = this.InnerException; (innerExcep != null); innerExcep = (innerExcep is TaskException || innerExcep is TaskManagerException) ? null : innerExcep.InnerException) {
                exceptionString.AppendLine(innerExcep.Message);
            }
            return exceptionString.ToString();
        }
    }
}
