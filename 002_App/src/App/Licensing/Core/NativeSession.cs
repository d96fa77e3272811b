/*
 * Talks to a native library through one callback and one unmanaged buffer. Each request is
 * serialized with ByteStreamWriter into the start of the buffer, the callback is invoked, and the
 * reply is read back from the same buffer. OpenSession stores the callback and must run before
 * CloseSession or CallSession, which reuse it. CallSession also handles a two-step reply: the
 * native side reports a required size, the buffer is reallocated, and a collect request fetches
 * the result. Error statuses become SessionException messages through ThrowSessionError, which
 * decodes extra detail from the buffer. The buffer is freed by Dispose or by the finalizer.
 */
using TorviLor;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace App.Licensing.Core
{
    internal class NativeSession : IDisposable
    {
        /// <summary>
        /// Native entry point: it receives the buffer pointer and its capacity in bytes, reads the
        /// request from the start of the buffer and leaves its reply there; a nonzero return is
        /// treated as failure by InvokeNative.
        /// </summary>
        internal delegate int NativeCallback(IntPtr buffer, int size);

        /// <summary>
        /// Size of the header copied out after open and call; after an open, the reply data starts
        /// at this offset.
        /// </summary>
        private const int ResponseHeaderSize = 16;
        /// <summary>
        /// Built in OpenSession and used as the message prefix for version, session type and
        /// options errors.
        /// </summary>
        private string incompatibleLibraryText;
        /// <summary>
        /// Set by OpenSession; every InvokeNative call goes through it.
        /// </summary>
        private NativeCallback callback;
        /// <summary>
        /// Current capacity of buffer in bytes; it is a multiple of 1024 after any resize and is
        /// passed to the callback.
        /// </summary>
        private int bufferSize;
        protected bool isDisposed;
        /// <summary>
        /// Holds every request and reply; it is replaced whenever it has to grow, so pointers into
        /// it are only valid until the next call.
        /// </summary>
        private IntPtr buffer = IntPtr.Zero;

        public NativeSession()
        {
            // Starts at 1024 bytes; InvokeNative and CallSession enlarge it when a request or
            // result needs more.
            bufferSize = 1024;
            buffer = Marshal.AllocHGlobal(bufferSize);
        }

        internal ushort OpenSession(NativeCallback invoker, string libraryName, ushort sessionType, ushort sessionOptions, uint token, byte[] sessionData, byte[] payload, out byte[] response)
        {
            callback = invoker;
            // For example, in a 64-bit process a libraryName of Lib gives the text for Lib64.dll;
            // in a 32-bit process no suffix is added.
            incompatibleLibraryText = string.Format(Localizer.Localize("Incompatible {0}{1}.dll"), libraryName, IntPtr.Size == 8 ? "64" : string.Empty);
            response = null;

            using (ByteStreamWriter request = new ByteStreamWriter())
            {
                // Request layout: command 1, a zero id, session type, options and token, then
                // sessionData and payload, each preceded by its UInt32 length.
                request.Write((ushort)1);
                request.Write((ushort)0);
                request.Write(sessionType);
                request.Write(sessionOptions);
                request.Write(token);
                request.Write((uint)sessionData.Length);
                request.Write(sessionData);
                request.Write((uint)payload.Length);
                request.Write(payload);

                InvokeNative(request.ToArray());
            }

            // Reply header: status, session id, echoed token, a UInt16 that is skipped, the new
            // session id and the data length, 2+2+4+2+2+4 = 16 bytes.
            var header = new byte[ResponseHeaderSize];
            Marshal.Copy(buffer, header, 0, header.Length);

            using (ByteStreamReader reader = new ByteStreamReader(header))
            {
                ushort returnedId = 0;
                uint returnedToken = 0;

                ushort status = reader.ReadUInt16();
                // Only status 4 continues; any other status becomes a SessionException built from
                // the buffer contents.
                if (status != 4)
                {
                    ThrowSessionError(status, Localizer.Localize("Error while attempting to open session"));
                }

                // An open reply must carry id 0, the id used in the request.
                if ((returnedId = reader.ReadUInt16()) != 0)
                {
                    ThrowMismatch(Localizer.Localize("Invalid returned session id on session open, expected: {0}, received: {1}"), (ushort)0, returnedId);
                }

                // The native side must echo the token sent in the request.
                if ((returnedToken = reader.ReadUInt32()) != token)
                {
                    ThrowMismatch(Localizer.Localize("Invalid returned token on session open, expected: x'{0:x}', received: x'{1:x}'"), token, returnedToken);
                }

                reader.ReadUInt16();

                ushort sessionId = reader.ReadUInt16();
                uint dataLength = reader.ReadUInt32();

                // With a zero length, response stays null; otherwise the data is copied from just
                // after the 16-byte header.
                if (dataLength > 0)
                {
                    response = new byte[dataLength];
                    Marshal.Copy(new IntPtr(buffer.ToInt64() + header.Length), response, 0, response.Length);
                }

                return sessionId;
            }
        }

        internal void CloseSession(ushort sessionId)
        {
            using (ByteStreamWriter request = new ByteStreamWriter())
            {
                // Close request: command 2 and the session id; its reply header is the status and
                // the echoed id, 4 bytes.
                request.Write((ushort)2);
                request.Write(sessionId);

                InvokeNative(request.ToArray());
            }

            var header = new byte[4];
            Marshal.Copy(buffer, header, 0, header.Length);

            ByteStreamReader reader = new ByteStreamReader(header);

            ushort returnedId = 0;
            ushort status = reader.ReadUInt16();

            // ThrowSessionError always throws, so the id check below runs only on success.
            if (status != 4)
            {
                ThrowSessionError(status, Localizer.Localize("Error while attempting to close session"));
            }

            if ((returnedId = reader.ReadUInt16()) != sessionId)
            {
                ThrowMismatch(Localizer.Localize("Invalid returned session id on session close, expected: {0}, received: {1}"), sessionId, returnedId);
            }
        }

        internal ByteStreamReader CallSession(ushort sessionId, byte[] data)
        {
            using (ByteStreamWriter request = new ByteStreamWriter())
            {
                // Call request: command 3, the session id, then data with a UInt32 length prefix.
                request.Write((ushort)3);
                request.Write(sessionId);
                request.Write((uint)data.Length);
                request.Write(data);

                InvokeNative(request.ToArray());
            }

            var header = new byte[ResponseHeaderSize];
            Marshal.Copy(buffer, header, 0, header.Length);

            ByteStreamReader reader = new ByteStreamReader(header);
            // The status is read first, but the session id is checked before the status is acted
            // on, so a wrong id throws a mismatch even when the status is an error.
            ushort status = reader.ReadUInt16();

            ushort returnedId = 0;
            if ((returnedId = reader.ReadUInt16()) != sessionId)
            {
                ThrowMismatch(Localizer.Localize("Invalid returned session id on call, expected: {0}, received: {1}"), sessionId, returnedId);
            }

            // Status 4: the result follows an 8-byte prefix of status, id and UInt32 length, and
            // is copied out so that the returned reader does not depend on the buffer.
            if (status == 4)
            {
                var result = new byte[reader.ReadUInt32()];
                Marshal.Copy(new IntPtr(buffer.ToInt64() + 8), result, 0, result.Length);

                reader = new ByteStreamReader(result);
            }
            else if (status != 6)
            {
                // Any status other than 4 or 6 throws.
                ThrowSessionError(status, Localizer.Localize("Error while attempting call"));
            }
            else
            {
                // Status 6: the result did not fit, and the reply gives a collect id and the size
                // the result needs.
                ushort collectId = reader.ReadUInt16();
                uint requiredSize = reader.ReadUInt32();

                // The old buffer is freed first; its contents are no longer needed because
                // collectId and requiredSize have already been read.
                Marshal.FreeHGlobal(buffer);
                // Rounds up to a whole multiple of 1024, e.g. a requiredSize of 1500 gives (1500 +
                // 1023) / 1024 * 1024 = 2048 bytes.
                bufferSize = (int)(requiredSize + 1023) / 1024 * 1024;
                buffer = Marshal.AllocHGlobal(bufferSize);

                using (ByteStreamWriter collect = new ByteStreamWriter())
                {
                    // Collect request: command 5, the session id and collectId; InvokeNative
                    // passes the enlarged buffer and its new size to the callback.
                    collect.Write((ushort)5);
                    collect.Write(sessionId);
                    collect.Write(collectId);

                    InvokeNative(collect.ToArray());
                }

                // The collect reply reuses the header array and has the same status, id and length
                // layout as a direct result.
                Marshal.Copy(buffer, header, 0, header.Length);
                reader = new ByteStreamReader(header);
                status = reader.ReadUInt16();

                returnedId = 0;
                if ((returnedId = reader.ReadUInt16()) != sessionId)
                {
                    ThrowMismatch(Localizer.Localize("Invalid returned session id on collect, expected: {0}, received: {1}"), sessionId, returnedId);
                }

                if (status != 4)
                {
                    ThrowSessionError(status, Localizer.Localize("Error while attempting call"));
                }

                // As on the status 4 path, the result is copied out from after the 8-byte prefix.
                var collected = new byte[reader.ReadUInt32()];
                Marshal.Copy(new IntPtr(buffer.ToInt64() + 8), collected, 0, collected.Length);

                reader = new ByteStreamReader(collected);
            }

            // The reader wraps a copied byte array, never the unmanaged buffer.
            return reader;
        }

        /// <summary>
        /// Builds and throws a SessionException whose text starts with the status as MID;
        /// structured detail is decoded from the buffer only for status 0.
        /// </summary>
        private void ThrowSessionError(ushort messageId, string context)
        {
            var message = new StringBuilder();
            message.Append(string.Format(Localizer.Localize("MID={0}"), messageId));

            if (messageId == 0)
            {
                string description = null;
                string prefix = null;
                string detail = null;
                string tamperText = null;

                // The error block starts at offset 2, after the status: session id, error id, then
                // fields that depend on the category; 32 bytes cover the fixed fields read through
                // reader.
                var data = new byte[32];
                Marshal.Copy(new IntPtr(buffer.ToInt64() + 2), data, 0, data.Length);

                ByteStreamReader reader = new ByteStreamReader(data);

                ushort sessionId = reader.ReadUInt16();
                ushort errorId = reader.ReadUInt16();

                message.Append(string.Format(Localizer.Localize(", SID={0}, EID={1}"), sessionId, errorId));

                // Any exception while decoding the detail is swallowed, so the thrown message
                // still carries at least the MID, SID and EID text.
                try
                {
                    // The cast to short matches the enum's underlying type, which Enum.IsDefined
                    // requires; ids that are not defined take the else branch.
                    if (Enum.IsDefined(typeof(CategoryShort), (short)errorId))
                    {
                        CategoryShort category = (CategoryShort)(short)errorId;
                        switch (category)
                        {
                            case CategoryShort.One:
                                // Version error: a token and the current version follow the error
                                // id.
                                uint versionToken = reader.ReadUInt32();
                                ushort currentVersion = reader.ReadUInt16();
                                message.Append(string.Format(Localizer.Localize(", Token=x'{0:x}', Current Version={1}"), versionToken, currentVersion));
                                description = Localizer.Localize("Unsupported protocol version");
                                prefix = incompatibleLibraryText;
                                break;
                            case CategoryShort.Two:
                                uint typeToken = reader.ReadUInt32();
                                message.Append(string.Format(Localizer.Localize(", Token=x'{0:x}'"), typeToken));
                                description = Localizer.Localize("Unsupported session type");
                                prefix = incompatibleLibraryText;
                                break;
                            case CategoryShort.Three:
                                // Options error: the token is at offset 6, the data length at
                                // offset 10 and the raw data at offset 14, shown as hex without
                                // dashes.
                                uint optionsToken = reader.ReadUInt32();
                                uint optionsLength = reader.ReadUInt32();

                                if (optionsLength > 0)
                                {
                                    data = new byte[optionsLength];
                                    Marshal.Copy(new IntPtr(buffer.ToInt64() + 14), data, 0, data.Length);
                                    message.Append(string.Format(Localizer.Localize(", Token=x'{0:x}', Data=x'{1}'"), optionsToken, BitConverter.ToString(data).Replace("-", string.Empty)));
                                }
                                else
                                {
                                    message.Append(string.Format(Localizer.Localize(", Token=x'{0:x}'"), optionsToken));
                                }

                                description = Localizer.Localize("Unsupported session options");
                                prefix = incompatibleLibraryText;
                                break;
                            case CategoryShort.Four:
                                description = Localizer.Localize("Invalid session ID");
                                prefix = InternalErrorText;
                                break;
                            case CategoryShort.Five:
                                description = Localizer.Localize("Request failure");
                                prefix = InternalErrorText;

                                // Get additional error details.
                                uint failureLength = reader.ReadUInt32();

                                // The failure text starts at offset 10, after its 4-byte length at
                                // offset 6; it is decoded as UTF-8 and trailing NUL characters are
                                // trimmed.
                                if (failureLength > 0)
                                {
                                    data = new byte[failureLength];
                                    Marshal.Copy(new IntPtr(buffer.ToInt64() + 10), data, 0, data.Length);

                                    byte[] failureBytes = Encoding.Convert(Encoding.UTF8, Encoding.Unicode, data);
                                    detail = Encoding.Unicode.GetString(failureBytes, 0, failureBytes.Length).TrimEnd(NullTerminator);
                                }
                                break;
                            case CategoryShort.Six:
                                // description is not set in this case, so prefix stays null and
                                // nothing is put in front; the tamper text is appended after the
                                // header further down.
                                detail = Localizer.Localize("Tamper detected");

                                // Get tamper value from message.
                                uint tamperLength = reader.ReadUInt32();

                                if (tamperLength > 0)
                                {
                                    data = new byte[tamperLength];
                                    Marshal.Copy(new IntPtr(buffer.ToInt64() + 10), data, 0, data.Length);

                                    byte[] tamperBytes = Encoding.Convert(Encoding.UTF8, Encoding.Unicode, data);
                                    detail = detail + ": " + Encoding.Unicode.GetString(tamperBytes, 0, tamperBytes.Length).TrimEnd(NullTerminator);
                                }

                                prefix = description;
                                tamperText = detail;
                                break;
                        }
                    }
                    else
                    {
                        description = Localizer.Localize("Invalid error type returned");
                        prefix = InternalErrorText;
                    }

                    // The prefix goes in front of everything built so far, e.g. Internal error:
                    // MID=0, SID=..., EID=....
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        message = new StringBuilder().Append(prefix).Append(": ").Append(message);
                    }

                    if (!string.IsNullOrEmpty(tamperText))
                    {
                        // The tamper text follows on its own line, after a colon and a blank line.
                        message.AppendLine(":");
                        message.AppendLine(string.Empty);
                        message.Append(tamperText);
                    }

                    // Only internal errors get the contact suffix.
                    if (!string.IsNullOrEmpty(prefix) && prefix.Equals(InternalErrorText))
                    {
                        message.Append(Localizer.Localize(", please contact Welrotec support."));
                    }
                }
                catch
                {
                }
            }

            // The exception is thrown for every status, including statuses that carry no detail.
            message.AppendLine(string.Empty);
            throw new SessionException(message.ToString());
        }

        /// <summary>
        /// Throws a SessionException that shows the expected and received ids as decimals.
        /// </summary>
        private void ThrowMismatch(string text, ushort expected, ushort received)
        {
            throw new SessionException(string.Format(Localizer.Localize("Internal error: {0},{1}, please contact Welrotec support."), expected, received));
        }

        /// <summary>
        /// Same as the ushort overload but for tokens, which are shown in hex.
        /// </summary>
        private void ThrowMismatch(string text, uint expected, uint received)
        {
            throw new SessionException(string.Format(Localizer.Localize("Internal error: x'{0:x}',x'{1:x}', please contact Welrotec support."), expected, received));
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~NativeSession()
        {
            // The order of calls to managed types may not be reliably predicted from a destructor, 
            // so you should not access any Framework types from a destructor. Use this function to clean 
            // up any native resources that are not being used by the system. Use the Dispose method to 
            // clean up your managed resources.
            // The destructors of derived classes (if any) and base classes (if any) are invoked for you.
            ReleaseResources(false);
        }

        /// <summary>
        /// Data disposal.
        /// </summary>
        public void Dispose()
        {
            // Use SupressFinalize in case a subclass of this type implements a finalizer.
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Data disposal.
        /// </summary>
        /// <param name="disposing">Flag to indicate calling from managed or unmanaged code.</param>
        protected virtual void ReleaseResources(bool disposing)
        {
            // Repeated calls return here, so the buffer is freed only once.
            if (isDisposed)
            {
                return;
            }

            // Release any unmanaged resources; all access to unmanaged memory is in this class.
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer);

                buffer = IntPtr.Zero;
                bufferSize = 0;
            }

            isDisposed = true;
        }

        /// <summary>
        /// Copies the request to the start of buffer and runs the callback; returns 0 on success
        /// and throws otherwise.
        /// </summary>
        private int InvokeNative(byte[] request)
        {
            // Check if buffer can hold data. If not resize buffer.
            if (bufferSize < request.Length)
            {
                if (buffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buffer);
                }

                // Grows to the next multiple of 1024, e.g. a 3000-byte request gives 3072 bytes;
                // the old contents are not kept.
                bufferSize = (request.Length + 1023) / 1024 * 1024;
                buffer = Marshal.AllocHGlobal(bufferSize);
            }

            // Copy request to buffer.
            Marshal.Copy(request, 0, buffer, request.Length);

            int rc;
            try
            {
                // The callback receives the full capacity, not the request length, so its reply
                // can use the whole buffer.
                rc = callback(buffer, bufferSize);
            }
            catch (Exception exc)
            {
                // Exceptions from the native side are wrapped, with the original kept as the inner
                // exception.
                throw new SessionException(string.Format(Localizer.Localize("Internal error: {0}, please contact Welrotec support."), exc.Message), exc);
            }

            if (rc == 0)
            {
                return 0;
            }

            throw new SessionException(string.Format(Localizer.Localize("Internal error: rc={0}, please contact Welrotec support."), rc));
        }

        /// <summary>
        /// A single NUL character, used to trim padding from decoded strings.
        /// </summary>
        private static readonly char[] NullTerminator = new char[1];
        /// <summary>
        /// Localized once; ThrowSessionError compares prefix with this text to decide whether to
        /// add the contact suffix.
        /// </summary>
        private static readonly string InternalErrorText = Localizer.Localize("Internal error");
    }
}
