namespace VelriVia {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    
    /// <summary>
    /// Base class for exceptions raised by service calls.
    /// </summary>
    [Serializable()]
    public abstract class ElvavelException : Exception {
        
        private int code;
        
        private int systemCode;
        
        private ErrorCategory errorCategory;
        
        private int errorDetailCode;
        
        private string errorMessage;
        
        /// <summary>
        /// May be null; the StatusInformation getter hides this from callers.
        /// </summary>
        private List<IStatusInformation> statusInformation;
        
        /// <summary>
        /// Gets the error code.
        /// </summary>
        public int Code {
            get {
                return this.code;
            }
            set {
                this.code = value;
            }
        }
        
        /// <summary>
        /// Gets the system error code, interpreted as a BackOfficeErrorCode for back office errors.
        /// </summary>
        public int SystemCode {
            get {
                return this.systemCode;
            }
            set {
                this.systemCode = value;
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal ErrorCategory GetErrorCategory() {
            return this.errorCategory;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal void SetErrorCategory(ErrorCategory value) {
            this.errorCategory = value;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal int GetErrorDetailCode() {
            return this.errorDetailCode;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal void SetErrorDetailCode(int value) {
            this.errorDetailCode = value;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal string GetErrorMessage() {
            return this.errorMessage;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal void SetErrorMessage(string value) {
            this.errorMessage = value;
        }
        
        /// <summary>
        /// Protected constructor to prevent this class from being instantiated directly.
        /// </summary>
        protected ElvavelException() : 
                base(string.Empty) {
        }
        
        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal ElvavelException(int code) : 
                base(string.Empty) {
            this.Code = code;
        }

        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal ElvavelException(int errorCode, string message) : 
                base(message) {
            this.Code = errorCode;
        }
        
        /// <summary>
        /// Internal constructor to prevent this class from being instantiated directly.
        /// </summary>
        internal ElvavelException(global::App.Licensing.Core.IErrorInfo errorInfo) : 
                base(string.Empty) {
            // The line number from errorInfo is stored as the detail code, and the message stays
            // empty.
            this.Code = errorInfo.GetErrorCode();
            this.SetErrorCategory(errorInfo.GetCategory());
            this.SystemCode = errorInfo.GetSubCode();
            this.SetErrorDetailCode(errorInfo.GetLineNumber());
            this.SetStatusInformation(errorInfo.GetStatusInformation());
        }
        
        /// <summary>
        /// Protected constructor to serialize exception information (should it be needed in the future).
        /// </summary>
        protected ElvavelException(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        
        /// <summary>
        /// Override of the GetObjectData method of the base class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            if ((info == null)) {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal void SetStatusInformation(List<IStatusInformation> value) {
            this.statusInformation = value;
        }
        
        public List<IStatusInformation> StatusInformation {
            get {
                // Gives a new empty list when nothing was set, so items added to it are not kept
                // by the exception.
                if (this.statusInformation == null) {
                    return new List<IStatusInformation>();
                }
                else {
                    return this.statusInformation;
                }
            }
        }
        
        ///<summary>
        ///A service system error was encountered: {0}
        ///</summary>
        public override string Message {
            get {
                // Wraps ToString, which reads base.Message directly so the two never call each
                // other.
                return string.Format(global::App.Licensing.Core.Localizer.Localize("A service system error was encountered: {0}"), this.ToString());
            }
        }
        
        /// <summary>
        /// Override of the ToString method of the base class. It builds a string containing all available information about the exception.
        /// </summary>
        public override string ToString() {
            StringBuilder exceptionString = new StringBuilder();
            string exception;
            // A set error message comes before the base message; a null base message becomes empty
            // text.
            if ((string.IsNullOrEmpty(this.GetErrorMessage()) == false)) {
                exception = this.GetErrorMessage();
            }
            else {
                exception = (base.Message ?? string.Empty);
            }
            // Only codes defined in ErrorCode get a description prefix; other codes add nothing.
            if (Enum.IsDefined(typeof(ErrorCode), this.Code)) {
                string errorCode = global::App.Licensing.Core.EnumDescriptions.GetDescription((ErrorCode)this.Code);
                // For this code the text also gets the back-office description of SystemCode, or a
                // general back-office text when SystemCode is not a known value.
                if ((this.Code == (int)ErrorCode.FLXERR_RESPONSE_SERVER_ERROR)) {
                    errorCode = (errorCode + (" " 
                                + (Enum.IsDefined(typeof(BackOfficeErrorCode), this.SystemCode) ? global::App.Licensing.Core.EnumDescriptions.GetDescription((BackOfficeErrorCode)this.SystemCode) : global::App.Licensing.Core.Localizer.Localize("Back office server error."))));
                }
                exceptionString.Append(errorCode);
                exceptionString.Append(" ");
            }
            exceptionString.Append(exception);
            // Status entries come on a new line and are joined with no separator, each by its own
            // ToString.
            if (((this.statusInformation != null) 
                        && (this.statusInformation.Count > 0))) {
                exceptionString.AppendLine();
                foreach (IStatusInformation si in this.statusInformation) {
                    exceptionString.Append(si.ToString());
                }
            }
            return exceptionString.ToString();
        }
    }
}
