namespace VelriVia {
    /// <summary>
    /// Provides methods to create the CommFactory/CommClass regardless of the underlying platform.
    /// </summary>
    public static class CommFactory {
        /// <summary>
        /// Creates an instance of a IComm
        /// </summary>
        /// <returns>Instance of IComm </returns>
        public static IComm Create() {
            // The caller gets a client that has no server set.
            return new global::App.Licensing.Core.CommClient();
        }
        
        /// <summary>
        /// Creates an instance of a IComm
        /// </summary>
        /// <param name="server">Name of the server.</param>
        /// <returns>Instance of IComm </returns>
        public static IComm Create(string server) {
            // The server name is passed to the client unchanged, without checks here.
            return new global::App.Licensing.Core.CommClient(server);
        }
    }
}
